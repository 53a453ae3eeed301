/*
 * Switches between NGUI tab panels so only one tab's content and scroll view show at a time, using
 * static fields shared by every Tab instance. Tab 1 claims that shared state in Start, and the
 * other tabs hide themselves shortly after. PressTab hides the previous tab, highlights the
 * pressed one and sometimes shows an interstitial ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using CodeStage.AntiCheat.ObscuredTypes;

public class Tab : MonoBehaviour {
	public int numberTab = 0;
	public static int numberCurrentTab;
	public GameObject InsideTab;
	public static GameObject CurrentTab;
	public static GameObject PrevScroll;
	public static UISprite PreviousTab;
	public static UISprite prevTabImage;
	public UISprite TabIcon;
	public UISprite TabImage;
	public static int value_click = 0;
	public GameObject Scroll;
	// Use this for initialization

	void Awake(){
		NGUITools.SetActive (InsideTab, true);
	}
	void Start () {
		
		
		if(numberTab == 1){
			prevTabImage = TabImage;
			CurrentTab = InsideTab;
			PreviousTab = TabIcon;
			PrevScroll = Scroll;
			
			
			
			NGUITools.SetActive (InsideTab, true);
			
			numberCurrentTab = 1;
			
			NGUITools.SetActive (Scroll, true);
		}
		else{
			
			// The delay lets every tab's content, activated in Awake, start up before it is
			// hidden.
			Invoke ("Hide", 0.2f);
			
		}
		
	}
	
	public void PressTab(){
		if(CurrentTab != InsideTab){
			if(Game_Statistic.Bonus_1_Ads == false){
				value_click++;
				// For example, after 60 seconds fifteen switches trigger the ad, and after 300
				// seconds five are enough; both the counter and the timer then reset.
				if((Game_Statistic.Timer_ShowBanner >= 60f && value_click >= 15) || 
				   (Game_Statistic.Timer_ShowBanner >= 300 && value_click >= 5)){
					value_click = 0;
					Game_Statistic.Timer_ShowBanner = 0f;
					ShowBanner();
				}
			}
			numberCurrentTab = numberTab;
			NGUITools.SetActive (CurrentTab, false);
			NGUITools.SetActive (PrevScroll, false);
			PrevScroll = Scroll;
			// prevTabImage is first set by tab 1's Start, so that must run before any press.
			prevTabImage.color = Color.white;
			
			
			CurrentTab = InsideTab;
			
			
			TabImage.color = Game_Statistic.GS.almostYellow;
			
			prevTabImage = TabImage;
			
			
			
			PreviousTab = TabIcon;
			NGUITools.SetActive (CurrentTab, true);
			
			NGUITools.SetActive (Scroll, true);
			
			
			
			// Tab 3 re-enables and repositions its grid after being shown.
			if(numberTab == 3){
				Game_Statistic.GS.ScrollTalantGrid.enabled = true;
				Game_Statistic.GS.ScrollTalantGrid.Reposition();
			}
		}
	}
	
	void Hide(){
		
		
		
		NGUITools.SetActive (InsideTab, false);
		
		NGUITools.SetActive (Scroll, false);
		
	}
	
	void ShowBanner(){
		if(Game_Statistic.Bonus_1_Ads == false){
			if(GoogleMobileAdsScript.GMAS.interstitial.IsLoaded()){
				GoogleMobileAdsScript.GMAS.ShowInterstitial();
			}
		}
	}
}
