using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// A drone bought with gold. Each level adds its base damage; while it has a level it fires its
/// laser at the current enemy once a second. It stays hidden until the gold first covers its price.
/// </summary>
public class Units : MonoBehaviour
{
	public ObscuredInt Number;
	public ObscuredInt Level;
	public ObscuredDouble Cost;
	public ObscuredDouble CostBase;
	public ObscuredFloat valueUpgrade_Percent;
	public ObscuredDouble DamageBase;
	public ObscuredDouble UpgradeDps;
	public ObscuredDouble TotalDamage;
	public ObscuredDouble DPS;
	public ObscuredBool hide;
	public UILabel Text_Cost;
	public UILabel Text_Unit_Level;
	public UILabel Text_Damage;
	public LaserShot laser;
	private float timerShot = 1;

	void Awake()
	{
		Level = ObscuredPrefs.GetInt("Level_Unit_" + Number, 0);
		UpgradeDps = ObscuredPrefs.GetDouble("UpgradeDps_" + Number, 1);
		hide = ObscuredPrefs.GetBool("hide_" + Number, true);
		CheckCost();
		Text_Unit_Level.text = Localization.Get("lvl") + string.Format("{0:#,###0}", Level);
		CheckUpgradeDamage();
		if (hide)
		{
			NGUITools.SetActive(gameObject, false);
		}
	}

	void Update()
	{
		timerShot -= Time.deltaTime;
		if (timerShot <= 0)
		{
			timerShot = 1;
			if (Level > 0 && Enemy.CurrentEnemy != null)
			{
				Shot();
			}
		}
	}

	/// <summary>
	/// With the laser setting off the shot does not travel, so its damage lands at once.
	/// </summary>
	void Shot()
	{
		laser.Target = Enemy.CurrentEnemy.transform.position;
		laser.shot = true;
		if (Game_Statistic.Settings_Laser)
		{
			laser.GetComponent<TrailRenderer>().enabled = true;
		}
		else
		{
			laser.Return();
		}
	}

	/// <summary>
	/// The next level's price before Talant 27, halved by the 500-foxit pack.
	/// </summary>
	public void CheckCost()
	{
		Cost = Math.Ceiling(CostBase * Math.Pow(valueUpgrade_Percent, Level)) / Game_Statistic.Bonus_Cost_Upgrade;
		Text_Cost.text = DoubleToText.CheckNumber(Cost * Game_Statistic.Talant_27_number);
	}

	public void BuyUnit()
	{
		CheckCost();
		double price = Cost * Game_Statistic.Talant_27_number;
		if (Game_Statistic.Gold < price)
		{
			return;
		}
		Game_Statistic.Gold = Game_Statistic.Gold - price;
		Game_Statistic.CopyGold = Game_Statistic.Gold;
		Game_Statistic.GS.Text_Gold.text = DoubleToText.CheckNumber(Game_Statistic.Gold);

		Level += 1;
		ObscuredPrefs.SetInt("Level_Unit_" + Number, Level);
		Game_Statistic.Stat_Value_BuyUnits++;
		Game_Statistic.Stat_Value_TotalBuyUnits++;
		ObscuredPrefs.SetInt("Stat_Value_BuyUnits", Game_Statistic.Stat_Value_BuyUnits);
		ObscuredPrefs.SetInt("Stat_Value_TotalBuyUnits", Game_Statistic.Stat_Value_TotalBuyUnits);
		Game_Statistic.GS.Stat_BuyUnits.text = string.Format(Localization.Get("stat_BuyUnits"), string.Format("{0:#,###0}", Game_Statistic.Stat_Value_BuyUnits));
		Game_Statistic.GS.Stat_TotalBuyUnits.text = string.Format(Localization.Get("stat_BuyUnitsTotal"), string.Format("{0:#,###0}", Game_Statistic.Stat_Value_TotalBuyUnits));

		CheckCost();
		Text_Unit_Level.text = Localization.Get("lvl") + string.Format("{0:#,###0}", Level);
		CheckUpgradeDamage();
	}

	/// <summary>
	/// A unit fires once a second, so its damage per shot is also its DPS; the game's DPS and the
	/// click's share of it follow.
	/// </summary>
	public void CheckUpgradeDamage()
	{
		TotalDamage = DamageBase * Level * UpgradeDps * Game_Statistic.UpgradeDPSForAll * Game_Statistic.Talant_Bonus_Damage * Game_Statistic.Bonus_Drones_Damage_Donate;
		DPS = TotalDamage;
		Text_Damage.text = string.Format(Localization.Get("unit_damage"), DoubleToText.CheckNumber(TotalDamage));
		Game_Statistic.GS.CheckDPS();
	}

	/// <summary>
	/// Once a second from Game_Statistic: the price is worked out again (a pack may have halved it),
	/// and a hidden unit shows itself when the gold covers it.
	/// </summary>
	public void CheckHide()
	{
		CheckCost();
		if (hide && Game_Statistic.Gold >= Cost * Game_Statistic.Talant_27_number)
		{
			hide = false;
			ObscuredPrefs.SetBool("hide_" + Number, false);
			NGUITools.SetActive(gameObject, true);
		}
	}
}
