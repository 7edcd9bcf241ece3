using UnityEngine;

/// <summary>
/// Plays the praise and fanfare clips through SoundManager. Kept across scenes; a second copy
/// destroys itself.
/// </summary>
public class SoundAndVoiceManager : MonoBehaviour {

	public static SoundAndVoiceManager instance;

	// Clip names under Sounds/SFX.
	public string[] promotions = new string[0];
	public string fanfare = string.Empty;

	private void Awake()
	{
		if(instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void PlayPromotion () {
		SoundManager.PlaySFX(promotions[ Random.Range(0, promotions.Length) ]);
	}

	public void PlayFanfare () {
		SoundManager.PlaySFX(fanfare);
	}
}
