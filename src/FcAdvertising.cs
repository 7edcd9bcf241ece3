/*
 * Persistent single instance that starts Unity Ads and Unibiller, alternates AdMob and Unity Ads
 * interstitials, plays rewarded videos and turns ads on or off from purchase checks. ShowAdvertise
 * and the cooldown coroutine share AdShow. The alternation persists in the AdvertiseQueue
 * PlayerPrefs key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using Prime31;

public class FcAdvertising : MonoBehaviour
{
	private const string KEY_PACK_1 = "com.garvelix.fixiwords.unlocklevels";

	/// <summary>
	/// Shared instance set in Awake, or taken from the scene when read before any Awake.
	/// </summary>
	public static FcAdvertising instance
	{
		get
		{
			if(_instance == null) 
			{
				_instance = (FcAdvertising)FindObjectsOfType(typeof(FcAdvertising))[0];
				DontDestroyOnLoad(_instance.gameObject);
			}
			
			return _instance;
		}
	} 
	private static FcAdvertising _instance;

	public bool IsInitialised;
    bool finished = false;
    bool AdShow = false;
	#region Unity lifecycle
	
	public FcGame ShowRewardObject;
	
	// Awake, make sure we have only one instance
	void Awake() 
	{
		// The first Awake keeps its object across scene loads; any later copy destroys its own
		// object.
		if(_instance == null)
		{
            _instance = this;
			DontDestroyOnLoad(this);       
		} 
		else if (this != _instance) 
		{
			Destroy(gameObject);
		}

		if (Advertisement.isSupported) 
		{
			Advertisement.Initialize("UNITY_ADS_GAME_ID", false);
		}
		else
		{
			Debug.Log("Platform not supported");
		}
	}
	
	void OnEnable()
	{
		Unibiller.onBillerReady += onInitialised;
		Unibiller.onPurchaseComplete += onPurchaseCompleted;
		Unibiller.onTransactionsRestored += onRestored; 
	}
	
	
	void OnDisable()
	{
		Unibiller.onBillerReady -= onInitialised;
		Unibiller.onPurchaseComplete -= onPurchaseCompleted;
		Unibiller.onTransactionsRestored -= onRestored;
	}
	private void RequestAdmob()
	{
		AdMob.requestInterstital("ADMOB_INTERSTITIAL_ID_3","ADMOB_INTERSTITIAL_ID_4");
	}

	void Start()
    {
        RequestAdmob();

		// Before billing is ready, Unibiller is started and onInitialised reports the result; once
		// billing is ready, the first-launch flag is cleared only while ads are on.
		if(!IsInitialised)
		{
			Unibiller.Initialise();
		}
		else
		{
			if(FcData.advertising == true && FcData.advertisingFirstLunch == true)
			{
				FcData.advertisingFirstLunch = false;
				
			}
		}
		
	}
	void Update()
	{

	}
    IEnumerator Wait5MinutesAndShowAd()
    {
        // Counts down 120 one-second waits with AdShow held true, then clears it and requests a
        // fresh AdMob interstitial for the next showing.
        float timer = 120;
        while(timer > 0)
        {
            AdShow = true;

            timer -= 1;
            yield return new WaitForSeconds(1);
            Debug.Log("timer" + timer );
        }
        AdShow = false;
        RequestAdmob();
        Debug.Log("adshow" + AdShow);
        yield break;
       
    }
	#endregion
	
	#region Admob
    

	public void ShowAdvertise()
	{
		// Outside the cooldown, each call starts a new cooldown and alternates networks. A queue
		// value of 1 shows AdMob and stores 0; anything else shows Unity Ads and stores 1, so from
		// 0 the order runs Unity, then AdMob, then Unity.
		if(FcData.advertising == true)
        {
            if (AdShow == false)
            {
                StartCoroutine(Wait5MinutesAndShowAd());
                if (PlayerPrefs.GetInt("AdvertiseQueue") == 1)
                {
                    AdMob.displayInterstital();
                    PlayerPrefs.SetInt("AdvertiseQueue", 0);
                }
                else
                {
                    Advertisement.Show();
                    PlayerPrefs.SetInt("AdvertiseQueue", 1);
                }
            }
            else
            {
                // During the cooldown only tournament mode still shows ads, with the same
                // alternation plus an immediate new AdMob request after each AdMob showing.
                if (FcData.mode == FcData.Mode.tournament)
                {
                    if (PlayerPrefs.GetInt("AdvertiseQueue") == 1)
                    {
                        AdMob.displayInterstital();
                        RequestAdmob();
                        PlayerPrefs.SetInt("AdvertiseQueue", 0);
                    }
                    else
                    {
                        Advertisement.Show();
                        PlayerPrefs.SetInt("AdvertiseQueue", 1);
                    }
                }
            }
			
		}

	}
	
	public void ShowRewardsVideoAd(Action finish, Action falled)
	{

		finished = false;
		if (Advertisement.IsReady())
		{
            Debug.Log("I Show IT");

		}
		else
		{
            Debug.Log("I DONTShow IT");

		}
		// The video is shown whether or not IsReady passed; that check only logs.
		Advertisement.Show ("rewardedVideoZone", new ShowOptions {
			pause = false,
			resultCallback = result => 
			{
                // The result is matched by its enum name: only Finished calls finish, and every
                // other result, such as skipped or failed, calls falled.
                if (result.ToString() == "Finished")
                {
                    finish();
                    Debug.Log("FINISHED" + finished);
                    return;
                }
                else
                {
                    falled();
                    Debug.Log("FINISHED" + finished);

                }
        }
		});
	}
	
	#endregion
	
	
	#region Billing
	
	
	void onInitialised(UnibillState state)
	{
		
		// Any state other than SUCCESS changes nothing.
		if(state == UnibillState.SUCCESS)
		{
			IsInitialised = true;
			
			Debug.Log("Unibil init ^ SUCCESS!");
			
			FJTadishController.InicializedSuccesfully = true;
		}
	}
	
	void onPurchaseCompleted(PurchasableItem item)
	{
		string recKey = item.receipt;
		// Only the unlock pack is handled; receipts for other IDs are ignored.
		switch(item.Id)
		{
            case KEY_PACK_1:
                InAppPurchaseChecking.CheckReceipt(recKey, buy_PACK_1_Checked, OnPurchaseCheckedFail);
                break;
		}
	}

	private void OnPurchaseCheckedFail()
	{
		Debug.Log("FAILLL");
		FcData.advertising = true;
		
	}
	
	void onRestored(bool success)
	{
		Debug.Log ("-------- [onRestored] ");
        // A successful restore with the pack owned sets OpenLevels to 1, but only on the first
        // launch, which the flag then marks as done.
        if (success)
        {
            if (Unibiller.GetPurchaseCount(KEY_PACK_1) > 0)
            {
                if (FcData.advertisingFirstLunch == true)
                {
                    FcData.advertisingFirstLunch = false;
                    PlayerPrefs.SetInt("OpenLevels", 1);
                    Debug.Log("OpenLevels" + PlayerPrefs.GetInt("OpenLevels"));
                }
            }
        }
	}
	
	
	#endregion
	public void buy_PACK_1_Checked()
	{
		FcData.advertising = false;
	}
	
	}
