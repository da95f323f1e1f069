using UnityEngine;
using AdNetworks;

/// <summary>
/// Holds the chosen difficulty and the ad cadence counter, and passes ad requests on to the ad
/// networks (Google Mobile Ads and InMobi).
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	// With no difficulty set a round would start with no time and no bullets.
	public static bool easy = true, medium, hard;
	public static int AdsCounter;
	public static GoogleMobileAdsDemoScript instance;

	AdUnit interstitial, winnerVideo, losserVideo, inMobiInterstitial, inMobiRewardedVideo;
	bool rewarded;

	void Awake()
	{
		instance = this;
		interstitial = new AdUnit("Google interstitial");
		winnerVideo = new AdUnit("Google video after a win");
		losserVideo = new AdUnit("Google video after a loss");
		inMobiInterstitial = new AdUnit("InMobi interstitial");
		inMobiRewardedVideo = new AdUnit("InMobi rewarded video");
		inMobiRewardedVideo.onRewarded = () => rewarded = true;
	}

	void Update()
	{
		// The reward is handed on a frame later: UnityAdsRewardedButton.ShowRewardedAd sets
		// isResumed or isSkipped only after its call here returns.
		if (!rewarded)
		{
			return;
		}
		rewarded = false;
		if (UnityAdsRewardedButton.isResumed)
		{
			UnityAdsRewardedButton.isResumed = false;
			UnityAdsRewardedButton.instance.ResumeFromGoogleMobileAds();
		}
		else if (UnityAdsRewardedButton.isSkipped)
		{
			UnityAdsRewardedButton.isSkipped = false;
			UnityAdsRewardedButton.instance.SkipFromGoogleMobileAds();
		}
	}

	public void ShowInterstitial()
	{
		interstitial.Show();
	}

	public void Winner()
	{
		winnerVideo.Show();
	}

	public void Losser()
	{
		losserVideo.Show();
	}

	public void RequestInterstitialInMobiAds()
	{
		inMobiInterstitial.Load();
	}

	public void ShowInterstitialInMobiAds()
	{
		inMobiInterstitial.Show();
	}

	public void RequestRewardBasedVideoInMobiAds()
	{
		inMobiRewardedVideo.Load();
	}

	public void ShowRewardBasedVideoInMobiAds()
	{
		inMobiRewardedVideo.Show();
	}
}
