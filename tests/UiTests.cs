/*
 * Drives the interface through xUnit facts that start from a fresh save via Play, step simulated
 * time with Engine, then check label text, active objects, saved ObscuredPrefs values and
 * Application.lastURL. Saves that the scene must see are written between Play.Fresh and
 * Play.ToGame. Timed behaviour is crossed with Engine.Run, in small ticks where a second value is
 * given. Static state such as Game_Statistic.Foxit, Tab.numberCurrentTab and the interstitial is
 * read directly after each action.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>Language, music, settings, links, mail, tabs, achievements, review and exit, statistics, effects.</summary>
public class UiTests
{
	[Fact]
	public void EveryLabelSwitchesToTheChosenLanguageWithItsValues()
	{
		// Talent 12 is opened at level 2 with a value of 2 before the scene loads, so its labels
		// and the critical chance carry real numbers.
		Play.Fresh();
		ObscuredPrefs.SetBool("talant_open_12", true);
		ObscuredPrefs.SetInt("talant_level_12", 2);
		ObscuredPrefs.SetFloat("Talant_12_number", 2);
		Play.ToGame();
		Game_Statistic gs = Game_Statistic.GS;
		// Ten gold and a 1.1 s wait let the first unit be bought, so its level reads 1 and its
		// damage 2 in every language.
		Play.SetGold(10);
		Engine.Run(1.1f);
		gs.AllUnits[0].BuyUnit();
		LanguageSelect language = Engine.FindAll<LanguageSelect>().Single();

		// One switch must redraw every kind of label (settings, statistics, skill, talent, unit,
		// hero, achievement and store), so a label left out of the language update fails here.
		language.Rus_Language();
		Assert.Equal("Музыка: вкл", Music.Mus.Text_Music_Switch.text);
		Assert.Equal("Звук: вкл", Music.Mus.Text_Sound_Switch.text);
		Assert.Equal("Взрывы: вкл", gs.Text_Setting_Explosion.text);
		Assert.Equal("Дронов куплено в этом мире: 1", gs.Stat_BuyUnits.text);
		Assert.Equal("Удар: 10x урона нажатия", gs.SU_1.TextInfo.text);
		Assert.Equal("+2% шанса крита", gs.AllTalant[11].Text_WhatIsIt_Talant.text);
		Assert.Equal("+6% урона всем", gs.AllTalant[11].Text_ToAllDamageBonus.text);
		Assert.Equal("Ур. 1", gs.AllUnits[0].Text_Unit_Level.text);
		Assert.Equal("Урон: 2", gs.AllUnits[0].Text_Damage.text);
		Assert.Equal("Ур. 0", Hero.hero.Text_Hero_Level.text);
		Assert.Equal("Нажать 100 раз", Achievements.Selected_Ach.Text_Quest.text);
		Assert.Equal("Получить 200 золота сразу", gs.Text_MoneyDonate.text);

		language.Ger_Language();
		Assert.Equal("Schiffe zerstört: 0", gs.Stat_ShipKills.text);
		// Switching back to English redraws the same labels; the critical chance reads 3% while
		// the talent adds 2, so the figure is not the talent value alone.
		language.Eng_Language();
		Assert.Equal("Lvl 1", gs.AllUnits[0].Text_Unit_Level.text);
		Assert.Equal("Critical chance: 3%", gs.Stat_ChanceCrit.text);
	}

	[Fact]
	public void MusicAndSoundSwitchAndTheMusicShuffles()
	{
		Play.Game();
		Music music = Music.Mus;
		AudioSource source = music.GetComponent<AudioSource>();
		Assert.True(source.isPlaying);
		AudioClip first = source.clip;
		// Over 60.5 s, run in 0.1 s ticks, the source must move on to a different clip while still
		// playing.
		Engine.Run(60.5f, 0.1f);
		Assert.True(source.isPlaying);
		Assert.NotSame(first, source.clip);

		// Turning music off stops the source, saves false under the Music key, and must keep it
		// stopped while time runs.
		music.Music_Switch();
		Assert.False(source.isPlaying);
		Assert.Equal("Music: off", music.Text_Music_Switch.text);
		Assert.False(ObscuredPrefs.GetBool("Music", true));
		Engine.Run(0.5f);
		Assert.False(source.isPlaying);
		// Playback resumes only after a frame, so the check waits one Engine.Frame.
		music.Music_Switch();
		Engine.Frame();
		Assert.True(source.isPlaying);

		// Sound has no source checked here; only its label and saved flag change, both ways.
		music.Sound_Switch();
		Assert.Equal("Sound: off", music.Text_Sound_Switch.text);
		Assert.False(ObscuredPrefs.GetBool("Sound", true));
		music.Sound_Switch();
		Assert.Equal("Sound: on", music.Text_Sound_Switch.text);
	}

	[Fact]
	public void SettingsTurnExplosionsLasersAndDamageTextOff()
	{
		Game_Statistic gs = Play.Game();
		// Each toggle flips one setting, updates its label and saves false under its own key; the
		// damage-text key is spelled Setting_ rather than Settings_.
		gs.Explosion_OnOff();
		gs.Laser_OnOff();
		gs.TextDamage_OnOff();
		Assert.Equal(new[] { "Explosions: off", "Lasers: off", "Damage text: off" },
			new[] { gs.Text_Setting_Explosion.text, gs.Text_Setting_Laser.text, gs.Text_Setting_ShowDamage.text });
		Assert.False(ObscuredPrefs.GetBool("Settings_Explosion", true));
		Assert.False(ObscuredPrefs.GetBool("Settings_Laser", true));
		Assert.False(ObscuredPrefs.GetBool("Setting_DamageText", true));
		// With damage text off a tap leaves the first shot's text empty, and with explosions off a
		// kill leaves no active AutoDestroy effect.
		Play.Tap();
		Assert.Equal("", gs.GunShots[0].Text_Anim.text);
		Play.Kill();
		Assert.DoesNotContain(Engine.FindAll<AutoDestroy>(), a => a.gameObject.activeSelf);

		gs.Explosion_OnOff();
		Assert.Equal("Explosions: on", gs.Text_Setting_Explosion.text);
	}

	[Fact]
	public void StorePagesGiveTheirBonusOnceAndCommunityPagesOpen()
	{
		Game_Statistic gs = Play.Game();
		Link link = Engine.FindAll<Link>().Single();
		// The first visit to a store page grants 25 Foxit, hides that page's bonus label and shows
		// the next one.
		link.OpenURL_SpeedClicker();
		Assert.Equal("market://details?id=com.example.Click", Application.lastURL);
		Assert.Equal("25", gs.Text_Foxit_BuyPanel.text);
		Assert.False(link.Text_Bonus_Speed.gameObject.activeSelf);
		Assert.True(link.Text_Bonus_1.gameObject.activeSelf);
		// A second visit to the same page adds nothing; the other page adds another 25, giving the
		// saved total of 50 and hiding its label.
		link.OpenURL_SpeedClicker();
		Assert.Equal(25, (int)Game_Statistic.Foxit);
		link.OpenURL_FantasyClicker();
		Assert.Equal(50, ObscuredPrefs.GetInt("Foxit", 0));
		Assert.False(link.Text_Bonus_1.gameObject.activeSelf);
		Assert.Equal(new Vector3(-80, 100, 0), link.FantasyClicker_Button.transform.localPosition);

		link.VK_Group();
		Assert.Equal("https://community.example/group", Application.lastURL);
		link.VK_Author();
		Assert.Equal("https://community.example/author", Application.lastURL);
	}

	[Fact]
	public void SupportMailCarriesTheDeviceAndThePlayerId()
	{
		Play.Game();
		// The mail link is URL-encoded with %20 for spaces and %0D%0A or %0A for line breaks,
		// never '+', and ends with the player id line.
		Engine.FindAll<UIMailButton>().Single().SendEmail();
		string url = Application.lastURL;
		Assert.StartsWith("mailto:support@mail.example?subject=", url);
		Assert.Contains("&body=Text%3A%20%0D%0A", url);
		Assert.Contains("processorCount%20" + SystemInfo.processorCount, url);
		Assert.EndsWith("id%20" + Player_ID.ID_Player + "%20%0A", url);
		Assert.DoesNotContain("+", url);
	}

	[Fact]
	public void TabsSwitchAndNowAndThenShowAnInterstitial()
	{
		Game_Statistic gs = Play.Game();
		Tab[] tabs = Engine.FindAll<Tab>().ToArray();
		// The first tab is open at start; pressing index 2 opens it, closes the rest, sets
		// numberCurrentTab to 3 (one-based) and tints it almostYellow while the others turn white.
		Engine.Run(0.3f);
		Assert.True(tabs[0].InsideTab.activeSelf);
		Assert.False(tabs[2].InsideTab.activeSelf);
		tabs[2].PressTab();
		Assert.Equal(3, Tab.numberCurrentTab);
		Assert.True(tabs[2].InsideTab.activeSelf);
		Assert.False(tabs[0].InsideTab.activeSelf);
		Assert.Equal(gs.almostYellow, tabs[2].TabImage.color);
		Assert.Equal(Color.white, tabs[0].TabImage.color);

		InterstitialAd ad = GoogleMobileAdsScript.GMAS.interstitial;
		// After 60 s, thirteen alternating presses still leave the interstitial loaded and the
		// fourteenth shows it; 2.1 s later a new one is loaded.
		Engine.Run(60f, 0.1f);
		for (int i = 0; i < 13; i++) tabs[i % 2].PressTab();
		Assert.True(ad.IsLoaded());
		tabs[2].PressTab();
		Assert.False(ad.IsLoaded());
		Engine.Run(2.1f);
		Assert.True(GoogleMobileAdsScript.GMAS.interstitial.IsLoaded());

		// Not once the ads are bought off.
		Game_Statistic.Bonus_1_Ads = true;
		// Even after 300 s and fifteen presses the ad stays loaded, so Bonus_1_Ads alone keeps it
		// from being shown.
		Engine.Run(300f, 0.5f);
		for (int i = 0; i < 15; i++) tabs[i % 2].PressTab();
		Assert.True(GoogleMobileAdsScript.GMAS.interstitial.IsLoaded());
	}

	[Fact]
	public void TheSelectedAchievementShowsItsStateAndText()
	{
		Play.Game();
		Achievements ach = Achievements.Selected_Ach;
		// The reward text carries a color tag before the amount 5.
		Assert.Equal("Tap 100 times", ach.Text_Quest.text);
		Assert.Equal("[00FF00FF]5", ach.Text_Reward.text);
		Assert.False(ach.Button_Get_Reward.activeSelf);
		Assert.Same(ach.transform, ach.SelectedAch.transform.parent);
		// The reward button shows only for an open achievement whose reward is not taken; once
		// GetReward is set, OnClick swaps it for the done label.
		ach.open = true;
		ach.OnClick();
		Assert.True(ach.Button_Get_Reward.activeSelf);
		ach.GetReward = true;
		ach.OnClick();
		Assert.False(ach.Button_Get_Reward.activeSelf);
		Assert.True(ach.Text_Done_Ach.activeSelf);
	}

	[Fact]
	public void TheReviewPromptComesAtLevelTwentyOneOnce()
	{
		Play.Fresh();
		// Starting at location 20, the review panel shows after eleven kills, becomes the
		// OpenPanel, and the Otziv flag is saved so it is not offered again.
		ObscuredPrefs.SetInt("CurrentLocation", 20);
		Play.ToGame();
		Game_Statistic gs = Game_Statistic.GS;
		for (int i = 0; i < 10; i++) Play.Kill();
		Play.Kill();
		Assert.True(gs.Panel_Otziv.activeSelf);
		Assert.Same(gs.Panel_Otziv, Game_Statistic.OpenPanel);
		Assert.True(ObscuredPrefs.GetBool("Otziv", false));
		// After 1.1 s the click blocker is gone; Otziv_now then opens the store page, closes the
		// panel and clears OpenPanel.
		Engine.Run(1.1f);
		Assert.False(gs.BlockRandomClickOtziv.activeSelf);
		Application.lastURL = null;
		gs.Otziv_now();
		Assert.StartsWith("market://details?id=", Application.lastURL);
		Assert.False(gs.Panel_Otziv.activeSelf);
		Assert.Null(Game_Statistic.OpenPanel);
	}

	[Fact]
	public void EscapeOpensTheExitPanelOrClosesTheOpenOne()
	{
		Game_Statistic gs = Play.Game();
		// Escape with no panel open opens the exit panel, a second Escape closes it, and a frame
		// later it must not reopen.
		Play.Escape();
		Assert.True(gs.ExitPanel.activeSelf);
		Play.Escape();
		Assert.False(gs.ExitPanel.activeSelf);
		Engine.Frame();
		Assert.False(gs.ExitPanel.activeSelf);

		// With the review panel open, Escape closes that panel first; only the next Escape reaches
		// the exit panel, and ExitGame requests quit.
		gs.ShowOtziv();
		Play.Escape();
		Assert.False(gs.Panel_Otziv.activeSelf);
		Play.Escape();
		Assert.True(gs.ExitPanel.activeSelf);
		gs.ExitGame();
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void TheStatisticsTabShowsTheTimeInGameAndInTotal()
	{
		Play.Fresh();
		// 90000 s stored plus 65 s played give 90065 s, that is one day, one hour, one minute and
		// five seconds, shown as 01:01:01:05; the world time shows only 01:05.
		ObscuredPrefs.SetDouble("Stat_Value_Total_Time_In_Game", 90000);
		Play.ToGame();
		Game_Statistic gs = Game_Statistic.GS;
		// The statistics tab has numberTab 4 and is opened before time runs, as its texts are
		// checked while it is shown.
		Engine.FindAll<Tab>().Single(t => t.numberTab == 4).PressTab();
		Engine.Run(65f, 0.1f);
		Assert.Equal("Time in this world: 01:05", gs.Stat_Time_in_Game.text);
		Assert.Equal("Time in total: 01:01:01:05", gs.Stat_Total_Time_In_Game.text);
	}

	[Fact]
	public void CoinsFlyOrVanishExplosionsAreRemovedAndHintsClose()
	{
		Game_Statistic gs = Play.Game();
		// The start hint removes itself within 0.2 s.
		Assert.Single(Engine.FindAll<StartClose>());
		Engine.Run(0.2f);
		Assert.Empty(Engine.FindAll<StartClose>());
		MoneyFly template = Engine.FindAll<MoneyFly>().Single();

		// A plain copy of the coin template moves within 1 s and is destroyed by 2.1 s.
		GameObject coin = Object.Instantiate(template.gameObject);
		coin.SetActive(true);
		Engine.Run(1f);
		Assert.NotEqual(Vector3.zero, coin.transform.position);
		Engine.Run(1.1f);
		Assert.DoesNotContain(coin.GetComponent<MoneyFly>(), Engine.FindAll<MoneyFly>());

		coin = Object.Instantiate(template.gameObject);
		coin.SetActive(true);
		MoneyFly fly = coin.GetComponent<MoneyFly>();
		// With stopRB set, Go makes the coin vanish within 0.5 s instead of flying.
		fly.stopRB = true;
		fly.Go();
		Engine.Run(0.5f);
		Assert.DoesNotContain(fly, Engine.FindAll<MoneyFly>());

		// Killing the enemy spawns one active coin in flight at (0, 150, 0) and one explosion; the
		// coin falls within 0.7 s, the explosion is gone 1 s later and the coin 0.4 s after that.
		Enemy.CurrentEnemy.Damage(Enemy.CurrentEnemy.CurrentHP);
		fly = Assert.Single(Engine.FindAll<MoneyFly>(), m => m.gameObject.activeSelf);
		Assert.Equal(new Vector3(0, 150, 0), fly.transform.position);
		Assert.True(fly.fly);
		Engine.Run(0.7f);
		Assert.True(fly.transform.position.y < 150);
		Assert.Single(Engine.FindAll<AutoDestroy>(), a => a.gameObject.activeSelf);
		Engine.Run(1f);
		Assert.DoesNotContain(Engine.FindAll<AutoDestroy>(), a => a.gameObject.activeSelf);
		Engine.Run(0.4f);
		Assert.DoesNotContain(fly, Engine.FindAll<MoneyFly>());
	}
}
