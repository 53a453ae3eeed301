/*
 * Runs one upgradable talent in the talent screen: loads its saved level, works out its mineral
 * cost, shows its labels and applies its effect to the shared Game_Statistic values. Awake
 * restores the level and open flag and rebuilds the cost and text from the level alone. When the
 * player buys a level, Upgrade_Talant spends minerals, saves the new level, advances the cost,
 * then calls TalantActivate, which changes and saves this talent's statistic and ends in
 * Text_Info. Text_Info fills valueForLevel and valueForNextLevel, which CheckParametrUpgradePanel
 * reads, so it must run before the upgrade panel is refreshed.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class Talant : MonoBehaviour
{
	public ObscuredString nameTalant;
	public ObscuredString infoTalant_full;
	public ObscuredString infoTalant_short;
	/// <summary>
	/// Talent id: it picks the branch in TalantActivate and Text_Info and forms the prefs keys and
	/// localization keys.
	/// </summary>
	public ObscuredInt number;
	public ObscuredInt Level; 
	public ObscuredInt Cost; 
	/// <summary>
	/// Zero means no cap: the level label then shows no "/max" part and the upgrade buttons are
	/// never hidden.
	/// </summary>
	public ObscuredInt maxLevel; 
	/// <summary>
	/// Together with DamagePerLevel this gives the all-damage bonus label, and DamagePerLevel is
	/// also added to Talant_Bonus_Damage as a percent on each upgrade.
	/// </summary>
	public ObscuredInt BasicBonusDamage;
	public ObscuredInt DamagePerLevel;
	[HideInInspector]
	public ObscuredInt BonusDamage;
	public ObscuredBool open;
	public UILabel Text_Level;
	public UILabel Text_ToAllDamageBonus;
	public UILabel  Text_WhatIsIt_Talant;
	public UILabel Text_Cost;
	public GameObject Button_Upgrade;
	public GameObject Button_Upgrade_Now;
	/// <summary>
	/// Static, so it is shared by every talent: it holds the single "upgrade now" button shown at
	/// present, so opening another talent's panel can hide the previous one.
	/// </summary>
	public static GameObject LastButtonUpgrade;
	public UISprite Icon_Talant;
	/// <summary>
	/// Filled by Text_Info and read by CheckParametrUpgradePanel; for talents that lower a value
	/// they hold negative numbers.
	/// </summary>
	public ObscuredDouble valueForLevel;
	public ObscuredDouble valueForNextLevel;
	/// <summary>
	/// Appended to "type_update_" to choose the localized unit suffix shown after the current and
	/// next values.
	/// </summary>
	public ObscuredInt typeUpdade;
	
	/// <summary>
	/// Costs for levels 1 to 10, indexed by Level-1; CheckCost also reads index 9, so it needs at
	/// least ten entries.
	/// </summary>
	public ObscuredInt[] CostBase;
	/// <summary>
	/// Multiplier applied once per level above 10, with the result rounded up.
	/// </summary>
	public ObscuredFloat valueUpgrade_Percent;
	public Game_Statistic GS;

	void Awake()
	{
		// Loads the saved level and the open flag for this talent number. Open talents are listed
		// in OpenTalants; closed ones are listed in CloseTalants and hidden. Talents 2, 3 and 4
		// have no effect and are skipped.
		if (number != 2 && number != 3 && number != 4) {
			
			// Level must be loaded before CheckCost, since the cost is derived only from the
			// level; Cost itself is not read from prefs here.
			Level = ObscuredPrefs.GetInt("talant_level_" + number, 0);
			// startcheck true rebuilds the cost from CostBase[9] instead of growing the current
			// Cost, which has no saved value at this point.
			CheckCost (true);
			
			
			
			TextAndVisible();
			
			open = ObscuredPrefs.GetBool("talant_open_" + number, false);
			if (open)
			{ 
				// Open talents stay visible; Game_Statistic keeps both lists for other code to
				// use.
				GS.OpenTalants.Add(this);
			}else {
			
				GS.CloseTalants.Add(this);
				NGUITools.SetActive (gameObject, false);}
			Text_Info ();
			}
	}
	#region  UPGRADE TEXT AND VISIBLE
	///////////////////////////////////////////////
	//UPGRADE TEXT AND VISIBLE
	public void TextAndVisible()
	{
		// Example: BasicBonusDamage 5, DamagePerLevel 2, Level 3 gives a bonus text of 5 + 2*2 =
		// 9. Once a capped talent reaches maxLevel, the level text becomes the max-level string
		// and both upgrade buttons are hidden.
		if (maxLevel == 0) {
			Text_Level.text =  string.Format (Localization.Get ("level_talant"), Level);
		} else {
			Text_Level.text =  string.Format (Localization.Get ("level_talant"), Level)+"/" + maxLevel;
		}
		if (maxLevel != 0 && Level >= maxLevel)
		{
			NGUITools.SetActive(Button_Upgrade, false);
			Text_Level.text = string.Format( Localization.Get ("MaxLvl"));
			NGUITools.SetActive(Button_Upgrade_Now, false);
		}
		Text_ToAllDamageBonus.text = string.Format(Localization.Get ("ToAllDamage"), BasicBonusDamage+(Level-1) * DamagePerLevel);
	}
	
	/// <summary>
	/// Levels 1 to 10 take their cost straight from CostBase. Above that, a start check walks up
	/// from CostBase[9], multiplying and rounding up once per level from 10 to Level-1: with
	/// CostBase[9] = 1000, a multiplier of 1.5 and Level 12, the cost becomes 1500 and then 2250.
	/// Without startcheck only one step is applied to the current Cost, so Cost must still hold the
	/// previous level's price.
	/// </summary>
	public void CheckCost(bool startcheck)
	{
		ObscuredFloat tempcheckCost = 0;
		if (Level > 0 && Level <11)
		{
			Cost = CostBase[Level-1];
			
		}else {
			
			tempcheckCost = (float)Cost;
			if (startcheck == true)
			{ 		
				Cost = CostBase[9];
				for (int i = 10; i < Level;i++)
				{
					tempcheckCost = (float)Cost;
					Cost = (ObscuredInt)Math.Ceiling(tempcheckCost *= valueUpgrade_Percent); 
					
				}
			}else{
				Cost = (ObscuredInt)Math.Ceiling(tempcheckCost *= valueUpgrade_Percent);
			}
		}
		
		Text_Cost.text = string.Format("{0:#,###0}", Cost);
	}
	#region UPGRADE TALANT
	///////////////////////////////////////////////
	//UPGRADE TALANT
	
	public void Upgrade_Talant()
	{
		
		// Nothing happens if there are not enough minerals. Level is raised before CheckCost so
		// the new price is for the next purchase, and the level, minerals and total spent minerals
		// are each saved at once.
		if (Game_Statistic.Mineral >= Cost)
		{
			GS.SoundGame[2].Play ();
			Level += 1;
			ObscuredPrefs.SetInt("talant_level_" + number, Level);
			Game_Statistic.Mineral -= Cost;
			ObscuredPrefs.SetInt("Mineral", Game_Statistic.Mineral);
			
			Game_Statistic.UsedMinerals += Cost;
			ObscuredPrefs.SetDouble("UsedMinerals", Game_Statistic.UsedMinerals);
			
			// Grows the old Cost by one step; this matches the start check only because it runs
			// exactly once per level gained.
			CheckCost(false);
			TextAndVisible();
			
			string mineralS = string.Format("{0:#,###0}", Game_Statistic.Mineral);
			GS.Text_Mineral_BuyPanel.text = mineralS;
			GS.Text_Mineral_root_talant.text= mineralS;
			GS.Text_Mineral_Talants.text = mineralS;
			
			// DamagePerLevel is taken as a percent, so 3 adds 0.03 to the shared multiplier.
			Game_Statistic.Talant_Bonus_Damage += DamagePerLevel * 0.01f;
			ObscuredPrefs.SetDouble("Talant_Bonus_Damage", Game_Statistic.Talant_Bonus_Damage);
			
			// Shows the multiplier as a percent above one: 1.06 gives 106 - 100 = 6.
			GS.Text_TalantBonusDamage.text = string.Format(Localization.Get ("bonus_damage_talant"), Math.Round(Game_Statistic.Talant_Bonus_Damage*100) -100);
			
			// TalantActivate refreshes Text_Info, and the panel text is rebuilt from those fresh
			// values afterwards, so this order must be kept.
			TalantActivate();
			CheckParametrUpgradePanel();
			
			
			
			// Every unit recomputes its damage so the new talent bonus reaches units that are
			// already on the field.
			foreach (Units unit in Game_Statistic.GS.AllUnits)
			{
				unit.CheckUpgradeDamage();
			}
			
		}
		
	}
	#endregion
	#region TALANT ACTIVATE
	///////////////////////////////////////////////
	//TALANT ACTIVATE
	public void TalantActivate()
	{
		// Each case moves a shared Game_Statistic value by a fixed step per level and saves it
		// under a key of the same name; some also refresh a stat label or dependent values. Cases
		// 2 to 4 do nothing, matching Awake, which skips those talents.
		switch (number)
		{
		case 1:
			// Crit damage is shown as base times the talent factor, so the stat label is rewritten
			// here to show the new product.
			Game_Statistic.Talant_1_number += 0.15f;
			ObscuredPrefs.SetFloat ("Talant_1_number", Game_Statistic.Talant_1_number);
			Game_Statistic.GS.Stat_CritDamage.text = string.Format(Localization.Get ("stat_CritDamage"), (string.Format("{0:#0.##}", Game_Statistic.CritDamage * Game_Statistic.Talant_1_number)));
			break;
		case 2:
			break;
		case 3:
			break;             
		case 4:
			break;
		case 5:
			Game_Statistic.Talant_5_number +=0.10f;
			ObscuredPrefs.SetFloat ("Talant_5_number", Game_Statistic.Talant_5_number);
			break;
		case 6:
			Game_Statistic.Talant_6_number += 0.02f;
			ObscuredPrefs.SetFloat ("Talant_6_number", Game_Statistic.Talant_6_number);
			Hero.hero.CheckClickDamage();
			break;
		case 7:
			Game_Statistic.Talant_7_number += 0.05f;
			ObscuredPrefs.SetFloat ("Talant_7_number", Game_Statistic.Talant_7_number);
			break;
		case 8:
			Game_Statistic.Talant_8_number += 0.25f;
			ObscuredPrefs.SetFloat ("Talant_8_number", Game_Statistic.Talant_8_number);
			break;
		case 9:
			Game_Statistic.Talant_9_number += 1;
			ObscuredPrefs.SetFloat ("Talant_9_number", Game_Statistic.Talant_9_number);
			break;
		case 10:
			Game_Statistic.Talant_10_number += 0.05f;
			ObscuredPrefs.SetFloat ("Talant_10_number", Game_Statistic.Talant_10_number);
			break;
		case 11:
			Game_Statistic.Talant_11_number += 0.01f;
			ObscuredPrefs.SetFloat ("Talant_11_number", Game_Statistic.Talant_11_number);
			break;
		case 12:
			Game_Statistic.Talant_12_number += 1;
			ObscuredPrefs.SetFloat ("Talant_12_number", Game_Statistic.Talant_12_number);
			Game_Statistic.GS.Stat_ChanceCrit.text = string.Format( Localization.Get ("stat_Chance_Crit"), (Game_Statistic.ChanceCrit+Game_Statistic.Talant_12_number));
			break;
		case 13:
			Game_Statistic.Talant_13_number += 0.3f;
			ObscuredPrefs.SetFloat ("Talant_13_number", Game_Statistic.Talant_13_number);
			break;
		case 14:
			Game_Statistic.Talant_14_number += 3f;
			ObscuredPrefs.SetFloat ("Talant_14_number", Game_Statistic.Talant_14_number);
			break;
		case 15:
			// The value is set, not added: 512 * 5^(Level-1), so Level 1 gives 512 and Level 3
			// gives 512 * 25 = 12800.
			ObscuredInt tempCheck = 512;
			for (int i = 1; i < Level; i++)
			{
				tempCheck = tempCheck * 5;
			}
			Game_Statistic.Talant_15_number = (float)tempCheck;
			ObscuredPrefs.SetFloat ("Talant_15_number", Game_Statistic.Talant_15_number);
			break;
		case 16:
			// This value also becomes the kill requirement, truncated to an int, and CheckNeedKill
			// is told to refresh.
			Game_Statistic.Talant_16_number -= 1;
			ObscuredPrefs.SetFloat ("Talant_16_number", Game_Statistic.Talant_16_number);
			Game_Statistic.NeedMonsterKill = (int)Game_Statistic.Talant_16_number;
			Game_Statistic.GS.CheckNeedKill(true);
			break;
		case 17:
			Game_Statistic.Talant_17_number += 3f;
			ObscuredPrefs.SetFloat ("Talant_17_number", Game_Statistic.Talant_17_number);
			break;
		case 18:
			Game_Statistic.Talant_18_number += 3f;
			ObscuredPrefs.SetFloat ("Talant_18_number", Game_Statistic.Talant_18_number);
			break;
		case 19:
			Game_Statistic.Talant_19_number -=0.05f;
			ObscuredPrefs.SetFloat ("Talant_19_number", Game_Statistic.Talant_19_number);
			break;
		case 20:
			Game_Statistic.Talant_20_number -=0.05f;
			ObscuredPrefs.SetFloat ("Talant_20_number", Game_Statistic.Talant_20_number);
			break;
		case 21:
			Game_Statistic.Talant_21_number -=0.05f;
			ObscuredPrefs.SetFloat ("Talant_21_number", Game_Statistic.Talant_21_number);
			break;
		case 22:
			Game_Statistic.Talant_22_number -=0.05f;
			ObscuredPrefs.SetFloat ("Talant_22_number", Game_Statistic.Talant_22_number);
			break;
		case 23:
			Game_Statistic.Talant_23_number -=0.05f;
			ObscuredPrefs.SetFloat ("Talant_23_number", Game_Statistic.Talant_23_number);
			break;
			
		case 24:
			Game_Statistic.Talant_24_number -= 0.05f;
			ObscuredPrefs.SetFloat ("Talant_24_number", Game_Statistic.Talant_24_number);
			break;
		case 25:
			Game_Statistic.Talant_25_number +=3f;
			ObscuredPrefs.SetFloat ("Talant_25_number", Game_Statistic.Talant_25_number);
			break;
		case 26:
			Game_Statistic.Talant_26_number -=0.02f;
			ObscuredPrefs.SetFloat ("Talant_26_number", Game_Statistic.Talant_26_number);
			break;
		case 27:
			Game_Statistic.Talant_27_number -=0.02f;
			ObscuredPrefs.SetFloat ("Talant_27_number", Game_Statistic.Talant_27_number);
			
			// Unit cost labels show base cost times this factor, so every label is redrawn when
			// the factor drops.
			foreach (Units unit in GS.AllUnits)
			{
				unit.Text_Cost.text = DoubleToText.CheckNumber(unit.Cost * Game_Statistic.Talant_27_number);
			}
			break;
			
		case 28:
			Game_Statistic.Talant_28_number +=5f;
			ObscuredPrefs.SetFloat ("Talant_28_number", Game_Statistic.Talant_28_number);
			break;
		case 29:
			Game_Statistic.Talant_29_number +=3f;
			ObscuredPrefs.SetFloat ("Talant_29_number", Game_Statistic.Talant_29_number);
			break;
		case 30:
			Game_Statistic.Talant_30_number+= 0.2f;
			ObscuredPrefs.SetFloat ("Talant_30_number", Game_Statistic.Talant_30_number);
			break;
		}
		
		// Keeps the talent's own description in step with the level just applied.
		Text_Info();
	}
	/// <summary>
	/// Works out the current and next effect from Level alone, so it gives the same result at
	/// startup and after an upgrade. Most cases use Level times a step, for example talent 8 at
	/// Level 2 gives 50 and 75.
	/// </summary>
	public void Text_Info()
	{
		switch (number)
		{
		case 1:
			valueForLevel = Level * 15;
			valueForNextLevel = (Level+1) * 15;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_1_short"), valueForLevel);
			break;
		case 2:
			break;
		case 3:
			break;             
		case 4:
			break;
		case 5:
			valueForLevel = Level * 10;
			valueForNextLevel = (Level+1) * 10;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_5_short"), valueForLevel);
			break;
		case 6:
			valueForLevel = Level * 2;
			valueForNextLevel = (Level+1) * 2;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_6_short"), valueForLevel);
			break;
		case 7:
			valueForLevel = Level * 5;
			valueForNextLevel = (Level+1) * 5;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_7_short"), valueForLevel);
			break;
		case 8:
			valueForLevel = Level * 25;
			valueForNextLevel = (Level+1) * 25;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_8_short"), valueForLevel);
			break;
		case 9:
			valueForLevel = Level * 100;
			valueForNextLevel = (Level+1) * 100;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_9_short"), valueForLevel);
			break;
		case 10:
			valueForLevel = Level * 5;
			valueForNextLevel = (Level+1) * 5;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_10_short"), valueForLevel);
			break;
		case 11:
			valueForLevel = Level * 1;
			valueForNextLevel = (Level+1) * 1;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_11_short"), valueForLevel);
			break;
		case 12:
			valueForLevel = Level * 1;
			valueForNextLevel = (Level+1) * 1;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_12_short"), valueForLevel);
			break;
		case 13:
			// The 0.3 steps are fractional, so the label formats them with one optional decimal:
			// Level 4 shows 1.2.
			valueForLevel = Level * 0.3f;
			valueForNextLevel = (Level+1)*0.3;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_13_short"), string.Format("{0:0.#}", valueForLevel));
			break;
		case 14:
			valueForLevel = Level * 3;
			valueForNextLevel = (Level+1) * 3;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_14_short"), valueForLevel);
			break;
		case 15:
			
			// Repeats the 512 * 5^(Level-1) series from TalantActivate; the next value is simply
			// the current one times 5.
			ObscuredInt tempCheck = 512;
			for (int i = 1; i < Level; i++)
			{
				tempCheck = tempCheck * 5;
			}
			valueForLevel = Convert.ToDouble(tempCheck);
			valueForNextLevel = Convert.ToDouble(tempCheck * 5);
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_15_short"), DoubleToText.CheckNumber(valueForLevel));
			break;
		case 16:
			// The value is stored negative, but the description shows the plain Level count.
			valueForLevel = (-(Level * 1));
			valueForNextLevel = (-(Level + 1));
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_16_short"), Level);
			break;
		case 17:
			valueForLevel = Level * 3;
			valueForNextLevel = (Level +1) *3;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_17_short"), valueForLevel);
			break;
		case 18:
			valueForLevel = Level * 3;
			valueForNextLevel = (Level+1) * 3;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_18_short"), valueForLevel);
			break;
		case 19:
			// Cases 19 to 24, 26 and 27 keep negative values for the panel but show the positive
			// size in the description: Level 3 here stores -15 and shows 15.
			valueForLevel = -(Level * 5);
			valueForNextLevel = -((Level+1) * 5);
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_19_short"), (Level) * 5);
			break;
		case 20:
			valueForLevel = -(Level * 5);
			valueForNextLevel = (-(Level+1) * 5);
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_20_short"), (Level) * 5);
			break;
		case 21:
			valueForLevel = -(Level * 5);
			valueForNextLevel = -((Level+1) * 5);
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_21_short"), (Level) * 5);
			break;
		case 22:
			valueForLevel = -(Level * 5);
			valueForNextLevel = - ((Level+1) * 5);
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_22_short"), (Level) * 5);
			break;
		case 23:
			valueForLevel = -(Level * 5);
			valueForNextLevel = -((Level+1) * 5);
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_23_short"), (Level) * 5);   
			break;
		case 24:
			valueForLevel = -(Level * 5);
			valueForNextLevel = -((Level+1) * 5);
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_24_short"), (Level) * 5);
			break;
		case 25:
			valueForLevel = Level * 3;
			valueForNextLevel = (Level+1) * 3;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_25_short"), valueForLevel);
			break;
		case 26:
			valueForLevel = -(Level * 2);
			valueForNextLevel = -((Level+1) * 2);
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_26_short"), (Level) * 2);
			break;
		case 27:
			valueForLevel = -(Level * 2);
			valueForNextLevel = -((Level+1) * 2);
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_27_short"), (Level) * 2);
			break;
		case 28:
			valueForLevel = Level * 5;
			valueForNextLevel = (Level+1) * 5;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_28_short"), valueForLevel);
			break;
		case 29:
			valueForLevel = Level * 3;
			valueForNextLevel = (Level+1) * 3;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_29_short"), valueForLevel);
			break;
		case 30:
			valueForLevel = Level * 0.2f;
			valueForNextLevel = (Level+ 1)*0.2;
			Text_WhatIsIt_Talant.text = string.Format ( Localization.Get ("info_talant_30_short"), string.Format("{0:0.#}", valueForLevel));
			break; 
		}
	}
	
	#region PANEL UPGRADE
	///////////////////////////////////////////////
	//PANEL UPGRADE
	public void OpenPanelUpgrade()
	{
		// The panel is moved to the origin, and any panel that was already open is remembered as
		// the previous one before this one replaces it.
		NGUITools.SetActive (Game_Statistic.GS.Panel_Upgrade_Talant,true);
		if (Game_Statistic.OpenPanel != null)
		{
			Game_Statistic.PrevOpenPanel = Game_Statistic.OpenPanel;
		}
		Game_Statistic.OpenPanel = Game_Statistic.GS.Panel_Upgrade_Talant;
		Game_Statistic.OpenPanel.transform.localPosition = Vector3.zero;
		Panel_Upgrade_Talant.PUT.Text_Name_Talant.text = Localization.Get (nameTalant);
		Panel_Upgrade_Talant.PUT.Text_Info.text = Localization.Get ("info_talant_upgrade_"+number);
		CheckParametrUpgradePanel();
		
		// Because the button reference is static, this hides the previous talent's "upgrade now"
		// button and shows only this talent's button.
		if(LastButtonUpgrade == null)
		{
			LastButtonUpgrade = Button_Upgrade_Now;
		}else {NGUITools.SetActive (LastButtonUpgrade, false); LastButtonUpgrade = Button_Upgrade_Now;}
		NGUITools.SetActive (LastButtonUpgrade, true);
		
		
		Panel_Upgrade_Talant.PUT.Icon_Talant.spriteName = Icon_Talant.spriteName;
		Panel_Upgrade_Talant.PUT.Icon_Talant.MarkAsChanged();
	}
	
	/// <summary>
	/// Reads valueForLevel and valueForNextLevel as last set by Text_Info, so it shows stale
	/// numbers if called before Text_Info. Positive values get an explicit "+", while negative ones
	/// keep their own minus sign.
	/// </summary>
	public void CheckParametrUpgradePanel()
	{
		if(maxLevel == 0)
		{
			
			Panel_Upgrade_Talant.PUT.Text_MaxLevel.text = Localization.Get ("tal_upg_max") + Level;
		} else
		{ 
			Panel_Upgrade_Talant.PUT.Text_MaxLevel.text = Localization.Get ("tal_upg_max") + Level + "/" + maxLevel;
		}
		// Talents 13 and 30 need one-decimal formatting, and talent 15 grows too large for plain
		// output, so it goes through DoubleToText.
		if (number == 13 || number == 30)
		{
			Panel_Upgrade_Talant.PUT.Text_Current_Level.text = string.Format(Localization.Get ("tal_upg_current"), "+" + string.Format("{0:0.#}", valueForLevel) + Localization.Get ("type_update_"+typeUpdade));
		}else
		if (number == 15)
		{
			Panel_Upgrade_Talant.PUT.Text_Current_Level.text = string.Format(Localization.Get ("tal_upg_current"), "+" + DoubleToText.CheckNumber(valueForLevel) + Localization.Get ("type_update_"+typeUpdade));
		}else
		if(valueForLevel > 0)
		{
			Panel_Upgrade_Talant.PUT.Text_Current_Level.text = string.Format(Localization.Get ("tal_upg_current"), "+" + valueForLevel)  + Localization.Get ("type_update_"+typeUpdade);
		} else
		{
			Panel_Upgrade_Talant.PUT.Text_Current_Level.text = string.Format(Localization.Get ("tal_upg_current"), valueForLevel)  + Localization.Get ("type_update_"+typeUpdade);
		}
		
		///Next
		if (maxLevel == 0)
		{
			// With no cap there is always a next level, so the next value is always shown.
			if (number == 13 || number == 30)
			{
				Panel_Upgrade_Talant.PUT.Text_Next_Level.text = string.Format(Localization.Get ("tal_upg_next"), "+" + string.Format("{0:0.#}", valueForNextLevel) + Localization.Get ("type_update_"+typeUpdade));
			}else
			if(valueForNextLevel > 0)
			{
				Panel_Upgrade_Talant.PUT.Text_Next_Level.text = string.Format(Localization.Get ("tal_upg_next"), "+" + valueForNextLevel)  + Localization.Get ("type_update_"+typeUpdade);
			} else
			{
				Panel_Upgrade_Talant.PUT.Text_Next_Level.text = string.Format(Localization.Get ("tal_upg_next"), valueForNextLevel) + Localization.Get ("type_update_"+typeUpdade);
			}
		} else if (Level != maxLevel)
		{
			// For a capped talent the next line is shown only below maxLevel; at the cap it is
			// cleared to empty.
			if (number == 15)
			{
				Panel_Upgrade_Talant.PUT.Text_Next_Level.text = string.Format(Localization.Get ("tal_upg_next"), "+" + DoubleToText.CheckNumber(valueForNextLevel)  + Localization.Get ("type_update_"+typeUpdade));
			}else
			if(valueForNextLevel > 0)
			{
				Panel_Upgrade_Talant.PUT.Text_Next_Level.text = string.Format(Localization.Get ("tal_upg_next"), "+" + valueForNextLevel)  + Localization.Get ("type_update_"+typeUpdade);
			} else
			{
				Panel_Upgrade_Talant.PUT.Text_Next_Level.text = string.Format(Localization.Get ("tal_upg_next"), valueForNextLevel) + Localization.Get ("type_update_"+typeUpdade);
			}
		} else {Panel_Upgrade_Talant.PUT.Text_Next_Level.text = string.Empty;}
	}
	#endregion
	#endregion
	#endregion
}
