// Stand-ins for the outside services and assets that src/ calls: the ad services (AdMob,
// StartAppShowScript, AdNetwork) and the car controller asset (RCCCarControllerV2). They show no ad
// and open no store: each request is logged and counted.
using UnityEngine;

public static class AdMob
{
	public static int interstitials;

	public static void showInterstitial ()
	{
		interstitials++;
		Debug.Log ("AdMob: interstitial requested");
	}
}

public class StartAppShowScript : MonoBehaviour
{
	public static int interstitials;

	public void ShowStartAppInterstitial ()
	{
		interstitials++;
		Debug.Log ("StartApp: interstitial requested");
	}
}

public static class AdNetwork
{
	// Settings: this app's store id and its publisher's name.
	public static string appId = "com.example.gunshipbattle";
	public static string publisher = "Example Games";
	public static bool loaded;

	public static void loadAdNetwork ()
	{
		loaded = true;
		Debug.Log ("AdNetwork: loaded");
	}

	public static string rateUsLink () => "market://details?id=" + appId;

	public static string moreAppsLink () => "market://search?q=pub:" + publisher;
}

// The car controller asset; the scripts only switch its enabled flag. No driving.
public class RCCCarControllerV2 : MonoBehaviour
{
}
