/*
 * Buys units, hero levels and packs through the row buttons and the buy classes, then checks gold,
 * labels, saved values and the ticks that mark bought packs. Packs are paid only after
 * Unibill.Unibiller.PayForTests(true), so each pack test first sees a cancelled purchase. Every
 * Buy is followed by a short Engine.Run before its result is read. Many checks depend on the
 * once-a-second pass that shows affordable rows and recolours prices.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>Units and hero levels for gold, foxit and mineral packs.</summary>
public class ShopTests
{
	/// <summary>
	/// Presses, releases and clicks, the full sequence of a touch on a buy row.
	/// </summary>
	static void Tap(GameObject button)
	{
		Engine.Press(button, true);
		Engine.Press(button, false);
		Engine.Click(button);
	}

	[Fact]
	public void BuyingAUnitChargesItsPriceAndRaisesTheDps()
	{
		Game_Statistic gs = Play.Game();
		Units unit = gs.AllUnits[0];
		GameObject row = Play.Find<BuyUnitClick>(b => b.unit == unit).gameObject;
		// 9 gold is one short of the first unit's price of 10, so the tap buys nothing.
		Play.SetGold(9);
		Tap(row);
		Assert.Equal(0, (int)unit.Level);
		Assert.Equal(9, (double)Game_Statistic.Gold);

		// The row shows, and can be bought, once the check a second later finds the gold.
		Play.SetGold(25);
		Tap(row);
		Assert.Equal(0, (int)unit.Level);
		Engine.Run(1f);
		Tap(row);
		// 25 − 10 leaves 15. Level 1 makes the next price 11 and the damage and DPS 2, and the
		// level is saved under Level_Unit_1, the index plus one.
		Assert.Equal("15", gs.Text_Gold.text);
		Assert.Equal("Lvl 1", unit.Text_Unit_Level.text);
		Assert.Equal("11", unit.Text_Cost.text);
		Assert.Equal("Damage: 2", unit.Text_Damage.text);
		Assert.Equal("DPS: 2", gs.TextDPS.text);
		Assert.Equal("Drones bought in total: 1", gs.Stat_TotalBuyUnits.text);
		Assert.Equal(1, ObscuredPrefs.GetInt("Level_Unit_1", 0));
		Engine.Run(1f);
		// A further second of running must not buy again on its own.
		Assert.Equal(1, (int)unit.Level);

		// A talent's damage bonus reaches the DPS at once.
		Play.SetGold(1000);
		gs.AllUnits[2].BuyUnit();
		Game_Statistic.Mineral = 5;
		// As in the talent tests, the slot is clicked and the talents panel opened before
		// BuyTalant, here with 5 minerals.
		Engine.Click(gs.positionTalants[0].gameObject);
		Engine.FindAll<ControlPanel>().First(p => p.name == "Panel_Talants").OpenPanel();
		Engine.FindAll<TalantBuy>().Single().BuyTalant();
		Assert.Equal("DPS: 212", gs.TextDPS.text);
	}

	[Fact]
	public void HoldingTheButtonRepeatsAndDraggingCancels()
	{
		Game_Statistic gs = Play.Game();
		GameObject row = Play.Find<BuyUnitClick>(b => b.ishero).gameObject;
		Play.SetGold(100);
		Engine.Press(row, true);
		// No level is bought in the first 0.4 seconds of holding; by 0.7 seconds the repeats have
		// bought at least five.
		Engine.Run(0.4f);
		Assert.Equal(0, (int)Hero.Level);
		Engine.Run(0.3f);
		Engine.Press(row, false);
		Engine.Click(row);
		int bought = Hero.Level;
		Assert.InRange(bought, 5, 20);
		// After the release nothing more is bought.
		Engine.Run(0.5f);
		Assert.Equal(bought, (int)Hero.Level);

		Engine.Press(row, true);
		// Dragging during the press cancels it: a second of holding and the click that follows buy
		// nothing.
		Engine.Drag(row);
		Engine.Run(1f);
		Engine.Click(row);
		Assert.Equal(bought, (int)Hero.Level);
	}

	[Fact]
	public void HeroLevelsRaiseTheClickDamage()
	{
		Game_Statistic gs = Play.Game();
		Play.SetGold(4);
		Hero.hero.BuyHeroLevel();
		Assert.Equal(0, (int)Hero.Level);
		Play.SetGold(5);
		Hero.hero.BuyHeroLevel();
		Assert.Equal("Lvl 1", Hero.hero.Text_Hero_Level.text);
		Assert.Equal("6", Hero.hero.Text_Cost.text);
		// With one hero level a tap deals 2: 30 − 2 = 28.
		Play.Tap();
		Assert.Equal("28", Enemy.CurrentEnemy.Text_EnemyHp.text);

		// A share of the units' DPS is added to the click.
		Game_Statistic.PercentClickDamage = 0.5;
		gs.AllUnits[0].Level = 5;
		gs.AllUnits[0].CheckUpgradeDamage();
		gs.CheckDPS();
		// The 2 from the hero plus half the units' DPS, which five levels of the first unit make
		// 10.
		Assert.Equal(2 + 5, (double)Game_Statistic.TotalDamageClick);
	}

	[Fact]
	public void AUnitShowsItselfOnceAffordableAndPricesAreColoured()
	{
		Game_Statistic gs = Play.Game();
		Units unit = gs.AllUnits[0];
		// The first unit starts hidden. With its panel open and 50 gold, the check after 1.1
		// seconds shows it, saves hide_1 as false and leaves the second unit hidden.
		Assert.False(unit.gameObject.activeSelf);
		Engine.FindAll<ControlPanel>().First(p => p.gameObject == Upgrade_Unit_Panel.UP.Panel).OpenPanel();
		Play.SetGold(50);
		Engine.Run(1.1f);
		Assert.True(unit.gameObject.activeSelf);
		Assert.False(gs.AllUnits[1].gameObject.activeSelf);
		Assert.False(ObscuredPrefs.GetBool("hide_1", true));
		Assert.Equal(Color.white, unit.Text_Cost.color);
		// Prices the gold covers are white; the second unit's 100 is over 50, so its price is
		// almostRed.
		Assert.Equal(gs.almostRed, gs.AllUnits[1].Text_Cost.color);
		Assert.Equal(Color.white, Hero.hero.Text_Cost.color);
	}

	[Fact]
	public void BoughtUnitsFireEverySecondAlsoWithTheLaserOff()
	{
		Game_Statistic gs = Play.Game();
		Play.SetGold(10);
		// The run lets the check reveal the first unit before it is bought with the 10 gold.
		Engine.Run(1.1f);
		gs.AllUnits[0].BuyUnit();
		Enemy enemy = Enemy.CurrentEnemy;
		Engine.Run(3f);
		// A unit of damage 2 firing each second takes about 6 in three seconds; the range allows
		// for where the shots fall within the run.
		Assert.InRange((double)enemy.CurrentHP, 24, 26);
		Assert.Equal(enemy.CurrentHP.ToString(), enemy.Text_EnemyHp.text);

		gs.Laser_OnOff();
		double hp = enemy.CurrentHP;
		Engine.Run(1f);
		// With the laser switched off, the unit still deals its 2 in the next second.
		Assert.Equal(hp - 2, (double)enemy.CurrentHP);
	}

	[Fact]
	public void AFoxitPackIsCancelledUnpaidAndCreditedDoubledTheFirstTimeWhenPaid()
	{
		Game_Statistic gs = Play.Game();
		Foxit_BuyID pack = Play.Find<Foxit_BuyID>(b => b.buy_crystal_count == 500);
		pack.SelectBuy();
		Assert.StartsWith("500 foxits and bonus", gs.Text_Info_Bonus_Foxits.text);
		Assert.True(pack.thisButtonBuy.activeSelf);
		// Selecting a pack names its bonus and shows only its own buy button.
		Assert.False(pack.otherButtonBuy[0].activeSelf);

		pack.Buy();
		Engine.Run(0.2f);
		// Without payment the purchase is cancelled: no foxits are credited, Block is released and
		// no tick is shown.
		Assert.Equal("Purchase cancelled", gs.Text_Info_Bonus_Foxits.text);
		Assert.Equal(0, (int)Game_Statistic.Foxit);
		Assert.False((bool)Foxit_BuyID.Block);
		Assert.False(gs.Galka_Fox_2.activeSelf);

		Unibill.Unibiller.PayForTests(true);
		pack.Buy();
		Engine.Run(0.2f);
		Assert.Equal("Purchase complete", gs.Text_Info_Bonus_Foxits.text);
		// The first paid pack credits double, 1,000 for 500, and sets Bonus_Cost_Upgrade to 2.
		Assert.Equal("1,000", gs.Text_Foxit_BuyPanel.text);
		Assert.Equal(2, (int)Game_Statistic.Bonus_Cost_Upgrade);
		// Drones and the ship cost half from the pack on, charged at once and shown within a second.
		Play.SetGold(7.5);
		Hero.hero.BuyHeroLevel();
		gs.AllUnits[0].BuyUnit();
		// 7.5 gold covers the halved hero level, 2.5, and the halved first unit, 5, leaving 0.
		Assert.Equal(0, (double)Game_Statistic.Gold);
		Engine.Run(1.1f);
		Assert.Equal("50", gs.AllUnits[1].Text_Cost.text);
		Assert.True(gs.Galka_Fox_2.activeSelf);
		Assert.False(gs.Galka_Fox_1.activeSelf || gs.Galka_Min_1.activeSelf);
		Assert.False(Foxit_Buy.FB.Text_FirstBuy.gameObject.activeSelf);
		pack.SelectBuy();
		Assert.Equal("500 foxits", gs.Text_Info_Bonus_Foxits.text);

		pack.Buy();
		Engine.Run(0.2f);
		// A second purchase of the same pack is not doubled: 1,000 + 500 = 1,500, which is also
		// saved.
		Assert.Equal(1500, (int)Game_Statistic.Foxit);
		Assert.Equal(1500, ObscuredPrefs.GetInt("Foxit", 0));
	}

	[Fact]
	public void TheTopFoxitPackGrantsEveryTier()
	{
		Game_Statistic gs = Play.Game();
		Unibill.Unibiller.PayForTests(true);
		Play.Find<Foxit_BuyID>(b => b.buy_crystal_count == 14000).Buy();
		Engine.Run(0.2f);
		// Doubled as a first purchase, 14,000 becomes 28,000, and the top pack sets every bonus
		// flag, including the ads one and the sixth foxit tier.
		Assert.Equal(28000, (int)Game_Statistic.Foxit);
		Assert.True(Game_Statistic.Bonus_1_Ads && Game_Statistic.Bonus_Foxits_6);
		Assert.Equal(2, (int)Game_Statistic.Bonus_Drones_Damage_Donate);
		Assert.Equal("25", gs.Text_Cost_SpecialSkill_1.GetComponent<UILabel>().text);
	}

	[Fact]
	public void AMineralPackGrowsWithCollectedMineralsAndCreditsItsSize()
	{
		Play.Fresh();
		ObscuredPrefs.SetInt("Stat_Value_Collected_Mineral", 600);
		Play.ToGame();
		Game_Statistic gs = Game_Statistic.GS;
		// With 600 minerals collected, the packs offer 55 and 1.1K.
		Assert.Equal("+55", gs.Text_Buy_Mineral_1.text);
		Assert.Equal("+1.1K", gs.Text_Buy_Mineral_4.text);

		Mineral_BuyID pack = Play.Find<Mineral_BuyID>(b => b.buy_mineral_count == 4);
		pack.SelectBuy();
		Assert.Equal("Mineral pack 4 and bonus: double tap damage", gs.Text_Info_Bonus_Mineral.text);
		pack.Buy();
		Engine.Run(0.2f);
		Assert.Equal("Purchase cancelled", gs.Text_Info_Bonus_Mineral.text);
		Assert.Equal(0, (int)Game_Statistic.Mineral);
		Assert.False(Foxit_Buy.FB.Button_Buy_Null.activeSelf || gs.Galka_Min_4.activeSelf);

		Unibill.Unibiller.PayForTests(true);
		pack.Buy();
		Engine.Run(0.2f);
		Assert.Equal("2,200", gs.Text_Mineral_BuyPanel.text);
		// The collected count rises by the 2,200 credited, 600 + 2,200 = 2,800, and pack 1 grows
		// to 74; the pack's bonus doubles the tap damage to 2.
		Assert.Equal("Minerals collected: 2,800", gs.Text_Collected_Mineral.text);
		Assert.Equal("+74", gs.Text_Buy_Mineral_1.text);
		Assert.Equal(2, (double)Game_Statistic.TotalDamageClick);
		// The purchase shows Button_Buy_Null and tick 4 only, and hides the pack's own buy button.
		Assert.True(Foxit_Buy.FB.Button_Buy_Null.activeSelf && gs.Galka_Min_4.activeSelf);
		Assert.False(gs.Galka_Min_3.activeSelf);
		Assert.False(pack.thisButtonBuy.activeSelf);

		Play.Find<Mineral_BuyID>(b => b.buy_mineral_count == 1).Buy();
		Engine.Run(0.2f);
		// Pack 1 then credits its 74 and also turns the ads off.
		Assert.Equal(2200 + 74, (int)Game_Statistic.Mineral);
		Assert.True(Game_Statistic.Bonus_1_Ads);
	}
}
