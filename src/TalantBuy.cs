using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;															// для формата и округления цифр

public class TalantBuy : MonoBehaviour {
	/// <summary>
	/// Must be set before BuyTalant runs; it is the talant being unlocked.
	/// </summary>
	public static Talant talant; // последний открытый талант
	public GameObject BuyNewTalantButton; // кнопка покупки нового таланта
	public UILabel Text_TalantBonusDamage; // бонус урона от талантов
	// Use this for initialization
	void Start () {
		// With no closed talants left there is nothing to buy, so the button stays hidden.
		if (Game_Statistic.GS.CloseTalants.Count == 0) NGUITools.SetActive(BuyNewTalantButton, false); // деактивирует кнопку покупки нового таланта
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void BuyTalant() { // покупка таланта
		// The price is indexed by HaveTalants, the number already owned, so HaveTalants must be
		// raised only after the charge further down.
		if (Game_Statistic.Mineral >= Game_Statistic.GS.CostOpenTalant[Game_Statistic.HaveTalants]) { // если хватает минералов на покупку
			Game_Statistic.GS.SoundGame[2].Play();
			Game_Statistic.Mineral -= Game_Statistic.GS.CostOpenTalant[Game_Statistic.HaveTalants]; // отнимаем стоимость
			Game_Statistic.UsedMinerals += Game_Statistic.GS.CostOpenTalant[Game_Statistic.HaveTalants];
			ObscuredPrefs.SetDouble("UsedMinerals", Game_Statistic.UsedMinerals);
			// Minerals are saved right after the charge so a restart cannot undo the spending.
			ObscuredPrefs.SetInt("Mineral", Game_Statistic.Mineral);
		
			Game_Statistic.GS.Text_Mineral_Talants.text = string.Format("{0:#,###0}", Game_Statistic.Mineral);
			Game_Statistic.GS.Text_Mineral_BuyPanel.text = string.Format("{0:#,###0}", Game_Statistic.Mineral);
			Game_Statistic.GS.Text_Mineral_root_talant.text = string.Format("{0:#,###0}", Game_Statistic.Mineral);
		
			talant.open = true;
			ObscuredPrefs.SetBool("talant_open_" + talant.number, true);
			NGUITools.SetActive (talant.gameObject, true); // активируем соответсвующий талант в скролл листе
			Game_Statistic.GS.OpenTalants.Add(talant);
			// Removed from the closed list before the count check below, so buying the last talant
			// hides the button.
			Game_Statistic.GS.CloseTalants.Remove(talant);
			Game_Statistic.OpenPanel.GetComponent<ControlPanel>().ClosePanel();
			if (Game_Statistic.GS.CloseTalants.Count == 0) NGUITools.SetActive(BuyNewTalantButton, false); // деактивирует кнопку покупки нового таланта
			NGUITools.SetActive(Game_Statistic.GS.InfoHowGet,false);
		
			Game_Statistic.GS.ScrollTalantGrid.enabled = true;
			Game_Statistic.GS.ScrollTalantGrid.Reposition();
			Game_Statistic.GS.RandomTalant(false);
		
			Game_Statistic.HaveTalants ++;
			ObscuredPrefs.SetInt("HaveTalants", Game_Statistic.HaveTalants);
			Game_Statistic.GS.Text_HaveTalants.text = string.Format(Localization.Get("stat_HaveTalants"), Game_Statistic.HaveTalants);
			
			// A BasicBonusDamage of 15 adds 0.15 to the multiplier.
			Game_Statistic.Talant_Bonus_Damage += talant.BasicBonusDamage*0.01f; // повышаем бонус урона от талантов
			ObscuredPrefs.SetDouble ("Talant_Bonus_Damage",Game_Statistic.Talant_Bonus_Damage);
			// The multiplier is shown as a percent over base, so 1.15 appears as 15.
			Text_TalantBonusDamage.text = string.Format (Localization.Get ("bonus_damage_talant"),Math.Round (Game_Statistic.Talant_Bonus_Damage*100)-100);
		
			talant.Level = 1; //повышаем талант
			ObscuredPrefs.SetInt("talant_level_"+talant.number, 1);
			talant.CheckCost(false);
			
			// Only updated while HaveTalants is below 27, which keeps the CostRandom lookup within
			// that bound.
			if (Game_Statistic.HaveTalants < 27) Game_Statistic.GS.Text_Cost_RandomTalant.text = "" + Game_Statistic.GS.CostRandom [Game_Statistic.HaveTalants];
		
			talant.TextAndVisible();
			talant.TalantActivate();
			// Every unit recalculates its damage with the new bonus.
			foreach (Units unit in Game_Statistic.GS.AllUnits) unit.CheckUpgradeDamage();
			
			talant.Text_Info();
							
		}
	}
}
