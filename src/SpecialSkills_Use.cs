/*
 * Routes a click on a special skill button to one of four Game_Statistic actions chosen by
 * numberSkill (1 to 4); any other number does nothing.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SpecialSkills_Use : MonoBehaviour
{
    public ObscuredInt numberSkill;
    void OnClick()
    {
        switch (numberSkill)
        {
            case 1: UseSpecial_1(); break;
            case 2: UseSpecial_2(); break;
            case 3: UseSpecial_3(); break;
            case 4: UseSpecial_4(); break;
        }
    }

    public void UseSpecial_1()
    {
        Game_Statistic.GS.Clamp_Attack();
    }

    public void UseSpecial_2()
    {
        Game_Statistic.GS.ActivateMoney();
    }

    public void UseSpecial_3()
    {
        Game_Statistic.GS.ResetSkills();
    }
    public void UseSpecial_4()
    {
        Game_Statistic.GS.Button_ImmediateDestruction();
    }
}
