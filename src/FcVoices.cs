using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Voice queue: plays the queued voices in order, each on its own FcSounds object, the next one
/// once the last one's object has destroyed itself.
/// </summary>
public class FcVoices : MonoBehaviour {

	public enum Type
	{
		timeReminder,
		promotion,
		failure
	}

	public GameObject prefabSounds;
	public List<FcVoices.Type> list = new List<FcVoices.Type>();

	private GameObject playing_;

	private void Update()
	{
		if(playing_ != null || list.Count == 0)
			return;

		Type type = list[0];
		list.RemoveAt(0);

		playing_ = Instantiate(prefabSounds) as GameObject;
		FcSounds sounds = playing_.GetComponent<FcSounds>();

		switch(type)
		{
			case Type.timeReminder:
				sounds.PlayReminder();
				break;
			case Type.promotion:
				sounds.PlayPromotion();
				break;
			case Type.failure:
				sounds.PlayFailure();
				break;
		}
	}
}
