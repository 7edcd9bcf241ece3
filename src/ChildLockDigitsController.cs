/*
 * Sends this button's digit to the parent child-lock panel on click.
 */
using UnityEngine;

public class ChildLockDigitsController : MonoBehaviour
{
    public  ChildLockController ChildLockPanel;
    private int Digit;
 
	void Start () {
        ChildLockPanel = GetComponentInParent<ChildLockController>();
        // The GameObject name must be an integer string such as "7", or Convert.ToInt32 throws.
        Digit = System.Convert.ToInt32(gameObject.name);
    }

    void OnClick()
    {
        ChildLockPanel.GetPressedNumber(Digit);
    }

}
