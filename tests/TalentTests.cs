/*
 * Checks the four drawn talent slots, buying a picked talent and upgrading an open one through its
 * panel, including the mineral costs and what is saved. Talent numbers run one ahead of their
 * index in AllTalant, so AllTalant[15] is talent 16.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>Drawing, buying and upgrading talents.</summary>
public class TalentTests
{
	[Fact]
	public void TheFirstDrawIsFreeAndLaterDrawsCostMinerals()
	{
		Game_Statistic gs = Play.Game();
		Talant[] drawn = gs.positionTalants.Select(p => p.talant).ToArray();
		// A fresh game draws four different talents, all still closed; 27 talents are closed, and
		// the one at index 1 is not among them.
		Assert.Equal(4, drawn.Distinct().Count());
		Assert.All(drawn, t => Assert.Contains(t, gs.CloseTalants));
		Assert.Equal(27, gs.CloseTalants.Count);
		Assert.DoesNotContain(gs.AllTalant[1], gs.CloseTalants);
		Assert.Equal("talant_" + drawn[2].number, gs.positionTalants[2].Texture_Talant.spriteName);
		// The slot saves the drawn talent's number minus one.
		Assert.Equal((int)drawn[0].number - 1, ObscuredPrefs.GetInt("position_number_1", -1));
		Assert.Equal(0, (int)Game_Statistic.Mineral);

		gs.ButtonRandomTalant();
		// With no minerals a redraw changes nothing; with 10 it costs 2, leaving 8, which is saved
		// at once.
		Assert.Same(drawn[0], gs.positionTalants[0].talant);
		Game_Statistic.Mineral = 10;
		gs.ButtonRandomTalant();
		Assert.Equal("8", gs.Text_Mineral_Talants.text);
		Assert.Equal(8, ObscuredPrefs.GetInt("Mineral", 0));
	}

	[Fact]
	public void APickedTalentIsBoughtOpensAndTakesEffect()
	{
		Play.Fresh();
		ObscuredPrefs.SetInt("Mineral", 20);
		Play.ToGame();
		Game_Statistic gs = Game_Statistic.GS;
		PositionTalantsSelect slot = gs.positionTalants[1];
		slot.talant = gs.AllTalant[15];
		// Clicking the slot shows the talent's name and text and the buy button.
		Assert.True(Engine.Click(slot.gameObject));
		Assert.Equal("Talent 16", slot.text_name_talant.text);
		Assert.Equal("Talent 16: +5% damage to all", slot.text_info_talant.text);
		Assert.True(gs.BuyTalantButton.activeSelf);

		ControlPanel panel = Engine.FindAll<ControlPanel>().First(p => p.name == "Panel_Talants");
		panel.OpenPanel();
		gs.BuyTalantButton.GetComponent<TalantBuy>().BuyTalant();
		Talant talant = gs.AllTalant[15];
		Assert.True(talant.gameObject.activeSelf);
		Assert.Contains(talant, gs.OpenTalants);
		Assert.DoesNotContain(talant, gs.CloseTalants);
		// Buying costs 5 of the 20 minerals, closes the panel, raises the next draw's price to 4
		// and cuts the kill goal from 10 to 9, while the damage bonus becomes 1.05.
		Assert.Equal("15", gs.Text_Mineral_Talants.text);
		Assert.Equal("Talents: 1", gs.Text_HaveTalants.text);
		Assert.False(panel.gameObject.activeSelf);
		Assert.Null(Game_Statistic.OpenPanel);
		Assert.Equal("4", gs.Text_Cost_RandomTalant.text);
		Assert.Equal("0 / 9", gs.Text_NeedKill.text);
		Assert.Equal("1 fewer kills for the cruiser", talant.Text_WhatIsIt_Talant.text);
		Assert.Equal(1.05, (double)Game_Statistic.Talant_Bonus_Damage, 5);
		Assert.Equal("Talent damage bonus: +5%", gs.Text_TalantBonusDamage.text);

		// 2.1 seconds let the autosave keep the talent, so after the restart it is open, the goal
		// is 9 and the buy button is hidden.
		Engine.Run(2.1f);
		Play.Restart();
		Play.ToGame();
		Assert.Contains(Game_Statistic.GS.AllTalant[15], Game_Statistic.GS.OpenTalants);
		Assert.Equal(9, (int)Game_Statistic.NeedMonsterKill);
		Assert.False(Game_Statistic.GS.BuyTalantButton.activeSelf);
	}

	[Fact]
	public void AnOpenTalentIsUpgradedThroughItsPanel()
	{
		Play.Fresh();
		ObscuredPrefs.SetBool("talant_open_5", true);
		ObscuredPrefs.SetInt("talant_level_5", 1);
		ObscuredPrefs.SetFloat("Talant_5_number", 1.1f);
		ObscuredPrefs.SetInt("Mineral", 2);
		Play.ToGame();
		Game_Statistic gs = Game_Statistic.GS;
		Talant talant = gs.AllTalant[4];
		Assert.Equal("+10% gold for ships", talant.Text_WhatIsIt_Talant.text);
		// Talent 5 starts at level 1 with a value of 1.1 and an upgrade price of 1.
		Assert.Equal("1", talant.Text_Cost.text);

		talant.OpenPanelUpgrade();
		Panel_Upgrade_Talant put = Panel_Upgrade_Talant.PUT;
		Assert.Same(gs.Panel_Upgrade_Talant, Game_Statistic.OpenPanel);
		Assert.Equal("Talent 5", put.Text_Name_Talant.text);
		Assert.Equal("Destroyed ships drop more gold.", put.Text_Info.text);
		Assert.Equal("Now: +10%", put.Text_Current_Level.text);
		Assert.Equal("Next: +20%", put.Text_Next_Level.text);

		talant.Upgrade_Talant();
		// One upgrade spends 1 of the 2 minerals and makes the level 2, the next price 2 and the
		// value 1.2.
		Assert.Equal("Level 2", talant.Text_Level.text);
		Assert.Equal("1", gs.Text_Mineral_Talants.text);
		Assert.Equal("2", talant.Text_Cost.text);
		Assert.Equal("Now: +20%", put.Text_Current_Level.text);
		Assert.Equal(1.2f, (float)Game_Statistic.Talant_5_number, 4);
		Play.Kill();
		Play.Kill();
		// The two kills are expected to pay 2.3 gold in all.
		Assert.Equal(1.1 + 1.2, (double)Game_Statistic.Gold, 4);

		talant.Upgrade_Talant();
		// With 1 mineral left against a price of 2, the upgrade does nothing.
		Assert.Equal("Level 2", talant.Text_Level.text);

		// Escape closes the upgrade panel.
		Play.Escape();
		Assert.False(gs.Panel_Upgrade_Talant.activeSelf);
	}
}
