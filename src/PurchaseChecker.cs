/*
 * Checks the purchase flag in PlayerPrefs every frame. When the flag is 1, the price label shows
 * the localized purchased text and the button collider is off. Otherwise the price updater and the
 * collider are turned back on.
 */
using UnityEngine;

public class PurchaseChecker : MonoBehaviour {

    public string purchasekey;
    public GameObject SoldLabel;
    // Use this for initialization
    void Start () {
	
	}
	
	    void Update () {
        if(PlayerPrefs.GetInt(purchasekey) == 1)
        {
            SoldLabel.GetComponent<PriceGenerator>().enabled = false;
            SoldLabel.GetComponent<UILabel>().text = Localization.Get("purchase");
            GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            SoldLabel.GetComponent<PriceGenerator>().enabled = true;
            GetComponent<BoxCollider>().enabled = true;
        }
	}
}
