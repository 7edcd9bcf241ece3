/*
 * Drives one theme card on the selection screen, with FcThemeChilds grouping the card's UI
 * references for the Inspector. Start subscribes every part button to OnButtonPart and fills the
 * card once through UpdateOpened. UpdateOpened shows either tournament scores or per-part
 * progress, depending on FcData.mode. Choosing a part or the tournament start writes the theme and
 * part into FcData.current, closes the doors and loads the game scene.
 */
using UnityEngine;

[System.Serializable]
public class FcThemeChilds
{
	public UILabel labelTitle;
	public GameObject buttonPlay;
	public GameObject buttonLock;
	public GameObject buttonStart;
	public UILabel tourScore;
	public UIWidget lineContainer;
	public UILabel lineParts;
	public UILabel lineWords;
	public UILabel lineLetters;
	public GameObject[] parts;
}

public class FcTheme : MonoBehaviour {

	public int id;
	public string url;
	public string score;

	public FcThemeChilds childs;
	public FixiAnimationManager DoorAnimation;

	/// <summary>
	/// Last progress value applied; the starting value of -1 forces the first non-tournament
	/// UpdateOpened to fill the parts.
	/// </summary>
	private int opened_=-1;

    public void ShowVideo()
    {
        // The theme is recorded before the video starts; url is a localization key that resolves
        // to the video address.
        FcData.current.themeID = id;
        NativeVideoPlayerWrapper.PlayYouTubeVideo(Localization.Get(url));
    }

	public void OnPart_0() { OnPart(0); }
	public void OnPart_1() { OnPart(1); }
	public void OnPart_2() { OnPart(2); }
	public void OnPart_3() { OnPart(3); }
	public void OnPart_4() { OnPart(4); }
	public void OnPart_5() { OnPart(5); }
	public void OnPart_6() { OnPart(6); }
	public void OnPart_7() { OnPart(7); }
	public void OnPart_8() { OnPart(8); }
	public void OnPart_9() { OnPart(9); }

	public void OnStartTournament()
	{
		StartGame( 0 );
		SoundManager.SetIgnoreLevelLoad( false );
	}

	private void OnPart( int _part )
	{
	}

	private void Start ()
	{
		for( int i=0; i<childs.parts.Length; i++)
			childs.parts[i].GetComponent<DrgUiButtonEvent>().OnMyClick += OnButtonPart;

		UpdateOpened();
	}
	
	private void Update () {
	}

	private void UpdateOpened()
	{
		childs.lineParts.text = FcData.GetNumParts(id).ToString();
		childs.lineWords.text = FcData.GetNumWordsTheme(id).ToString();
		childs.lineLetters.text = FcData.GetNumLettersTheme(id).ToString();

        if (FcData.mode == FcData.Mode.tournament)
        {
			// In tournament mode all parts are enabled and looping, their scores are cleared, and
			// only the start button is shown.
			for( int i=0; i<childs.parts.Length; i++){
				childs.parts[i].GetComponent<UIButton>().isEnabled = true;

				FcPart part = childs.parts[i].GetComponent<FcPart>();
				part.loop = true;
				part.SetScore(string.Empty);
			}

			childs.buttonPlay.SetActive(false);
			childs.buttonLock.SetActive(false);
			childs.buttonStart.SetActive(true);

			string score = FcData.GetScoreTournament(id);
			if(childs.tourScore != null)
				childs.tourScore.text = (score == string.Empty) ? Localization.Get("start") : score;

			childs.lineContainer.gameObject.SetActive( score == string.Empty );

        } else {

			int progress = FcData.GetProgress(id);
			// Skips rebuilding when progress has not changed since the last call.
			if( opened_ == progress )
				return;
			
			opened_ = progress;

			for( int i=0; i<childs.parts.Length; i++){
				// With progress 3, parts 0 to 2 are enabled and only part 2, the newest, has loop
				// set.
				childs.parts[i].GetComponent<UIButton>().isEnabled = (i < progress);

				FcPart part = childs.parts[i].GetComponent<FcPart>();
				part.loop = (i == opened_- 1);
				part.SetScore( FcData.GetScorePart(id,i) );
			}

			// Play shows only when progress equals FcData.progressComplete and the lock only while
			// progress is below it; the stats line shows only while progress is 1.
			childs.buttonPlay.SetActive(progress == FcData.progressComplete );
			childs.buttonLock.SetActive( (progress < FcData.progressComplete) );
			childs.buttonStart.SetActive(false);
			childs.lineContainer.gameObject.SetActive( opened_ == 1 );
		}
	}

	private int GetSelect( GameObject _button )
	{
		for( int i=0; i<childs.parts.Length; i++)
			if(childs.parts[i] == _button)
				return i;
		// A button that is not in the list falls back to part 0.
		return 0;
	}

	private void OnButtonPart( GameObject _go )
	{
		StartGame( GetSelect(_go) );
	}

	private void StartGame( int _part )
	{
		FcData.current.themeID = id;
		// Tournament games always start at part 0.
		FcData.current.partID = (FcData.mode == FcData.Mode.tournament)? 0 : _part;
		
			SoundManager.SetIgnoreLevelLoad( false );
			DoorAnimation.CloseDoors(
				()=> {
					StartCoroutine(PanelManager.instance.LoadSceneAsync("Scene Game"));
				},()=>{
					Debug.Log("no");
				});
	}

	private void ShowPopUp() {
		PanelManager.instance.ActivatePanel(PanelsList.SelfiPopUp, true);
	}

	public void GoToShop()
	{
		DoorAnimation.CloseDoors(
			()=> {
				StartCoroutine(PanelManager.instance.LoadSceneAsync("Scene Shop"));
			},()=>{
				Debug.Log("no");
			});
	}
}
