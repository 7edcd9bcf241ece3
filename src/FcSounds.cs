/*
 * One-shot sound player. Each Play method picks a clip, chosen at random from its array where
 * there is one, and plays it on the attached AudioSource unless sound is off. Update destroys the
 * object as soon as nothing is playing or sound is disabled. So a Play method must be called
 * before the first Update, or the object removes itself.
 */
using UnityEngine;

public class FcSounds : MonoBehaviour {

	public AudioClip[] promotions;
	public AudioClip[] failure;
	public AudioClip[] timeReminder;
	public AudioClip fanfar;
	public AudioClip lose;

	private void Awake()
	{
	
	}

	private void Start()
	{
	
	}
	public void PlayFanfar () {
		if(!FcData.soundEnable)
			return;

		audio.clip = fanfar;
		audio.Play();
	}

	public void PlayLose () {
		if(!FcData.soundEnable)
			return;

		audio.clip = lose;
		audio.Play();
	}

	public void PlayPromotion () {
		if(!FcData.soundEnable)
			return;

		audio.clip = promotions[ Random.Range(0, promotions.Length) ];
		audio.Play();
	}

	public void PlayFailure () {
		if(!FcData.soundEnable)
			return;
		
		audio.clip = failure[ Random.Range(0, failure.Length) ];
		audio.Play();
	}

	public void PlayReminder () {
		if(!FcData.soundEnable)
			return;
		
		audio.clip = timeReminder[ Random.Range(0, timeReminder.Length) ];
		audio.Play();
	}

	private void Update()
	{
		if( ! audio.isPlaying || !FcData.soundEnable )
			Destroy(gameObject);
	}

}
