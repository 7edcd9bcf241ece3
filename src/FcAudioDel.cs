/*
 * Destroys its GameObject on the first frame its AudioSource is not playing.
 */
using UnityEngine;

public class FcAudioDel : MonoBehaviour
{
	void Awake()
	{
	}

	void Update()
	{
		if(audio.isPlaying == false)
			Destroy(gameObject);
	}

	public void Update2()
	{
	}
}
