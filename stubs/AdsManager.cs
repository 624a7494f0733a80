// Stand-in for the game's ad wrapper: the ad service behind it is not rebuilt, so each call only
// says what it would show or hide.
using System;

public static class AdsManager {
	public static void ShowBanner () => Console.WriteLine ("Ads: would show the banner");
	public static void HideBanner () => Console.WriteLine ("Ads: would hide the banner");
	public static void ShowAdmobInterstitial () => Console.WriteLine ("Ads: would show an interstitial");
}
