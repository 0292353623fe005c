// Stand-in for the ad service's AdmobAd: one instance; destroying the banner says so in the log.
using UnityEngine;

public class AdmobAd
{
	static AdmobAd instance;

	public static AdmobAd Instance() { return instance ?? (instance = new AdmobAd()); }

	public void DestroyBannerAd() { Debug.Log("AdmobAd: banner ad destroyed"); }
}
