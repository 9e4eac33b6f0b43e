/*
 * Runs AdMob ads on Android. Start launches startAdmob_ads, which initializes the controller with
 * an id from get_admob_id and creates a bottom smart banner. It then loops forever: it requests an
 * interstitial, waits 30 seconds and until "1_ss_main" is the loaded scene, and shows the ad only
 * if the loaded event has fired since the last open. The two event handlers keep
 * IsInterstisialsAdReady in step with the ad's load and open.
 */
using UnityEngine;
using System.Collections;


public class Android_Admob_controler : MonoBehaviour
{
	public	string		id_banner_torrotia;	
	public	string		id_inis_torrotia;

	public	string		id_banner_eltator;	
	public	string		id_inis_eltator;

	public	string		id_banner_euro2016_torrotiaOnly;
	public	string		id_inis_euro2016_torrotiaOnly;
	
	public	string		id_banner_chams_torrotiaOnly;
	public	string		id_inis_chams_torrotiaOnly;

	public	string		id_banner_europa_torrotiaOnly;
	public	string		id_inis_europa_torrotiaOnly;

	public	GoogleMobileAdBanner	banner;

	bool		is_torrotia;
	/// <summary>
	/// Set true by OnInterstisialsLoaded and false by OnInterstisialsOpen, so show_iniADS skips a
	/// cycle when no fresh ad has loaded.
	/// </summary>
	bool		IsInterstisialsAdReady;
		
	IEnumerator Start ()
    {
		yield return new WaitForSeconds (0.1f);

		StartCoroutine (startAdmob_ads ());
		
		yield return new WaitForSeconds (0.1f);

		// banner is assigned in the coroutine's first synchronous step, before its first yield, so
		// it is already set when this line runs.
		banner.Show ();
    }
    
    public IEnumerator startAdmob_ads()
	{	
		print("torrotia. admob android operate!");

	    //Add GoogleMobileAdSample gameobject before call init	    
	    SA_Singleton<AndroidAdMobController>.instance.Init(get_admob_id(true));
	    //If you're directing ads toward children under age 13, call BEFORE ad load
	    SA_Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment(false);  
	    
	    banner = SA_Singleton<AndroidAdMobController>.instance.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);

		while(true)
		{
			yield return null;

			// A new unit id is picked on every cycle, so in total simulation mode the interstitial
			// id can change between ads.
			ready_iniADS();

			yield return new WaitForSeconds(30);
			// Polls once a second, so the interstitial is shown only while the main scene is
			// loaded.
			while (true)
			{
				if(Application.loadedLevelName == "1_ss_main")	break;
				yield return new WaitForSeconds(1);
			}

			print ("show ini ad");
			show_iniADS ();
		}
    }

	public	void ready_iniADS()
	{
		Debug.Log("torrotia, read ini ads");
		print("torrotia, read ini ads");
	    //Set admob interstial unit id
		
		SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(get_admob_id(false));
	    //adding ineterstial related events
		SA_Singleton<AndroidAdMobController>.instance.removeEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
		// Removing before adding stops each loop cycle from stacking another copy of the same
		// handlers.
		SA_Singleton<AndroidAdMobController>.instance.removeEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);
		SA_Singleton<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
		SA_Singleton<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);
	    //Calling Start Interstisials Ad
		
		SA_Singleton<AndroidAdMobController>.instance.StartInterstitialAd();
		    
	    //call on interstial request
	    SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
	}
	
	public	void show_iniADS()
	{
		if (IsInterstisialsAdReady) 
		{
			Debug.Log("torrotia, show ini ads");					
			print("torrotia, show ini ads");		

			SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
		}
	}
	
	private void OnInterstisialsLoaded()
	{
		IsInterstisialsAdReady = true;
	}

	private void OnInterstisialsOpen()
	{
		IsInterstisialsAdReady = false;
	}

	/// <summary>
	/// Picks an id by the mode of the ss_user on this GameObject. Total simulation mode splits
	/// randomly between two pairs, the other three named modes each map to their own pair, and any
	/// other mode falls back to the first banner id.
	/// </summary>
	string		get_admob_id(bool is_banner)
	{
		//0~100까지 임의로 숫자 하나 생성
		int		rand_rat = Random.Range (0, 101);
		
		ss_user	user = gameObject.GetComponent<ss_user> ();
		if (user.mode == ss_user.MODE.TOTAL_SIMULATION_MODE) {
			// Only values 0 to 29 of the 101 possible take the second id pair.
			if (rand_rat < 30) {  // 그 중 30%만 eltator 것이 보여진다.
				if (is_banner) {
						print ("****eltator banner");
						return id_banner_eltator;
				} else {
						print ("****eltator inis");
						return id_inis_eltator;
				}
			} else {
				if (is_banner) {	
						print ("****torrotia banner");
						return id_banner_torrotia;
				} else {
						print ("****torrotia inis");
						return id_inis_torrotia;
				}
		
			}

		} else if (user.mode == ss_user.MODE.EURO2016_SIMULATION_MODE) {
				if (is_banner) {	
						return id_banner_euro2016_torrotiaOnly;
				} else {
						return id_inis_euro2016_torrotiaOnly;
				}
				

		} else if (user.mode == ss_user.MODE.CHAMPS_SIMULATION_MODE) {
				if (is_banner) {	
						return id_banner_chams_torrotiaOnly;
				} else {
						return id_inis_chams_torrotiaOnly;
				}
		} else if (user.mode == ss_user.MODE.EUROPA_SIMULATION_MODE) {
				if (is_banner) {	
						return id_banner_europa_torrotiaOnly;
				} else {
						return id_inis_europa_torrotiaOnly;
				}
		}
		return id_banner_torrotia;
	}

}
