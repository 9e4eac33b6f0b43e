// Stand-in for the Android AdMob plug-in (SA_Singleton, AndroidAdMobController, GoogleMobileAdBanner): a plain
// ad stand-in with no network. It logs the unit id of what it would show and fires the plug-in's events.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> where T : class, new()
{
	static T single;

	public static T instance { get { return single ?? (single = new T()); } }
}

public enum GADBannerSize { SMART_BANNER }

public class GoogleMobileAdBanner
{
	public string unitId;

	public void Show() { Debug.Log("AdMob banner shown: " + unitId); }
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
	readonly Dictionary<string, List<Action>> listeners = new Dictionary<string, List<Action>>();
	string bannerUnitId, interstitialUnitId;
	public bool childDirected;

	public void Init(string ad_unit_id) { bannerUnitId = ad_unit_id; }

	public void TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { childDirected = tagForChildDirectedTreatment; }

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) { return new GoogleMobileAdBanner { unitId = bannerUnitId }; }

	public void SetInterstisialsUnitID(string ad_unit_id) { interstitialUnitId = ad_unit_id; }

	public void addEventListener(string eventName, Action handler)
	{
		if (!listeners.ContainsKey(eventName)) listeners[eventName] = new List<Action>();
		listeners[eventName].Add(handler);
	}

	public void removeEventListener(string eventName, Action handler)
	{
		if (listeners.ContainsKey(eventName)) listeners[eventName].Remove(handler);
	}

	public void StartInterstitialAd() { Debug.Log("AdMob interstitial started: " + interstitialUnitId); }

	/// <summary>
	/// This stub fires the loaded event at once, inside the call, with no ad fetched. The plug-in
	/// fires it only after an ad arrives, so listeners here run before LoadInterstitialAd returns.
	/// </summary>
	public void LoadInterstitialAd() { Dispatch("on_interstitial_ad_loaded"); }

	public void ShowInterstitialAd()
	{
		Debug.Log("AdMob interstitial shown: " + interstitialUnitId);
		Dispatch("on_interstitial_ad_opened");
	}

	void Dispatch(string eventName)
	{
		if (listeners.ContainsKey(eventName)) foreach (Action a in listeners[eventName].ToArray()) a();
	}
}
