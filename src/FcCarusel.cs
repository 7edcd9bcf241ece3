/*
 * Runs the mode-select screen. Buttons step the carousel, or set a mode, log it and close the
 * doors before loading the next scene. Every frame, each carousel element's x scale, normalised
 * between the carousel's minScale and maxScale, sets its widget depth, alpha and whether its
 * collider takes input. The labels show the front element's localized title and the best result.
 */
using UnityEngine;

/// <summary>
/// Drives the difficulty carousel: fades, layers and enables its elements by scale, and titles the
/// front element.
/// </summary>
public class FcCarusel : MonoBehaviour
{
    public string[] titles;
    public int from;
    public int to;
    public UILabel label;
    public UILabel labelRang;
    private FixiAnimationManager DoorAnimation;


    public CarouselController carousel_;

    public void GoLeft()
    {
        carousel_.Rotate(-120f, true);
    }

    public void GoRight()
    {
        carousel_.Rotate(120f, true);
    }

    /// <summary>
    /// The logged mode names differ from the enum: easy is logged as simple, hard as medium and
    /// tournament as hard.
    /// </summary>
    public void GoEasy()
    {
        FcData.mode = FcData.Mode.easy;
        SoundManager.SetIgnoreLevelLoad(true);
		FlurryWrapperController.Instance.logEvent ("mode selected", new System.Collections.Generic.Dictionary<string, string> {
			{ "mode", "simple" }
		});
        AnimateAndChangeScene("Scene Select");
    }

    public void GoDifficult()
    {
        FcData.mode = FcData.Mode.hard;
        SoundManager.SetIgnoreLevelLoad(true);
		FlurryWrapperController.Instance.logEvent ("mode selected", new System.Collections.Generic.Dictionary<string, string> {
			{ "mode", "medium" }
		});
        AnimateAndChangeScene("Scene Select");
    }

    public void GoTournament()
    {
        FcData.mode = FcData.Mode.tournament;
		FlurryWrapperController.Instance.logEvent ("mode selected", new System.Collections.Generic.Dictionary<string, string> {
			{ "mode", "hard" }
		});
		SoundManager.SetIgnoreLevelLoad(true);
        AnimateAndChangeScene("Scene Select");
    }

    public void GoShop()
    {
        SoundManager.SetIgnoreLevelLoad(true);
        AnimateAndChangeScene("Scene Shop");
    }

    public void GoTutorial()
    {
        AnimateAndChangeScene("Scene Tutorial");
    }
	
	/// <summary>
	/// The scene load starts only from the door animation's completion callback. DoorAnimation is
	/// found in Start, so Start must have run first.
	/// </summary>
	void AnimateAndChangeScene(string levelname)
	{
		DoorAnimation.CloseDoors (()=>{
			StartCoroutine(PanelManager.instance.LoadSceneAsync(levelname));
		}, ()=>{
			Debug.Log("no");
		});
	}
	void Start () {
		DoorAnimation= GameObject.Find ("AnimationPanel").GetComponent<FixiAnimationManager> ();
	}

    void Update()
    {

        for (int i = 0; i < carousel_.carElems.Length; i++)
        {
            Transform tr = carousel_.carElems[i].transform;
            float scale = tr.localScale.x;
            // maxScale must differ from minScale. Example: minScale 0.5, maxScale 1 and scale 0.75
            // give p 0.5. With from 0 and to 10 the depth is 5 and alpha is 0.65, and the collider
            // is off because p must exceed 0.5.
            float p = (scale - carousel_.minScale) / (carousel_.maxScale - carousel_.minScale);
            int depth = Mathf.RoundToInt(from + p * (to - from));

            UIWidget widget = carousel_.carElems[i].GetComponent<UIWidget>();
            widget.depth = depth;
            widget.alpha = p * 0.7f + 0.3f;
            widget.collider.enabled = p > 0.5f;
        }

        // titles is indexed by the carousel's current index, so it needs an entry for every index
        // that can come back.
        label.text = Localization.Get( titles[carousel_.GetCurrentIndex()] );
        labelRang.text = FcData.GetBestResult();
    }
}
