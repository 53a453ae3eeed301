using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The player's ship: each level bought with gold raises the click damage.
/// </summary>
public class Hero : MonoBehaviour
{
	public static Hero hero;
	public static ObscuredInt Level;
	public ObscuredDouble Cost;
	public ObscuredDouble CostBase;
	public ObscuredFloat valueUpgrade_Percent;
	public ObscuredDouble DamageBase;
	public UILabel Text_Hero_Level;
	public UILabel Text_Cost;

	void Awake()
	{
		hero = this;
		Level = ObscuredPrefs.GetInt("Level_Hero", 0);
		CheckCost();
		Text_Hero_Level.text = Localization.Get("lvl") + string.Format("{0:#,###0}", Level);
	}

	/// <summary>
	/// The next level's price, halved by the 500-foxit pack.
	/// </summary>
	public void CheckCost()
	{
		Cost = Math.Ceiling(CostBase * Math.Pow(valueUpgrade_Percent, Level)) / Game_Statistic.Bonus_Cost_Upgrade;
		Text_Cost.text = DoubleToText.CheckNumber(Cost);
	}

	public void BuyHeroLevel()
	{
		CheckCost();
		if (Game_Statistic.Gold < Cost)
		{
			return;
		}
		Game_Statistic.Gold = Game_Statistic.Gold - Cost;
		Game_Statistic.CopyGold = Game_Statistic.Gold;
		Game_Statistic.GS.Text_Gold.text = DoubleToText.CheckNumber(Game_Statistic.Gold);

		Level += 1;
		ObscuredPrefs.SetInt("Level_Hero", Level);
		Text_Hero_Level.text = Localization.Get("lvl") + string.Format("{0:#,###0}", Level);
		CheckCost();
		CheckClickDamage();
	}

	/// <summary>
	/// The click damage grows with the level; ValuePercentClick, a share of the units' DPS, is added
	/// before the talent and pack multipliers.
	/// </summary>
	public void CheckClickDamage()
	{
		Game_Statistic.DamageClick = DamageBase * (Level + 1);
		Game_Statistic.TotalDamageClick = (Game_Statistic.DamageClick * Game_Statistic.UpgradeClickDamage + Game_Statistic.ValuePercentClick) * Game_Statistic.Talant_6_number * Game_Statistic.Bonus_Click_Damage_Donate;
	}

	/// <summary>
	/// Once a second from Game_Statistic: the price is worked out again (a pack may have halved it)
	/// and coloured by whether the gold covers it.
	/// </summary>
	public void CheckColor()
	{
		CheckCost();
		if (Game_Statistic.Gold >= Cost)
			Text_Cost.color = Color.white;
		else
			Text_Cost.color = Game_Statistic.GS.almostRed;
	}
}
