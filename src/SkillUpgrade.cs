using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SkillUpgrade : MonoBehaviour
{
    public ObscuredInt numberSkill;
    void Start()
    {
    }
    /// <summary>
    /// Passes numberSkill to the upgrade method of the same number; values outside 1 to 6 do
    /// nothing.
    /// </summary>
    void Select_NumberSkill()
    {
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
    {}
    public void BuyUpgradeSkill_2()
    {}
    public void BuyUpgradeSkill_3()
    {}
    public void BuyUpgradeSkill_4()
    {}
    public void BuyUpgradeSkill_5()
    {}
    public void BuyUpgradeSkill_6()
    {}
}
