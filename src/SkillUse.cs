/*
 * Represents one active skill button (1 to 6). Awake loads its saved level; a click activates the
 * skill by setting its timer, duration, active flag and effect in the static Game_Statistic
 * fields, greys the icon and disables the collider. ReadyToUse restores the button. The StopSkill
 * methods clear the active flag, save a zero timer and reset the effect. The skill's strength is
 * always basicPercent plus levelSkill times percentPerLevel.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class SkillUse : MonoBehaviour {

    public ObscuredInt numberSkill;
    public ObscuredInt levelSkill;
    public ObscuredInt percentPerLevel;
    public ObscuredInt basicPercent;

    public UISprite Icon, RootIcon;
    public UILabel TextTime, TextInfo;

    void Awake()
    {
        // Level 0 is used when nothing is saved, giving the skill its basic percent.
        levelSkill = ObscuredPrefs.GetInt("levelSkill_" + numberSkill, 0);
        TextCheck();
    }

    public void TextCheck()
    {
        // For example, with basicPercent 10, levelSkill 2 and percentPerLevel 5, the label shows
        // 20.
        TextInfo.text = string.Format(Localization.Get("Skill_info_"+numberSkill), basicPercent + levelSkill*percentPerLevel);
    }

    public void ReadyToUse()
    {
        // A white icon and an enabled collider make the button clickable again; the cooldown text
        // is cleared.
        RootIcon.color = Icon.color= Color.white;
        GetComponent<Collider>().enabled = true;
        TextTime.text = string.Empty;
    }

    void OnClick()
    {
        switch (numberSkill)
        {
            case 1: UseSkill_1(); break;
            case 2: UseSkill_2(); break;
            case 3: UseSkill_3(); break;
            case 4: UseSkill_4(); break;
            case 5: UseSkill_5(); break;
            case 6: UseSkill_6(); break;
        }
    }

    public void UseSkill_1()
    {
        // Skill 1 cannot be used while Game_Statistic.Ressurect is true, and a blocked click sets
        // no timer.
        if(!Game_Statistic.Ressurect)
        {
            // The cooldown is the default reload scaled by a talent multiplier.
            Game_Statistic.Current_Timer_Skill_1 = Game_Statistic.Default_Reload_Skill_1 * Game_Statistic.Talant_19_number;
            Game_Statistic.UseSkill_Current_1 = 3; // каждая секунда атаки
            Game_Statistic.Skill_Active_1 = true;
            RootIcon.color = Color.yellow;
            Icon.color = Color.gray;
            GetComponent<Collider>().enabled = false;
            // The damage is the click damage times the skill strength, rounded down with
            // Math.Floor.
            Enemy.CurrentEnemy.Damage((Math.Floor(Game_Statistic.TotalDamageClick * (basicPercent + levelSkill * percentPerLevel)))); // наносим урон по проценту
        }
    }
    public void UseSkill_2()
    {
        Game_Statistic.Current_Timer_Skill_2 = Game_Statistic.Default_Reload_Skill_2*Game_Statistic.Talant_20_number;
        // The duration is 30 plus a talent bonus; skills 3 to 6 follow the same pattern with their
        // own talents.
        Game_Statistic.UseSkill_Current_2 = 30 + Game_Statistic.Talant_14_number; // каждая секунда атаки
        Game_Statistic.Skill_Active_2 = true;

        RootIcon.color = Color.yellow;
        Icon.color = Color.gray;
        GetComponent<Collider>().enabled = false;
        // The effect is stored in Game_Statistic for the code that reads it while the skill is
        // active; StopSkill_2 sets it back to 1.
        Game_Statistic.Skill_2_effect = basicPercent + levelSkill * percentPerLevel;
    }
    public void UseSkill_3()
    {
        Game_Statistic.Current_Timer_Skill_3 = Game_Statistic.Default_Reload_Skill_3 * Game_Statistic.Talant_21_number;
        Game_Statistic.UseSkill_Current_3 = 30 + Game_Statistic.Talant_17_number; // каждая секунда атаки
        Game_Statistic.Skill_Active_3 = true;

        RootIcon.color = Color.yellow;
        Icon.color = Color.gray;
        GetComponent<Collider>().enabled = false;
        Game_Statistic.Skill_3_effect = basicPercent + levelSkill * percentPerLevel;
    }
    public void UseSkill_4()
    {
        Game_Statistic.Current_Timer_Skill_4 = Game_Statistic.Default_Reload_Skill_4 * Game_Statistic.Talant_22_number;
        Game_Statistic.UseSkill_Current_4 = 30 + Game_Statistic.Talant_18_number;
        Game_Statistic.Skill_Active_4 = true;

        RootIcon.color = Color.yellow;
        Icon.color = Color.gray;
        GetComponent<Collider>().enabled = false;
        Game_Statistic.Skill_4_effect = basicPercent + levelSkill * percentPerLevel;
    }
    public void UseSkill_5()
    {
        Game_Statistic.Current_Timer_Skill_5 = Game_Statistic.Default_Reload_Skill_5 * Game_Statistic.Talant_23_number;
        Game_Statistic.UseSkill_Current_5 = 30 + Game_Statistic.Talant_25_number;
        Game_Statistic.Skill_Active_5 = true;

        RootIcon.color = Color.yellow;
        Icon.color = Color.gray;
        GetComponent<Collider>().enabled = false;
        Game_Statistic.Skill_5_effect = basicPercent + levelSkill * percentPerLevel;

        if(Game_Statistic.timerBossActive)
        {
            // During a boss timer the hit is a percentage of MaxShield, otherwise of MaxHP; with
            // effect 20 and MaxHP 500 it deals 100.
            Enemy.CurrentEnemy.Damage((Enemy.CurrentEnemy.MaxShield * (Game_Statistic.Skill_5_effect * 0.01f)));
        }
        else
        {
            Enemy.CurrentEnemy.Damage((Enemy.CurrentEnemy.MaxHP * (Game_Statistic.Skill_5_effect * 0.01f)));
        }
    }
    public void UseSkill_6()
    {
        Game_Statistic.Current_Timer_Skill_6 = Game_Statistic.Default_Reload_Skill_6*Game_Statistic.Talant_24_number;
        Game_Statistic.UseSkill_Current_6 = 30 + Game_Statistic.Talant_29_number;
        Game_Statistic.Skill_Active_6 = true;

        RootIcon.color = Color.yellow;
        Icon.color = Color.gray;
        GetComponent<Collider>().enabled = false;
        Game_Statistic.Skill_6_effect = basicPercent + levelSkill * percentPerLevel;
    } 
#region Stop skill
    public void StopSkill_1()
    {
        Game_Statistic.Skill_Active_1 = false;
        RootIcon.color = Icon.color = Color.gray;
        // Saving a zero timer means no leftover cooldown is restored from prefs for this skill.
        ObscuredPrefs.SetFloat("Current_Timer_Skill_1", 0);
    }
    public void StopSkill_2()
    {
        Game_Statistic.Skill_Active_2 = false;
        RootIcon.color = Icon.color = Color.gray;
        ObscuredPrefs.SetFloat("Current_Timer_Skill_2", 0);
        Game_Statistic.Skill_2_effect = 1; // возвращаем множитель как и было
    }
    public void StopSkill_3()
    {
        Game_Statistic.Skill_Active_3 = false;
        RootIcon.color = Icon.color = Color.gray;

        ObscuredPrefs.SetFloat("Current_Timer_Skill_3", 0);
        Game_Statistic.Skill_3_effect = 1;
    }
    public void StopSkill_4()
    {
        Game_Statistic.Skill_Active_4 = false;
        RootIcon.color = Icon.color = Color.gray;

        ObscuredPrefs.SetFloat("Current_Timer_Skill_4", 0);
        Game_Statistic.Skill_4_effect = 0;
    }
    public void StopSkill_5()
    {
        Game_Statistic.Skill_Active_5 = false;
        RootIcon.color = Icon.color = Color.gray;

        ObscuredPrefs.SetFloat("Current_Timer_Skill_5", 0);
        Game_Statistic.Skill_5_effect = 0;
    }
    public void StopSkill_6()
    {
        Game_Statistic.Skill_Active_6 = false;
        RootIcon.color = Icon.color = Color.gray;

        ObscuredPrefs.SetFloat("Current_Timer_Skill_6", 0);
        Game_Statistic.Skill_6_effect = 1;
    }
#endregion
}
