/*
 * Stand-in for the ad banner plug-in's AdBannerObserver: there is no ad network here, so a banner is
 * asked for and none is served.
 */
using UnityEngine;

public static class AdBannerObserver
{
	public static void Initialize(string publisherId, string testDevice, float refreshRate)
	{
		Debug.Log("Ad banner asked for: publisher " + publisherId + ", test device " + testDevice + ", refresh every " + refreshRate + " s; no ad network here, no banner served");
	}
}
