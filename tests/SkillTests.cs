/*
 * Starts games at a chosen completed level with the cooldown talents cut down, then clicks skills
 * and specials and checks their effects, timers, costs and what is saved. Engine.Click returns
 * whether the click was taken, which the tests use to tell a ready skill from one cooling down.
 * Progress is carried over with Save, Play.Restart and Play.ToGame.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>Timed skills, skill upgrades and the foxit specials.</summary>
public class SkillTests
{
	/// <summary>A start at the given level, with the skill cooldowns cut to a hundredth.</summary>
	static Game_Statistic At(int level)
	{
		Play.Fresh();
		ObscuredPrefs.SetInt("LocationComplete", level);
		for (int talant = 19; talant <= 24; talant++) ObscuredPrefs.SetFloat("Talant_" + talant + "_number", 0.01f);
		Play.ToGame();
		return Game_Statistic.GS;
	}

	[Fact]
	public void ASkillActsThenCoolsDownWithItsTimeShownAndSavedThenIsReady()
	{
		Game_Statistic gs = At(15);
		SkillUse strike = gs.SU_1;
		Assert.Equal("Strike: 10x tap damage", strike.TextInfo.text);
		Assert.True(Engine.Click(strike.gameObject));
		// The strike hits for 10 × 1: 30 − 10 = 20. A second click at once is refused.
		Assert.Equal("20", Enemy.CurrentEnemy.Text_EnemyHp.text);
		Assert.False(Engine.Click(strike.gameObject));
		Engine.Run(1f);
		// One second in, the active time shows 2; by 3.5 seconds the label shows the cooldown as
		// 0:02 and the icon is gray.
		Assert.Equal("2", strike.TextTime.text);
		Engine.Run(2.5f);
		Assert.Equal("0:02", strike.TextTime.text);
		Assert.Equal(Color.gray, strike.Icon.color);

		gs.Save();
		Play.Restart();
		Play.ToGame();
		strike = Game_Statistic.GS.SU_1;
		// After the restart the skill is still cooling, so its collider is off; three more seconds
		// make it ready, with an empty time label and a white icon.
		Assert.False(strike.GetComponent<Collider>().enabled);
		Engine.Run(3f);
		Assert.Equal("", strike.TextTime.text);
		Assert.Equal(Color.white, strike.Icon.color);
		Assert.True(Engine.Click(strike.gameObject));
	}

	[Fact]
	public void EachSkillHasItsEffectWhileActive()
	{
		Game_Statistic gs = At(90);
		Assert.True(Engine.Click(gs.SU_3.gameObject));
		Play.Kill();
		// Skill 3 doubles the gold of a kill: 2 where 1 is usual.
		Assert.Equal(2, (double)Game_Statistic.Gold);

		Assert.True(Engine.Click(gs.SU_5.gameObject));
		// Skill 5 leaves the enemy with 27 health instead of 30, and the next enemy too.
		Assert.Equal(27, (double)Enemy.CurrentEnemy.CurrentHP, 5);
		Play.Kill();
		Assert.Equal(27, (double)Enemy.CurrentEnemy.CurrentHP, 5);

		Assert.True(Engine.Click(gs.SU_4.gameObject));
		Assert.Equal(10, (int)Game_Statistic.Skill_4_effect);
		// Thirty-one seconds end every effect: skill 3 goes back to 1, and skills 4 and 5 go to 0.
		Engine.Run(31f, 0.1f);
		Assert.Equal(1, (int)Game_Statistic.Skill_3_effect);
		Assert.Equal(0, (int)Game_Statistic.Skill_4_effect);
		Assert.Equal(0, (int)Game_Statistic.Skill_5_effect);
	}

	[Fact]
	public void ASkillUpgradeRaisesItsStrengthAndIsKept()
	{
		Game_Statistic gs = At(15);
		GameObject upgrade = Play.Find<SkillUpgrade>(u => u.numberSkill == 1).gameObject;
		Assert.True(Engine.Click(upgrade));
		// The first upgrade raises the strike from 10 to 15 times the tap, so it leaves 30 − 15 =
		// 15.
		Assert.Equal("Strike: 15x tap damage", gs.SU_1.TextInfo.text);
		Engine.Click(gs.SU_1.gameObject);
		Assert.Equal("15", Enemy.CurrentEnemy.Text_EnemyHp.text);

		Play.Find<SkillUpgrade>(u => u.numberSkill == 3).BuyUpgradeSkill_3();
		Assert.Equal("Plunder: x3 gold for kills", gs.SU_3.TextInfo.text);
		gs.Save();
		Play.Restart();
		Play.ToGame();
		// Levels survive a restart: 1 for skills 1 and 3, 0 for skill 2.
		Assert.Equal(1, (int)Game_Statistic.GS.SU_1.levelSkill);
		Assert.Equal(0, (int)Game_Statistic.GS.SU_2.levelSkill);
		Assert.Equal(1, (int)Game_Statistic.GS.SU_3.levelSkill);
	}

	[Fact]
	public void FoxitSpecialsCostFoxitsAndAct()
	{
		Play.Fresh();
		ObscuredPrefs.SetInt("Foxit", 300);
		ObscuredPrefs.SetInt("LocationComplete", 15);
		Play.ToGame();
		Game_Statistic gs = Game_Statistic.GS;
		GameObject Special(int n) => Play.Find<SpecialSkills_Use>(s => s.numberSkill == n).gameObject;

		GameObject enemy = Enemy.CurrentEnemy.gameObject;
		double hp = Enemy.CurrentEnemy.CurrentHP;
		Engine.Press(enemy, true);
		Engine.Run(2f);
		Engine.Press(enemy, false);
		Engine.Run(0.5f);
		// Without special 1, holding the enemy for two seconds deals no damage.
		Assert.Equal(hp, (double)Enemy.CurrentEnemy.CurrentHP);

		Engine.Click(Special(1));
		Engine.Frame();
		// Special 1 costs 50 foxits, and after one frame its timer reads 2:59 on a yellow sprite.
		Assert.Equal(250, (int)Game_Statistic.Foxit);
		Assert.Equal("2:59", gs.Text_timer_Clamp_Attack.text);
		Assert.Equal(Color.yellow, gs.Text_timer_Clamp_Attack.transform.parent.GetComponent<UISprite>().color);
		Engine.Press(enemy, true);
		Engine.Run(2f);
		// While it runs, a two-second hold deals ten click damages and counts no taps; releasing
		// stops it.
		Assert.Equal(hp - 10 * Game_Statistic.TotalDamageClick, (double)Enemy.CurrentEnemy.CurrentHP);
		Assert.Equal(0, (int)Game_Statistic.Stat_Value_Click);
		Engine.Press(enemy, false);
		hp = Enemy.CurrentEnemy.CurrentHP;
		Engine.Run(0.5f);
		Assert.Equal(hp, (double)Enemy.CurrentEnemy.CurrentHP);

		Engine.Click(Special(1));
		// A second click while it runs takes no foxits.
		Assert.Equal(250, (int)Game_Statistic.Foxit);

		Engine.Click(Special(2));
		// Special 2 gives 200 gold for 100 foxits. A second click during its cooldown costs
		// nothing, and after 3.1 seconds its button is white again.
		Assert.Equal("200", gs.Text_Gold.text);
		Assert.Equal(150, (int)Game_Statistic.Foxit);
		Engine.Click(Special(2));
		Assert.Equal(150, (int)Game_Statistic.Foxit);
		Engine.Run(3.1f);
		Assert.Equal(Color.white, gs.Button_Use_Special_Click_2.color);

		Engine.Click(Special(4));
		// Special 4 counts a destroyed ship for 50 foxits.
		Assert.Equal("Ships destroyed: 1", gs.Stat_ShipKills.text);
		Assert.Equal(100, (int)Game_Statistic.Foxit);

		Engine.Click(Special(3));
		// With no skill cooling down, special 3 takes nothing. After the strike has been used its
		// price shows 15, paying it leaves 85, and a tenth of a second later the strike's collider
		// is on again.
		Assert.Equal(100, (int)Game_Statistic.Foxit);
		Engine.Run(1f);
		Engine.Click(gs.SU_1.gameObject);
		Engine.Run(4f);
		Assert.Equal("15", gs.Text_Cost_SpecialSkill_3.text);
		Engine.Click(Special(3));
		Assert.Equal(85, (int)Game_Statistic.Foxit);
		Engine.Run(0.1f);
		Assert.True(gs.SU_1.GetComponent<Collider>().enabled);
	}
}
