/*
 * Runs an intro tutorial as a chain of stages, each one starting the next from a completion
 * callback. Stages one to three show a localized line, play a short clip, scatter the line's
 * letters as pooled labels over a target area, then clear them and move a preview. Stages four to
 * ten only move previews. The last preview's callback centres and scales the frame window, and a
 * skip button appears after six seconds.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween.Core;
using Holoville.HOTween;
using DG.Tweening;
using PathologicalGames;



public class CartoonTutorialController : MonoBehaviour
{
	public GafBg Video1;
	public GafBg Video2;
	public GafBg Video3;
	bool Stage1NotEnd;
	public UILabel LabelWords1;
	public GameObject Prefab;
	public Transform StartPosition;

	public GameObject Preview1;
	public GameObject Preview2;
	public GameObject Preview3;
	public GameObject Preview4;
	public GameObject Preview5;
	public GameObject Preview6;
	public GameObject Preview7;
	public GameObject Preview8;
	public GameObject Preview9;
	public GameObject Preview10;
	public CompleteFrameAnimationTutorial Frame;

	public GameObject Back;
	public GameObject Back1;
	public GameObject SkipButton;

	public UIWidget TargetForLetters;

	public GameObject Nolik;
	public GameObject Dedus;
	public AudioClip Sample1;

	FixiAnimationManager DoorAnimation;

	/// <summary>
	/// Target positions held by letters on screen; MayUseThisPos adds to it and ShowVideoAndStop
	/// clears it.
	/// </summary>
	public List<Vector3> _charsPos = new List<Vector3>();

	/// <summary>
	/// A GameObject named AnimationPanel with a FixiAnimationManager must exist in the scene before
	/// Start runs.
	/// </summary>
	void Start()
	{
		if(PlayerPrefs.GetString("Language") == "Russian"){
			Nolik.SetActive(true);
		}else{
			Dedus.SetActive(true);
		}
		DoorAnimation = GameObject.Find("AnimationPanel").GetComponent<FixiAnimationManager>();
		Back.SetActive(true);
		Back1.SetActive(false);
		Stage1();
		StartCoroutine(ShowSkipButton());
	}


	void DedusAnimationStop()
	{
		if(Dedus != null){
			Dedus.GetComponent<GafBg>().Stop();
			Dedus.SetActive(false);
		}
	}


	void NolikAnimationStop()
	{
		
		if(Nolik != null){
			Nolik.GetComponent<GafBg>().Stop();
			Nolik.SetActive(false);
		}
	}

	IEnumerator ShowSkipButton(){
		yield return new WaitForSeconds(6.0f);
		SkipButton.SetActive(true);
	}



	/// <summary>
	/// When the doors finish closing, sound effects stop and the mode-select scene loads
	/// asynchronously; the second callback only logs.
	/// </summary>
	public void SkipTutorial(){
		DoorAnimation.CloseDoors(()=>
			{

				SoundManager.StopSFX();
				StartCoroutine(PanelManager.instance.LoadSceneAsync("Scene Select Mode"));
			}
			,()=>
			{
				Debug.Log("no");
			}
		);
	}




	void Stage1()
	{
		if (Localization.language == "Russian") {
			// When the greeting sound ends, its callback stops and hides the speaking character.
			SoundManager.PlaySFX (Localization.Get ("HelloSound"), false, 0, 1, 1, transform.position, NolikAnimationStop);
		} else {
			SoundManager.PlaySFX (Localization.Get ("HelloSound"), false, 0, 1, 1, transform.position,DedusAnimationStop);
		}
		LabelWords1.text = Localization.Get("GameText_0_part_0_str_0");
		PreviewMoveController.speed = 2;
		StartCoroutine (ShowVideoAndStop (Video1, Preview1, () => {

			Video1.gameObject.SetActive(false);
			Stage2();
		}));
	}



	/// <summary>
	/// Timeline: wait 0.5 s, play the clip for 2 s, stop it, wait 1 s, scatter the label's letters,
	/// wait 1 s, then hide the clip and clear the letters. finish runs only after the preview has
	/// moved, so each stage takes about 4.5 s plus the preview time.
	/// </summary>
	IEnumerator ShowVideoAndStop(GafBg Video, GameObject Preview, Action finish)
	{
		Debug.Log("Hi");
		yield return new WaitForSeconds(0.5f);
		Debug.Log("Hi2");
		Video.Play();
		yield return new WaitForSeconds(2.0f);
		Debug.Log("Hi3");
		Video.Stop();
		yield return new WaitForSeconds(1.0f);
		// The label must already hold this stage's line, since AnimateLetters reads it and then
		// blanks it.
		AnimateLetters(LabelWords1.text);
		yield return new WaitForSeconds(1.0f);
		Video.gameObject.SetActive(false);
		// This clears every letter in the pool, not just this stage's letters, and frees their positions.
		PoolManager.Pools["Letters"].DespawnAll();
		_charsPos.Clear();
		Preview.GetComponent<PreviewMoveController>().StartPreviewMoving(()=>{
			finish();											//Вызов функции закончить
		});
	}

	void Stage2()
	{

		LabelWords1.text = Localization.Get("GameText_0_part_0_str_1");
		Video2.gameObject.SetActive(true);
		PreviewMoveController.speed = 2;
		StartCoroutine(ShowVideoAndStop(Video2, Preview2, ()=>{
			Video2.gameObject.SetActive(false);
			Debug.Log("Stage3");
			PoolManager.Pools["Letters"].DespawnAll();
			Stage3();
		}));
	}
	void Stage3()
	{
		LabelWords1.text = Localization.Get("GameText_0_part_0_str_2");
		Video3.gameObject.SetActive(true);
		PreviewMoveController.speed = 2;
		StartCoroutine(ShowVideoAndStop(Video3, Preview3, ()=>{
			Video3.gameObject.SetActive(false);
			Debug.Log("Stage4");
			PoolManager.Pools["Letters"].DespawnAll();
			Stage4();
		}));
	}

	/// <summary>
	/// From here each stage only moves a preview, adding 0.5 to the static speed shared by all
	/// PreviewMoveControllers, from 2.5 up to 5.5.
	/// </summary>
	void Stage4()
	{
		PreviewMoveController.speed = 2.5f;
		Preview4.GetComponent<PreviewMoveController>().StartPreviewMoving(()=>{Stage5();});
	}



	void Stage5()
	{
		PreviewMoveController.speed = 3f;
		Preview5.GetComponent<PreviewMoveController>().StartPreviewMoving(()=>{Stage6();});
	}

	void Stage6()
	{
		PreviewMoveController.speed = 3.5f;
		Preview6.GetComponent<PreviewMoveController>().StartPreviewMoving(()=>{Stage7();});
	}

	void Stage7()
	{
		PreviewMoveController.speed = 4f;
		Preview7.GetComponent<PreviewMoveController>().StartPreviewMoving(()=>{Stage8();});
	}

	void Stage8()
	{
		PreviewMoveController.speed = 4.5f;
		Preview8.GetComponent<PreviewMoveController>().StartPreviewMoving(()=>{Stage9();});
	}

	void Stage9()
	{
		PreviewMoveController.speed = 5f;
		Preview9.GetComponent<PreviewMoveController>().StartPreviewMoving(()=>{Stage10();});
	}

	void Stage10()
	{
		PreviewMoveController.speed = 5.5f;
		Back1.SetActive(true);
		Back.SetActive(false);
		Preview10.GetComponent<PreviewMoveController>().StartPreviewMoving(()=>{Frame.MoveWindowOnCenterScreenAndScale();});
	}

	/// <summary>
	/// Collects characters up to the first space, then replaces every occurrence of that word with
	/// a space: "Hello world" becomes "  world". The loop stops only on a space.
	/// </summary>
	void MakeWordFromProposal()
	{
		string proposal = string.Empty;
		string word = string.Empty;
		bool replaced = false;
		proposal = LabelWords1.text;
		int counter = 0;
		while(replaced == false)
		{
			Debug.Log("counter" + counter);
			if(proposal[counter] == ' '){
				proposal = proposal.Replace(word, " ");
				LabelWords1.text  = proposal;

				replaced = true;
				Debug.Log("Ready" + replaced);	
			}
			else 
			{
				word += proposal[counter];
				Debug.Log(LabelWords1.text);
				Debug.Log(word);
				counter++;
			}

		}
	}

	/// <summary>
	/// A point is rejected if it is within 90 units of a recorded position on both axes; an
	/// accepted point is recorded, which reserves it.
	/// </summary>
	bool MayUseThisPos(Vector3 vec)
	{
		foreach (var charPos in _charsPos)
		{
			if (Mathf.Abs(charPos.x - vec.x) < 90 && Mathf.Abs(charPos.y - vec.y) < 90)
			{
				return false;
			}
		}

		_charsPos.Add(vec);
		return true;
	}

	/// <summary>
	/// Width 400 gives x within ±200 of the target's centre. After 21 tries the last point is
	/// returned even if it overlaps.
	/// </summary>
	Vector3 GetRandomPosition(int depth = 0)
	{
		Vector3 vec = Vector3.zero;
		vec.x = TargetForLetters.transform.localPosition.x + UnityEngine.Random.Range(-0.5f, 0.5f) * TargetForLetters.width;
		vec.y = TargetForLetters.transform.localPosition.y + UnityEngine.Random.Range(-0.5f, 0.5f) * TargetForLetters.height;
		depth++;
		return MayUseThisPos(vec) || depth > 20 ? vec : GetRandomPosition(depth);
	}

	/// <summary>
	/// One pooled label per character, spaces included, is spawned here and sent to its own random
	/// target.
	/// </summary>
	void AnimateLetters(string word)
	{
		for (int i = 0; i < word.Length; i++)
		{
			Vector3 vec = GetRandomPosition();


			Transform newPooler = PoolManager.Pools["Letters"].Spawn(Prefab, transform.position, transform.rotation);
			newPooler.GetComponent<UILabel>().text = word[i].ToString();

			newPooler.GetComponent<LetterAnimateController>().StartMoving(vec);
		}
		LabelWords1.text = " ";

		Stage1NotEnd = true;

	}
}
