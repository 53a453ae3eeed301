/*
 * Switches the UI language and then rewrites every localized label from the current game state.
 * Each of the three language methods sets Localization.language before it calls LanguageCheck, so
 * every lookup that follows reads the new language. LanguageCheck picks on or off strings from the
 * static settings flags. It then refreshes the texts for statistics, the selected achievement,
 * units, the six SU entries, open talents and the hero.
 */
using UnityEngine;

public class LanguageSelect : MonoBehaviour {
	
	public void Rus_Language() {
		Localization.language = "Russian";
		LanguageCheck();
	}
	
	public void Eng_Language() {
		Localization.language = "English";
		LanguageCheck();
	}
	
	public void Ger_Language() {
		Localization.language = "German";
		LanguageCheck();
	}
	
	/// <summary>
	/// Changes no settings and only reads them, so it can run again at any time to re-sync the
	/// labels with the current language.
	/// </summary>
	public void LanguageCheck() {
		if (Game_Statistic.Music) {
			Music.Mus.Text_Music_Switch.text = Localization.Get("music_on");
		}
		else {
			Music.Mus.Text_Music_Switch.text = Localization.Get("music_off");
		}
		
		if (Game_Statistic.Sound) {
			Music.Mus.Text_Sound_Switch.text = Localization.Get("sound_on");
		}
		else {
			Music.Mus.Text_Sound_Switch.text = Localization.Get("sound_off");
		}
		
		Game_Statistic.GS.StatText();
		Achievements.Selected_Ach.AchText();
		
		// Each unit first reruns its own damage text and then rebuilds its level label as the
		// localized prefix plus the number.
		foreach (Units unit in Game_Statistic.GS.AllUnits) {
			unit.CheckUpgradeDamage();
			// The "#,###0" pattern groups thousands and keeps at least one digit, so level 12345
			// shows as 12,345 and level 0 shows as 0.
			unit.Text_Unit_Level.text = Localization.Get("lvl") + string.Format ("{0:#,###0}", unit.Level);
		}
		
		if (Game_Statistic.Settings_Explosion) {
			Game_Statistic.GS.Text_Setting_Explosion.text = Localization.Get("Explosion_on");
		}
		else {
			Game_Statistic.GS.Text_Setting_Explosion.text = Localization.Get("Explosion_off");
		}
		
		if (Game_Statistic.Settings_Laser) {
			Game_Statistic.GS.Text_Setting_Laser.text = Localization.Get("Laser_on");
		}
		else {
			Game_Statistic.GS.Text_Setting_Laser.text = Localization.Get("Laser_off");
		}
		
		if (Game_Statistic.Setting_DamageText) {
			Game_Statistic.GS.Text_Setting_ShowDamage.text = Localization.Get("ShowDamage_on");
		}
		else {
			Game_Statistic.GS.Text_Setting_ShowDamage.text = Localization.Get("ShowDamage_off");
		}
		// The localized string is a format pattern, and its {0} placeholder receives the number
		// text that DoubleToText.CheckNumber builds.
		Game_Statistic.GS.Text_MoneyDonate.text = string.Format(Localization.Get("Skill_special_info_2"), DoubleToText.CheckNumber(Enemy.MoneyDonate));
		Game_Statistic.GS.SU_1.TextCheck();
		Game_Statistic.GS.SU_2.TextCheck();
		Game_Statistic.GS.SU_3.TextCheck();
		Game_Statistic.GS.SU_4.TextCheck();
		Game_Statistic.GS.SU_5.TextCheck();
		Game_Statistic.GS.SU_6.TextCheck();
		
		foreach (Talant talant in Game_Statistic.GS.OpenTalants) {
			talant.Text_Info();
			// Basic 10, level 3 and 5 per level give 10 + (3 - 1) * 5 = 20.
			talant.Text_ToAllDamageBonus.text = string.Format(Localization.Get("ToAllDamage"), talant.BasicBonusDamage+((talant.Level - 1) * talant.DamagePerLevel));
		}
		
		// The level value comes from the static Hero.Level, while the label sits on the Hero.hero
		// instance.
		Hero.hero.Text_Hero_Level.text = Localization.Get("lvl")+string.Format("{0:#,###0}", Hero.Level);
		
	}
}
