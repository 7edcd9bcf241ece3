using UnityEngine;

/// <summary>
/// Counts right letters in a row: each one scores the current combo, a wrong one resets it.
/// </summary>
public class ComboController : MonoBehaviour
{
    public static ComboController _instance;

    private int combo_;

	void Awake () {
        _instance = this;
	}

    public void CorrectLetter(FcLetter _letter)
    {
        combo_++;
        ScoreController.Score += combo_;
    }

    public void LoseLetter()
    {
        combo_ = 0;
    }
}
