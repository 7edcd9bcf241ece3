/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class FcTestScene : MonoBehaviour {

	private void Start()
	{
	}

	private void Update()
	{
	}
}
