/*
 * Drives a fresh game through the Play and Engine helpers and checks taps, kills, the boss fight
 * and level rewards through the labels and static fields of Game_Statistic and Enemy. The first
 * enemy has 30 health and takes 1 per tap. Many tests use ToBoss to reach the boss before checking
 * its shield, its timer or what beating it gives. Engine.Run lets time pass so that gun shots, the
 * boss timer and delayed checks take place.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>Tapping, kills and the boss.</summary>
public class BattleTests
{
	/// <summary>
	/// Ten kills meet the fresh game's kill goal, so the boss timer must be running afterwards; a
	/// test that needs a later boss calls this again after the location changes.
	/// </summary>
	static void ToBoss()
	{
		for (int i = 0; i < 10; i++) Play.Kill();
		Assert.True(Game_Statistic.timerBossActive);
	}

	[Fact]
	public void ATapFiresAGunShotThatDealsTheClickDamage()
	{
		Game_Statistic gs = Play.Game();
		Play.Tap();
		Assert.Equal("Taps: 1", gs.Stat_Clicks.text);
		// 30 health minus the 1-damage tap leaves 29; the shot's label shows the 1 and its
		// animation has played once.
		Assert.Equal("29", Enemy.CurrentEnemy.Text_EnemyHp.text);
		Assert.Equal("1", gs.GunShots[0].Text_Anim.text);
		Assert.Equal(1, gs.GunShots[0].Text_Anim.GetComponent<Animation>().timesPlayed);

		// Two quick taps use both guns; the third waits for a free one.
		Engine.Click(Enemy.CurrentEnemy.gameObject);
		Engine.Click(Enemy.CurrentEnemy.gameObject);
		Engine.Click(Enemy.CurrentEnemy.gameObject);
		// After half a second only two of the three clicks have landed: 29 − 2 = 27, with the
		// third shot still waiting for a gun.
		Engine.Run(0.5f);
		Assert.Equal("27", Enemy.CurrentEnemy.Text_EnemyHp.text);
	}

	[Fact]
	public void ACriticalTapMultipliesTheDamage()
	{
		Game_Statistic gs = Play.Game();
		// A chance of 100 makes every tap critical, so the hit of 10 takes the enemy from 30 to 20
		// and is drawn in criticalColor.
		Game_Statistic.ChanceCrit = 100;
		Play.Tap();
		Assert.Equal("20", Enemy.CurrentEnemy.Text_EnemyHp.text);
		Assert.Equal("10", gs.GunShots[0].Text_Anim.text);
		Assert.Equal(gs.criticalColor, gs.GunShots[0].Text_Anim.color);
	}

	[Fact]
	public void OnTheBossTapsDrainTheShieldFirstWithTheBossBonus()
	{
		Play.Game();
		ToBoss();
		// Lets the boss appear before its shield and health are read.
		Engine.Run(0.7f);
		Enemy boss = Enemy.CurrentEnemy;
		Assert.Equal(60, (double)boss.MaxShield);
		Game_Statistic.BonusDamageToBoss = 2;
		// With BonusDamageToBoss at 2, one tap takes 2 from the 60 shield, leaving 58, while the
		// health stays at 30.
		Play.Tap();
		Assert.Equal("58", boss.Text_EnemyShield.text);
		Assert.Equal(30, (double)boss.CurrentHP);

		// With skill 2 some crits hit twice as hard: every tap is one or the other.
		Game_Statistic.ChanceCrit = 100;
		Game_Statistic.GS.SU_2.UseSkill_2();
		// Raising both shield values keeps the ten taps from breaking the shield, so each
		// difference is a full hit.
		boss.CurrentShield = boss.MaxShield = 10000;
		var hits = Enumerable.Range(0, 10).Select(i =>
		{
			double before = boss.CurrentShield;
			Play.Tap();
			return before - boss.CurrentShield;
		}).Distinct().OrderBy(d => d);
		// A crit with the boss bonus takes 20 from the shield and skill 2's harder crit takes 40;
		// the ten differences, deduplicated and sorted, must be exactly these two.
		Assert.Equal(new[] { 20.0, 40.0 }, hits);

		// What is left over when the shield breaks goes into the health.
		boss.CurrentShield = 10;
		// 15 damage against a shield of 10 leaves 5 for the health: 30 − 5 = 25, and the health
		// label is shown.
		boss.Damage(15);
		Assert.Equal("25", boss.Text_EnemyHp.text);
		Assert.True(boss.Text_EnemyHp.gameObject.activeSelf);
	}

	[Fact]
	public void AKillGivesGoldCountsAndBringsTheNextEnemy()
	{
		Game_Statistic gs = Play.Game();
		Enemy first = Enemy.CurrentEnemy;
		// The first kill pays 1 gold and counts 1 of the 10 kills the boss needs; the next enemy
		// again has 30 health.
		Play.Kill();
		Assert.Equal("1", gs.Text_Gold.text);
		Assert.Equal("Ships destroyed: 1", gs.Stat_ShipKills.text);
		Assert.Equal("1 / 10", gs.Text_NeedKill.text);
		Assert.True(Enemy.CurrentEnemy.gameObject.activeSelf);
		Assert.Equal("30", Enemy.CurrentEnemy.Text_EnemyHp.text);
		// Exactly one AutoDestroy object stays active after the kill.
		Assert.Single(Engine.FindAll<AutoDestroy>(), a => a.gameObject.activeSelf);
	}

	[Fact]
	public void TreasureAndLuckEachGiveTenfoldGold()
	{
		Game_Statistic gs = Play.Game();
		Play.Kill();
		// At 100 this talent makes the next NewEnemy bring the treasure, whose kill gives 10 gold:
		// 1 + 10 = 11.
		Game_Statistic.Talant_30_number = 100;
		gs.NewEnemy();
		Assert.Same(gs.EnemyTreasure, Enemy.CurrentEnemy.gameObject);
		Play.Kill();
		Assert.Equal(11, (double)Game_Statistic.Gold);
		Assert.Equal("Satellites collected: 1", gs.Stat_SatellitesCollect.text);

		Game_Statistic.Talant_30_number = 0;
		// Luck at 100 makes an ordinary kill pay 10 as well: 11 + 10 = 21.
		Game_Statistic.Talant_13_number = 100;
		gs.NewEnemy();
		Play.Kill();
		Assert.Equal(21, (double)Game_Statistic.Gold);
	}

	[Fact]
	public void TheBossComesAfterTheKillGoalAndBeatingItMovesOn()
	{
		Game_Statistic gs = Play.Game();
		ToBoss();
		Engine.Run(1f);
		// One second into the boss fight the timer reads 28.3, and the retreat button and the
		// shield are shown.
		Assert.Equal("28.3", gs.Text_TimerBoss.text);
		Assert.True(gs.Button_FromBoss.activeSelf);
		Assert.True(gs.Shield.activeSelf);
		Play.Kill();
		Assert.False(Game_Statistic.timerBossActive);
		// Beating the first boss moves play to location 2, raises the boss grade to 2, shifts the
		// level labels to 1, 2, 3, resets the kill count and saves LocationComplete as 1.
		Assert.Equal(2, (int)Game_Statistic.CurrentLocation);
		Assert.Equal(2, (int)Game_Statistic.BossGrade);
		Assert.Equal(new[] { "1", "2", "3" }, new[] { gs.Text_PrevLevel.text, gs.Text_CurrentLevel.text, gs.Text_NextLevel.text });
		Assert.Equal("Cruisers destroyed: 1", gs.Stat_CruiserKills.text);
		Assert.Equal("0 / 10", gs.Text_NeedKill.text);
		Assert.Equal(1, ObscuredPrefs.GetInt("LocationComplete", 0));

		// The next boss has the second grade: shield four times the health.
		ToBoss();
		Assert.Equal(78 * 4, (double)Enemy.CurrentEnemy.MaxShield);
	}

	[Fact]
	public void WhenTheBossTimerRunsOutThePlayerGoesBack()
	{
		Game_Statistic gs = Play.Game();
		ToBoss();
		// Thirty-one seconds run past the boss timer; afterwards the player is back at location 1,
		// the enemy has no shield and the button to the boss is offered again.
		Engine.Run(31f, 0.1f);
		Assert.False(Game_Statistic.timerBossActive);
		Assert.Equal(1, (int)Game_Statistic.CurrentLocation);
		Assert.Equal(0, (double)Enemy.CurrentEnemy.CurrentShield);
		Assert.True(gs.Button_ToBoss.activeSelf);

		// Calling ToBoss directly starts the boss timer again.
		gs.ToBoss();
		Assert.True(Game_Statistic.timerBossActive);
	}

	[Fact]
	public void EveryTenthLevelFromNinetyGivesAMineralAndEveryFifteenthASkill()
	{
		Game_Statistic gs = Play.Game();
		Assert.False(gs.Skill_1_Button.activeSelf);
		ToBoss();
		// With 14 set, the boss kill completes level 15, the first that unlocks a skill: button 1
		// appears, but button 2 and minerals do not.
		Game_Statistic.LocationComplete = 14;
		Play.Kill();
		Assert.True(gs.Skill_1_Button.activeSelf);
		Assert.False(gs.Skill_2_Button.activeSelf);
		Assert.Equal(0, (int)Game_Statistic.Mineral);

		ToBoss();
		// 89 becomes 90 on the kill: a tenth level from ninety gives one mineral, and 90 = 6 × 15
		// unlocks skill 6, with the new-world button shown as well.
		Game_Statistic.LocationComplete = 89;
		Play.Kill();
		Assert.Equal(1, (int)Game_Statistic.Mineral);
		Assert.Equal("1", gs.Text_Mineral_Talants.text);
		Assert.Equal(1, gs.Mineral_Line.GetComponent<Animation>().timesPlayed);
		Assert.True(gs.Skill_6_Button.activeSelf);
		Assert.True(gs.Button_NewWorld.activeSelf);
	}
}
