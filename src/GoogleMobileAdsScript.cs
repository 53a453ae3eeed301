using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Holds the interstitial ad that the tabs show now and then; Game_Statistic loads a new one when
/// the last was shown.
/// </summary>
public class GoogleMobileAdsScript : MonoBehaviour
{
	public static GoogleMobileAdsScript GMAS;
	public InterstitialAd interstitial;

	void Awake()
	{
		GMAS = this;
	}

	public void RequestInterstitial()
	{
		interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowInterstitial()
	{
		interstitial.Show();
	}
}
