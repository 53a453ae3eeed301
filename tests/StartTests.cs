/*
 * Starts the game from the splash or from saved prefs and checks the ad, the language and the
 * restored and autosaved values. Saved values are written with ObscuredPrefs before Play.Restart
 * and Play.ToGame load them.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>The splash, and loading, showing and saving progress.</summary>
public class StartTests
{
	[Fact]
	public void SplashShowsTheAdThenLoadsTheGameInTheSystemLanguageChosenOnce()
	{
		Play.Fresh("de-DE");
		int shown = 0;
		Engine.LoadLevel(0);
		// The handler is added after level 0 loads and counts each ad shown on the way to the
		// game.
		AdBuddizManager.didShowAd += () => shown++;
		Play.ToGame();
		Assert.Equal(1, shown);
		Assert.Equal("German", Localization.language);
		Assert.Equal("Musik: an", Music.Mus.Text_Music_Switch.text);

		// A later start on a Russian system keeps the language chosen on the first.
		Game_Statistic.GS.Save();
		Play.Restart("ru-RU");
		Play.ToGame();
		// The German label on a Russian system shows that the first start's language was kept.
		Assert.Equal("Musik: an", Music.Mus.Text_Music_Switch.text);
	}

	[Fact]
	public void WithAdsBoughtOffTheSplashGoesStraightOn()
	{
		Play.Fresh();
		ObscuredPrefs.SetBool("Bonus_1_Ads", true);
		int shown = 0;
		Engine.LoadLevel(0);
		AdBuddizManager.didShowAd += () => shown++;
		Play.ToGame();
		Assert.Equal(0, shown);
	}

	[Fact]
	public void SavedProgressIsShownAndAutosavedEveryTwoSeconds()
	{
		Play.Fresh();
		ObscuredPrefs.SetString("Gold", "1500");
		// Gold is written together with an equal Gold_Copy, because the game keeps the two
		// matched, as the last test shows.
		ObscuredPrefs.SetString("Gold_Copy", "1500");
		ObscuredPrefs.SetInt("Foxit", 1234);
		ObscuredPrefs.SetInt("Mineral", 7);
		ObscuredPrefs.SetInt("CurrentLocation", 3);
		ObscuredPrefs.SetInt("LocationComplete", 2);
		ObscuredPrefs.SetInt("ID_Player", 42);
		ObscuredPrefs.SetBool("firstTimeBuy", false);
		ObscuredPrefs.SetBool("bonus_for_speed", true);
		ObscuredPrefs.Save();
		Play.Restart();
		Play.ToGame();
		Game_Statistic gs = Game_Statistic.GS;
		Assert.Equal("1.5K", gs.Text_Gold.text);
		Assert.Equal("1,234", gs.Text_Foxit_BuyPanel.text);
		Assert.Equal("7", gs.Text_Mineral_Talants.text);
		Assert.Equal("3", gs.Text_CurrentLevel.text);
		Play.Tap();
		Assert.Equal("71", Enemy.CurrentEnemy.Text_EnemyHp.text);
		Assert.Equal("id: 42", Engine.FindAll<Player_ID>().Single().Text_ID.text);
		Assert.False(Foxit_Buy.FB.Text_FirstBuy.gameObject.activeSelf);
		Assert.False(Engine.FindAll<Link>().Single().Text_Bonus_Speed.gameObject.activeSelf);

		Play.SetGold(2000);
		// 2.1 seconds cover one autosave, so the 2,000 gold survives the restart as 2K.
		Engine.Run(2.1f);
		Play.Restart();
		Play.ToGame();
		Assert.Equal("2K", Game_Statistic.GS.Text_Gold.text);
	}

	[Fact]
	public void GoldIsKeptEqualToItsCopy()
	{
		Play.Game();
		Game_Statistic.Gold = 500;
		Game_Statistic.CopyGold = 20;
		// One frame sets Gold back to the copy's 20, then shows and saves it.
		Engine.Frame();
		Assert.Equal(20, (double)Game_Statistic.Gold);
		Assert.Equal("20", Game_Statistic.GS.Text_Gold.text);
		Assert.Equal("20", ObscuredPrefs.GetString("Gold", null));
	}
}
