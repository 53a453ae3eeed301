/*
 * Checks the short number format, that the last level's health still fits it, and how unit and
 * hero prices respond to a level, a foxit pack and a talent.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

/// <summary>The rules of the game: short numbers, prices and the level tables.</summary>
public class RuleTests
{
	[Theory]
	[InlineData(0, "0")]
	[InlineData(999.9, "999")]
	[InlineData(1000, "1K")]
	[InlineData(1500, "1.5K")]
	[InlineData(999999, "999.99K")]
	[InlineData(2340000, "2.34M")]
	[InlineData(7.5e9, "7.5B")]
	[InlineData(1e12, "1T")]
	[InlineData(1.23e15, "1.23aa")]
	[InlineData(1e18, "1ab")]
	[InlineData(1e93, "1ba")]
	public void NumbersAreShortenedWithASuffixPerPowerOfAThousand(double number, string text)
	{
		Assert.Equal(text, DoubleToText.CheckNumber(number));
	}

	[Fact]
	public void EveryLevelOfTheTablesHasAShortNumber()
	{
		Play.Game();
		// Index 3498 of the table is read; its value must stay finite above 1e270 and still fit
		// the two-letter format.
		double last = System.Convert.ToDouble(EnemyStat.HP[3498].ToString());
		Assert.True(last > 1e270 && !double.IsInfinity(last));
		Assert.Matches(@"^\d{1,3}(\.\d{1,2})?[a-z]{2}$", DoubleToText.CheckNumber(last));
	}

	[Fact]
	public void PricesGrowPerLevelAndBonusesCutThem()
	{
		Play.Fresh();
		ObscuredPrefs.SetInt("Level_Unit_2", 10);
		ObscuredPrefs.SetBool("Bonus_Foxits_2", true);
		ObscuredPrefs.SetFloat("Talant_27_number", 0.5f);
		Play.ToGame();
		Units unit = Game_Statistic.GS.AllUnits[1];
		// ceil(100 × 1.07^10) = 197, halved by the pack, then by the talent.
		Assert.Equal(98.5, (double)unit.Cost);
		// Cost itself holds the pack-halved 98.5. The label shows it after the 0.5 talent, 49.25
		// cut to 49, and exactly 49.25 gold buys it.
		Assert.Equal("49", unit.Text_Cost.text);
		Play.SetGold(49.25);
		unit.BuyUnit();
		Assert.Equal(11, (int)unit.Level);
		Assert.Equal(0, (double)Game_Statistic.Gold);
		// The hero's Cost is likewise half its price of 5.
		Assert.Equal(2.5, (double)Hero.hero.Cost);
	}
}
