// Stand-in for the ad networks behind the game (banners, interstitials, rewarded videos). It
// prints the ad it was asked for; it has no ad to show, so a rewarded video never pays out.
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void hideBanner()
	{
		MonoBehaviour.print("Ad: hide banner");
	}

	public void showBanner()
	{
		MonoBehaviour.print("Ad: show banner");
	}

	public void ShowInterstitail()
	{
		MonoBehaviour.print("Ad: show interstitial");
	}

	public void showHeyzapUnity()
	{
		MonoBehaviour.print("Ad: show interstitial (Heyzap, else Unity Ads)");
	}

	public void showUnityHeyzap()
	{
		MonoBehaviour.print("Ad: show interstitial (Unity Ads, else Heyzap)");
	}

	public void showUnityAdmobHeyzup()
	{
		MonoBehaviour.print("Ad: show interstitial (Unity Ads, else AdMob, else Heyzap)");
	}

	public void ShowRewardedUnityADS()
	{
		MonoBehaviour.print("Ad: no rewarded video to show");
	}
}
