// Stand-in for the ad and analytics SDK: shows no ad, logs each call, holds two store links.
using UnityEngine;

public class WCSdk {
	public static readonly WCSdk Instance = new WCSdk ();
	public string moreFunURL = "market://search?q=racing", rateUsURL = "market://details?id=racing";

	public void ShowSequence (int n) { Debug.Log ("ShowSequence " + n); }
	public void ShowBanner () { Debug.Log ("ShowBanner"); }
	public void HideBanner () { Debug.Log ("HideBanner"); }
	public void LogScreen (string name) { Debug.Log ("LogScreen " + name); }
	public string MoreFunURL () { return moreFunURL; }
	public string RateUsURL () { return rateUsURL; }
}
