using UnityEngine;

/// <summary>
/// The round's popup: welcome before a word, defeat when time runs out, win at the end of a part.
/// Only one of its windows is shown at a time.
/// </summary>
public class FcWindow : MonoBehaviour
{
    public enum Type
    {
        none,
        welcome,
        defeat,
        win
    }

    [System.Serializable]
    public class WinData
    {
        public string time = string.Empty;
        public string letters = string.Empty;
        public string words = string.Empty;
        public float secs;
    }

    public delegate void EventAction();

    public event EventAction OnWelcome;
    public event EventAction OnCongrat;
    public event EventAction OnDefeat;

    public GameObject windowWelcome;
    public GameObject windowDefeat;
    public GameObject windowWin;

    public UILabel labelTime;
    public UILabel labelLetters;
    public UILabel labelWords;
    public UILabel labelSecs;

    public WinData winData = new WinData();

	public void OpenWindow(FcWindow.Type _type)
	{
		windowWelcome.SetActive(_type == Type.welcome);
		windowDefeat.SetActive(_type == Type.defeat);
		windowWin.SetActive(_type == Type.win);
	}

	public void StartWin()
	{
		labelTime.text = winData.time;
		labelLetters.text = winData.letters;
		labelWords.text = winData.words;
		labelSecs.text = winData.secs.ToString("0.0");
		OpenWindow(Type.win);
	}

    // Welcome window's play button.
    public void OnPlay()
    {
        OpenWindow(Type.none);
        if (OnWelcome != null)
        {
            OnWelcome();
        }
    }

    // Win window's button.
    public void OnWinButton()
    {
        if (OnCongrat != null)
        {
            OnCongrat();
        }
    }

    // Defeat window's retry button.
    public void OnRetry()
    {
        if (OnDefeat != null)
        {
            OnDefeat();
        }
    }
}
