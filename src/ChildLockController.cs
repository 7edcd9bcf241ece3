using UnityEngine;

/// <summary>
/// Grown-up check in front of the shop: the right three-digit code opens the target, a wrong one
/// gives a new code.
/// </summary>
public class ChildLockController : MonoBehaviour
{
    public UILabel label;
    public GameObject target;

    private string code_ = string.Empty;
    private string pressed_ = string.Empty;

	void OnEnable () {
        NewCode();
	}

    void NewCode()
    {
        code_ = Random.Range(100, 1000).ToString();
        pressed_ = string.Empty;
        label.text = code_;
    }

    public void GetPressedNumber(int digit)
    {
        pressed_ += digit.ToString();
        if (pressed_.Length < code_.Length)
        {
            return;
        }

        if (pressed_ == code_)
        {
            pressed_ = string.Empty;
            gameObject.SetActive(false);
            target.SetActive(true);
        }
        else
        {
            NewCode();
        }
    }
}
