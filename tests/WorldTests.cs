/*
 * Checks the meteor timer and prize, and the New World reset, by writing progress into
 * ObscuredPrefs before the scene loads and then running simulated time. At builds each meteor case
 * from a completed-level count; the New World case reloads the scene twice and compares the
 * mineral report across the loads.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>The meteor and the New World.</summary>
public class WorldTests
{
	/// <summary>
	/// Writes LocationComplete into a fresh save and loads the game, returning the new scene's
	/// Game_Statistic.
	/// </summary>
	static Game_Statistic At(int level)
	{
		Play.Fresh();
		ObscuredPrefs.SetInt("LocationComplete", level);
		Play.ToGame();
		return Game_Statistic.GS;
	}

	[Fact]
	public void AMeteorComesEveryHundredSecondsAfterFiveLevelsAndFiveHitsGiveAPrize()
	{
		// With five levels done the meteor is hidden at 99 s and shown by 100.1 s; five
		// HitMereorit calls destroy it and play the prize animation once.
		Game_Statistic gs = At(5);
		Engine.Run(99f, 0.1f);
		Assert.False(gs.Meteorit.gameObject.activeSelf);
		Engine.Run(1.1f, 0.1f);
		Assert.True(gs.Meteorit.gameObject.activeSelf);

		for (int hit = 0; hit < 5; hit++) gs.HitMereorit();
		Assert.False(gs.Meteorit.gameObject.activeSelf);
		Assert.Equal("Meteors destroyed: 1", gs.Stat_MeteorDestroyed.text);
		Assert.Equal(1, gs.PrizeFromMeteor.GetComponent<Animation>().timesPlayed);
		// The prize is either one Foxit or gold equal to the prize text, whichever the draw
		// picked.
		if (gs.Prize_IconFoxit.activeSelf)
			Assert.Equal(1, (int)Game_Statistic.Foxit);
		else
			Assert.Equal(gs.Text_PrizeFromMeteor.text, gs.Text_Gold.text);

		// One that is not hit is gone after ten seconds.
		Engine.Run(100f, 0.1f);
		// The next meteor comes 100 s later and, left unhit, hides after 10.1 s more.
		Assert.True(gs.Meteorit.gameObject.activeSelf);
		Engine.Run(10.1f, 0.1f);
		Assert.False(gs.Meteorit.gameObject.activeSelf);
	}

	[Fact]
	public void NoMeteorBeforeFiveLevels()
	{
		// Four levels are one short, so even past 100 s no meteor shows.
		Game_Statistic gs = At(4);
		Engine.Run(101f, 0.1f);
		Assert.False(gs.Meteorit.gameObject.activeSelf);
	}

	[Fact]
	public void ANewWorldResetsTheRunForMineralsAndReportsThemOnce()
	{
		Play.Fresh();
		// At location 121 with 120 done, the New World button shows a reward of 4 minerals.
		ObscuredPrefs.SetInt("LocationComplete", 120);
		ObscuredPrefs.SetInt("CurrentLocation", 121);
		ObscuredPrefs.SetInt("Level_Unit_1", 3);
		ObscuredPrefs.SetInt("Level_Hero", 4);
		ObscuredPrefs.SetFloat("Talant_10_number", 1.5f);
		Play.ToGame();
		Game_Statistic gs = Game_Statistic.GS;
		Assert.True(gs.Button_NewWorld.activeSelf);
		Assert.Equal("4", gs.Text_Reward_NewWorld.text);

		// NewWorld loads scene 0; after the reload the 4 minerals are reported once, the level is
		// back to 1 and unit and hero levels to 0.
		gs.NewWorld();
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
		Play.ToGame();
		Engine.Run(0.5f);
		gs = Game_Statistic.GS;
		Assert.Equal("4", gs.Text_Mineral_Talants.text);
		Assert.Equal("4", gs.Text_Mineral_Received.text);
		Assert.Equal(1, gs.Mineral_Line.GetComponent<Animation>().timesPlayed);
		Assert.Equal("1", gs.Text_CurrentLevel.text);
		Assert.Equal(0, (int)gs.AllUnits[0].Level);
		Assert.Equal(0, (int)Hero.Level);
		Assert.Equal("New worlds: 1", gs.Stat_Restart.text);

		// The next load does not report them again.
		gs.NewWorld();
		Engine.Frame();
		Play.ToGame();
		Engine.Run(0.5f);
		// A second reset from level 1 plays no report and leaves Mineral at 4, so it earns none.
		Assert.Equal(0, Game_Statistic.GS.Mineral_Line.GetComponent<Animation>().timesPlayed);
		Assert.Equal(4, (int)Game_Statistic.Mineral);
	}
}
