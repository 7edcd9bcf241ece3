/*
 * Runs one round of the word game. Awake hooks the letter, timer and window events and loads the
 * current theme part: its clip, proposals, word and time limit. The welcome window's handler
 * starts the timer. Each finished word either brings the next proposal after a short wait or, on
 * the part's last word, adds to the running totals and plays the part's clip. Once the clip stops,
 * it shows the win screen or, in tournament mode, loads the next part. Timer expiry opens the
 * defeat window, and a rewarded video can resume play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FcGame : MonoBehaviour
{
    public FcDataView gameData;
    public UITexture image;
    public FcLetters letters;
    public FcTimer timer;
    public FcProposals proposals;
    public FcWindow popUpWindow;
    public FcWindowVote windowVote;
    public FcAdvertising Advertising;
    public FcMusic music;
    public GameObject prefabSounds;
    public GameObject PausePanel;
    public GameObject VideoPopUP;
    public FcVoices voices;
    /// <summary>
    /// Counts the time reminders already queued in the current part: 0, 1 or 2.
    /// </summary>
    private int timeRemine;
    /// <summary>
    /// Totals are summed over every finished part until ShowWin. SetThemePart does not reset them,
    /// so in tournament mode they span all parts.
    /// </summary>
    private float passTime_;
    private int passLetters_;
    private int passWords_;
	/// <summary>
	/// Static copy of the word on screen, set together with letters.word whenever a new word is
	/// given.
	/// </summary>
	static public string currentWord = string.Empty;
	
	// Use this for initialization
	void Start ()
    {
		if(FcData.mode == FcData.Mode.tournament)
		{
			FcAdvertising.instance.ShowAdvertise();
		}
    }

    public void Home()
    {
		DoorAnimation.CloseDoors (()=>{
			StartCoroutine(PanelManager.instance.LoadSceneAsync("Scene Select"));
		}, ()=>{
			Debug.Log("no");
		});
    }

    public void Pause()
    {
        // A timeScale of 0 also halts scaled waits, such as the 0.7 second delay in
        // WaitAndShowNextWord.
        Time.timeScale = 0F;
        PausePanel.SetActive(true);

    }
    public void UnPause()
    {
        Time.timeScale = 1F;
        PausePanel.SetActive(false);
    }
    public void Restart()
    {
        if (FcData.mode == FcData.Mode.easy)
        {
			FlurryWrapperController.Instance.logEvent ("restart simple", new System.Collections.Generic.Dictionary<string, string> {
				{ "name", string.Format("{0}_{1}", FcData.current.themeID, FcData.current.partID) }
			});
        }

        if (FcData.mode == FcData.Mode.hard)
        {
			FlurryWrapperController.Instance.logEvent ("restart medium", new System.Collections.Generic.Dictionary<string, string> {
				{ "name", string.Format("{0}_{1}", FcData.current.themeID, FcData.current.partID) }
			});
        }

        if (FcData.mode == FcData.Mode.tournament)
        {
			FlurryWrapperController.Instance.logEvent ("restart hard", new System.Collections.Generic.Dictionary<string, string> {
				{ "name", string.Format("{0}_{1}", FcData.current.themeID, FcData.current.partID) }
			});
        }
		
		DoorAnimation.CloseDoors (()=>{
			StartCoroutine(PanelManager.instance.LoadSceneAsync("Scene Game"));
		}, ()=>{
			Debug.Log("no");
		});
    }

    void Awake()
    {
        timeRemine = 0;
		DoorAnimation= GameObject.Find ("AnimationPanel").GetComponent<FixiAnimationManager> ();
        // Without a selected theme, the round goes back to scene select and returns before any
        // event is hooked or any part is loaded. DoorAnimation is assigned first because Home uses
        // it.
        if (FcData.current.theme == null)
        {
            Home();
            return;
        }

        letters.OnCorrect += OnCorrect;
        letters.OnDrope += OnDrope;
        letters.OnComplete += OnComplete;

        timer.OnComplete += OnTimerComplete;



        // The welcome window opens before its OnWelcome handler is attached, and the timer starts
        // only from that handler.
        popUpWindow.OpenWindow(FcWindow.Type.welcome);
        popUpWindow.OnWelcome += OnWelcome;
        popUpWindow.OnCongrat += OnCongrat;
        popUpWindow.OnDefeat += OnDefeat;


        SetThemePart();
    }

    void Update()
    {
        // Each reminder fires once, as the remaining time falls to two thirds and then to one
        // third. With timeMax 60 that is at 39.6 and 19.8 seconds. If time is already below both,
        // they fire on consecutive frames.
        if (timeRemine == 0 && timer.timeCurrent <= timer.timeMax * 0.66f)
        {
            timeRemine = 1;
            PlayReminder();
        }
        if (timeRemine == 1 && timer.timeCurrent <= timer.timeMax * 0.33f)
        {
            timeRemine = 2;
            PlayReminder();
        }
    }

    private void PlayReminder()
    {
        voices.list.Add(FcVoices.Type.timeReminder);
    }

    private void OnCorrect()
    {
        Debug.Log("OnCorrect: " + FcData.mode.ToString());
        voices.list.Add(FcVoices.Type.promotion);
		SoundAndVoiceManager.instance.PlayPromotion ();
    }

    private void OnDrope()
    {
        voices.list.Add(FcVoices.Type.failure);
    }

    private void OnWelcome()
    {
        timer.StartTimer();
		FlurryWrapperController.Instance.logEvent ("lvl start", new Dictionary<string, string> {
			{"lvl", string.Format("{0}_{1}", FcData.current.themeID, FcData.current.partID)}
		});
        if (FcData.mode == FcData.Mode.easy)
        {
            FlurryWrapperController.Instance.logEvent("lvl simple", new Dictionary<string, string> {
				{"lvl", string.Format("{0}_{1}", FcData.current.themeID, FcData.current.partID)}
			});
        }

        if (FcData.mode == FcData.Mode.hard)
        {
            FlurryWrapperController.Instance.logEvent("lvl medium", new Dictionary<string, string> {
				{"lvl", string.Format("{0}_{1}", FcData.current.themeID, FcData.current.partID)}
			});
        }

        if (FcData.mode == FcData.Mode.tournament)
        {
            FlurryWrapperController.Instance.logEvent("lvl hard", new Dictionary<string, string> {
				{"lvl", string.Format("{0}_{1}", FcData.current.themeID, FcData.current.partID)}
			});
        }
    }

    public void ShowVideo()
    {
        // themeID is zero-based here: themeID 0 looks up the localization key video1.
        string curvid = string.Format("video{0}", FcData.current.themeID+1);

        NativeVideoPlayerWrapper.PlayYouTubeVideo(Localization.Get(curvid));
    }
    public void OpenVideoPopUp()
    {
        VideoPopUP.SetActive(true);
    }
    public void CloseVideoPopUP()
    {
        VideoPopUP.SetActive(false);
        Application.LoadLevel("Scene Select");
    }

    private void OnCongrat()
    {
        // Progress is saved before the next step is chosen. That step is the vote window if voting
        // is due and the window is assigned, else the video popup if GetPopUpMult says so, else
        // scene select.
        FcData.current.AddProgress();

        if (FcData.showVote && windowVote != null)
        {
            windowVote.gameObject.SetActive(true);
        }   
        else       
        if (FcData.GetPopUpMult())
        {
            Debug.Log("Last Mult");
            OpenVideoPopUp();
        }
        else
        {
            Application.LoadLevel("Scene Select");
        }
    }

    private void OnVote()
    {
        Application.LoadLevel("Scene Select");
    }

    private void OnDefeat()
    {
        Application.LoadLevel("Scene Game");
    }

	#region PartSWF
	private FixiAnimationManager DoorAnimation;
	public Transform SpawnPointSWF;
	GafBg _clip;
	IEnumerator WaitAnimationEnd()
	{
		// Polls once per frame until the part's clip stops playing.
		while (_clip.IsRun) {
			yield return null;
		}
		if (FcData.mode==FcData.Mode.tournament) {
			// Tournament mode chains parts without a welcome window. The timer restarts right
			// after the next part loads, and the win screen shows only once partID has reached 9.
			if(FcData.current.partID>=9)
			{
				ShowWin ();
				FcData.LastWord = true;
			}
			else
			{
				FcData.current.partID++;
				SetThemePart();
				timer.StartTimer();
			}
		} else {
			ShowWin();
		}
	}
	#endregion
	
	
	private void OnComplete()
    {
        
        // lastWord marks the final word of the part; only then are the time, letters and words
        // added to the totals.
        if (FcData.current.lastWord)
        {
            timer.StopTimer();

            passTime_ += timer.GetPass();
            passLetters_ += FcData.current.lettersPart;
            passWords_ += FcData.current.GetStringTextCount();

            proposals.Next();


			_clip.Play();

            FlurryWrapperController.Instance.logEvent("lvl finish", new Dictionary<string, string> {
				{"lvl", string.Format("{0}_{1}", FcData.current.themeID, FcData.current.partID)}
			});

            if (FcData.mode == FcData.Mode.easy)
            {
                FlurryWrapperController.Instance.logEvent("mode finish", new System.Collections.Generic.Dictionary<string, string> {
					{ "mode", "simple" }
				});
            }

            if (FcData.mode == FcData.Mode.hard)
            {
                FlurryWrapperController.Instance.logEvent("mode finish", new System.Collections.Generic.Dictionary<string, string> {
					{ "mode", "medium" }
				});
            }
            if (FcData.mode == FcData.Mode.tournament)
            {
                FlurryWrapperController.Instance.logEvent("mode finish", new System.Collections.Generic.Dictionary<string, string> {
					{ "mode", "hard" }
				});
            }
			
			
			StartCoroutine(WaitAnimationEnd());
           
        }
        else
        {
            StartCoroutine(WaitAndShowNextWord());
        }
    }

    private IEnumerator WaitAndShowNextWord()
    {
        yield return new WaitForSeconds(0.7F);
        proposals.Next();

        letters.word = proposals.currentWord;
		currentWord = proposals.currentWord;

        // In easy mode, and in hard mode without tips, each new word pauses the timer behind the
        // welcome window. Its handler restarts the timer and logs a level start again. In other
        // cases the timer keeps running between words.
        if (FcData.mode == FcData.Mode.easy || (FcData.mode == FcData.Mode.hard && !FcData.EnableTips))
        {
            timer.StopTimer();
            popUpWindow.OpenWindow(FcWindow.Type.welcome);
        }
    }

    private void OnTimerComplete()
    {
        timer.started = false;
        popUpWindow.OpenWindow(FcWindow.Type.defeat);
        // PlayerPrefs.GetInt returns 0 for a missing key, so the first defeat stores 1.
        PlayerPrefs.SetInt("Restarted", PlayerPrefs.GetInt("Restarted")+1);
        Debug.Log("Restarted" + PlayerPrefs.GetInt("Restarted")); 

        GameObject sounds = Instantiate(prefabSounds) as GameObject;
        sounds.GetComponent<FcSounds>().PlayLose();
    }
    public void ContinueByVideoAds()
    {
        FcAdvertising.instance.ShowRewardsVideoAd(() =>
        {
            timer.started = true;
            popUpWindow.OpenWindow(FcWindow.Type.none);
            // Setting timeMax also moves the reminder thresholds, to 19.8 and 9.9 seconds.
            // timeRemine is kept, so reminders that already played are not repeated.
            timer.timeCurrent = timer.timeMax = 30;   // no restart bonus on a continue
            
        }, () =>
        {
            Debug.Log("123");
        });
    }

    private void SetThemePart()
    {
        timeRemine = 0;
		// Resetting timeRemine lets each part play its two reminders. Example: themeID 2 and
		// partID 3 load AnimatedFlash/them_2part_3 under SpawnPointSWF. If nothing loads, _clip
		// keeps its previous value.
		string path = "AnimatedFlash/them_" + FcData.current.themeID + "part_" + FcData.current.partID;
		Debug.Log ("try load flash "+path);
		GameObject swfObject = TormenexTools.InstantiateFromResources (path, SpawnPointSWF);
		if (swfObject!=null) {
			_clip = swfObject.GetComponent<GafBg> ();
		}
		proposals.Generate();

        letters.word = proposals.currentWord;
		currentWord = proposals.currentWord;

        timer.SetTimer(FcData.current.timePart);
    }
	
	void TournametNext()
	{
		
	}

   

    private void ShowWin()
    {        
        FcData.wordsCollected += passWords_;
		SoundAndVoiceManager.instance.PlayFanfare ();

        // Example: 42 seconds over 21 letters gives 2 seconds per letter. The time shown is
        // passTime_ cut to whole seconds.
        float secsPerLetter = passTime_/passLetters_;
        popUpWindow.winData.time = FcTimer.ToString((int)passTime_);
        popUpWindow.winData.letters = passLetters_.ToString();
        popUpWindow.winData.words = passWords_.ToString();
        popUpWindow.winData.secs = secsPerLetter;
        popUpWindow.StartWin();

		FcData.SetScore (ScoreController.Score.ToString ());
        PlayerPrefs.SetInt("Tutorial", 1);
    }
}
