/*
 * Shifts itself left by 1400 units per theme index, for example theme 2 at x -2800.
 */
using UnityEngine;

public class FcSelecter : MonoBehaviour {

	private void Start()
	{
		transform.localPosition = Vector3.left * (FcData.current.themeID)*1400;
	}

}
