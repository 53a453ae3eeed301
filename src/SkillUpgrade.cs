/*
 * Raises a skill's level when clicked. OnClick passes numberSkill (1 to 6) through the matching
 * BuyUpgradeSkill method to Upgrade with the SkillUse instance GS.SU_n that Game_Statistic holds.
 * Upgrade adds one level, saves it and refreshes that skill's text; any other number does nothing.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SkillUpgrade : MonoBehaviour
{
    public ObscuredInt numberSkill;
    void Start()
    {
    }
    void OnClick()
    {
        Select_NumberSkill();
    }
    void Select_NumberSkill()
    {
        // Each public BuyUpgradeSkill method can also be wired directly to a button, skipping
        // numberSkill.
        switch (numberSkill)
        {
            case 1: BuyUpgradeSkill_1(); break;
            case 2: BuyUpgradeSkill_2(); break;
            case 3: BuyUpgradeSkill_3(); break;
            case 4: BuyUpgradeSkill_4(); break;
            case 5: BuyUpgradeSkill_5(); break;
            case 6: BuyUpgradeSkill_6(); break;
        }
    }
    public void BuyUpgradeSkill_1()
    {
        Upgrade(Game_Statistic.GS.SU_1);
    }
    public void BuyUpgradeSkill_2()
    {
        Upgrade(Game_Statistic.GS.SU_2);
    }
    public void BuyUpgradeSkill_3()
    {
        Upgrade(Game_Statistic.GS.SU_3);
    }
    public void BuyUpgradeSkill_4()
    {
        Upgrade(Game_Statistic.GS.SU_4);
    }
    public void BuyUpgradeSkill_5()
    {
        Upgrade(Game_Statistic.GS.SU_5);
    }
    public void BuyUpgradeSkill_6()
    {
        Upgrade(Game_Statistic.GS.SU_6);
    }
    /// <summary>
    /// One level more for the skill, saved under the key that SkillUse reads, and its text
    /// refreshed.
    /// </summary>
    void Upgrade(SkillUse skill)
    {
        skill.levelSkill += 1;
        // The key matches the one SkillUse.Awake reads, so the new level is kept after a restart.
        ObscuredPrefs.SetInt("levelSkill_" + skill.numberSkill, skill.levelSkill);
        skill.TextCheck();
    }
}
