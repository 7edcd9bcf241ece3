/*
 * Subscribes to AdMob events while enabled and drops them when disabled. On start it requests an
 * interstitial and shows it the moment one arrives; banner and failure events are only logged.
 */
using UnityEngine;
using Prime31;

public class FcAdMob : MonoBehaviour
{
	void OnEnable()
	{
		AdMob.receivedAdEvent         += receivedAdEvent;
		AdMob.failedToReceiveAdEvent  += failedToReceiveAdEvent;
		AdMob.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
		AdMob.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
	}
	
	
	void OnDisable()
	{
		AdMob.receivedAdEvent         -= receivedAdEvent;
		AdMob.failedToReceiveAdEvent  -= failedToReceiveAdEvent;
		AdMob.interstitialReceivedAdEvent -= interstitialReceivedAdEvent;
		AdMob.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;
	}

	public void RequestInterstitial()
	{
		AdMob.requestInterstital("ADMOB_INTERSTITIAL_ID_1","ADMOB_INTERSTITIAL_ID_2");
	}


	void Start()
	{
		RequestInterstitial();
	}


	void receivedAdEvent()
	{
		Debug.Log("receivedAdEvent");
	}
	
	
	void failedToReceiveAdEvent( string error )
	{
		Debug.Log( "failedToReceiveAdEvent: " + error );
	}
	
	
	void interstitialReceivedAdEvent()
	{
		Debug.Log( "interstitialReceivedAdEvent" );
		// Display follows reception directly, so the interstitial appears as soon as it loads,
		// with no further trigger.
		AdMob.displayInterstital();
	}

	
	void interstitialFailedToReceiveAdEvent( string error )
	{
		Debug.Log( "interstitialFailedToReceiveAdEvent: " + error );
	}
}
