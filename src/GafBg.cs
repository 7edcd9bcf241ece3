using UnityEngine;
using GAF.Core;

/// <summary>
/// Plays and stops the GAF clip on its object.
/// </summary>
[RequireComponent(typeof(GAFMovieClip))]
public class GafBg : MonoBehaviour {

	public bool IsRun
	{
		get { return GetComponent<GAFMovieClip>().isPlaying(); }
	}

	public void Play () {
		GetComponent<GAFMovieClip>().gotoAndPlay(1);
	}

	public void Stop () {
		GetComponent<GAFMovieClip>().stop();
	}
}
