/*
 * Shows the promo window after a fast burst of clicks. The first click starts a 1.5-second timer,
 * and the fourth click inside that time (with Click already at 3) calls ShowPromo and resets the
 * count.
 */
using UnityEngine;
using System.Collections;

public class EasterEggController : MonoBehaviour
{
	private int Click;
	private bool timing;
	public FcWindowBase windowPromo;

	void OnEnable()
	{
		Reset();
	}

	void Reset()
	{
		Click = 0;
		timing = false;
		StopCoroutine("Wait3Sec");
	}

	void ChangeClicks()
	{
		Click++;
		Debug.Log("Clicks" + Click);
	}

	void OnClick()
	{
		if (Click >= 3 && timing)
		{
			ShowPromo();
			Reset();
		}
		else
		{
			if (Click == 0)
			{
				StartCoroutine("Wait3Sec");
			}
			ChangeClicks();
		}
	}

	public void ShowPromo()
	{
		windowPromo.Show();
	}

	IEnumerator Wait3Sec()
	{
		timing = true;
		yield return new WaitForSeconds(1.5f);
		timing = false;
		Reset();
	}
}
