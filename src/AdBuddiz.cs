/*
 * Shows an AdBuddiz interstitial when a scene other than 1 or 2 starts, and continues through
 * LoadLevel.Go once the ad is hidden or fails to show. The saved Bonus_1_Ads flag skips the ad and
 * continues at once. Ad callbacks are subscribed only while the component is enabled.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class AdBuddiz : MonoBehaviour
{
    public VideoPlay VP;
	
	public ObscuredBool Bonus_1_Ads;
	
    void Awake()
    {
		Bonus_1_Ads = ObscuredPrefs.GetBool("Bonus_1_Ads", false);
		
        AdBuddizBinding.SetLogLevel(AdBuddizBinding.ABLogLevel.Info);
        AdBuddizBinding.SetAndroidPublisherKey("YOUR_ANDROID_PUBLISHER_KEY");
        AdBuddizBinding.SetIOSPublisherKey("YOUR_IOS_PUBLISHER_KEY");
        AdBuddizBinding.CacheAds();
    }
	void Start()
	{
		// Show runs one second after Start; in scenes 1 and 2 no ad is shown and nothing continues
		// from here.
		if (Application.loadedLevel != 1 && Application.loadedLevel != 2) 
		{
            AdBuddizBinding.CacheAds();
			Invoke("Show", 1);
		}
	}
	public void Show()
	{
        if (!Bonus_1_Ads)
			AdBuddizBinding.ShowAd();
        else if (Application.loadedLevel != 1)
            GetComponent<LoadLevel>().Go();
	}
    void OnEnable()
    {
        AdBuddizManager.didFailToShowAd += DidFailToShowAd;
        AdBuddizManager.didCacheAd += DidCacheAd;
        AdBuddizManager.didShowAd += DidShowAd;
        AdBuddizManager.didClick += DidClick;
        AdBuddizManager.didHideAd += DidHideAd;
    }
    /// <summary>
    /// Each handler added in OnEnable is removed here, so a disabled or destroyed component no
    /// longer receives ad events.
    /// </summary>
    void OnDisable()
    {
        AdBuddizManager.didFailToShowAd -= DidFailToShowAd;
        AdBuddizManager.didCacheAd -= DidCacheAd;
        AdBuddizManager.didShowAd -= DidShowAd;
        AdBuddizManager.didClick -= DidClick;
        AdBuddizManager.didHideAd -= DidHideAd;
    }
    void DidFailToShowAd(string adBuddizError)
    {
        AdBuddizBinding.LogNative("DidFailToShowAd: " + adBuddizError);
        Debug.Log("Unity: DidFailToShowAd: " + adBuddizError);
        if (Application.loadedLevel != 1)
            GetComponent<LoadLevel>().Go();
    }
    void DidCacheAd()
    {
        AdBuddizBinding.LogNative("DidCacheAd");
        Debug.Log("Unity: DidCacheAd");
    }
    void DidShowAd()
    {
        AdBuddizBinding.LogNative("DidShowAd");
        Debug.Log("Unity: DidShowAd");
    }
    void DidClick()
    {
        AdBuddizBinding.LogNative("DidClick");
        Debug.Log("!!!!!!Unity: DidClick");
    }
    void DidHideAd()
    {
        AdBuddizBinding.LogNative("DidHideAd");
        Debug.Log("Unity: DidHideAd");
        if (Application.loadedLevel != 1)
            GetComponent<LoadLevel>().Go();
    }
}
