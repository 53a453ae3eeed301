/*
 * Drives the mineral pack shop buttons. SelectBuy, used when a pack is chosen, moves the shared
 * selection marker under this button, shows only this button's buy control and picks the info
 * text. Buy hands the chosen pack number to Foxit_Buy through a static field and starts its
 * purchase coroutine.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Advertisements;

public class Mineral_BuyID : MonoBehaviour
{
    /// <summary>
    /// Pack number of this button. It picks the info text (1 to 6) and is passed on to the
    /// purchase.
    /// </summary>
    public ObscuredInt buy_mineral_count;

    /// <summary>
    /// Static, so the purchase coroutine can read which pack was chosen without a reference to this
    /// button.
    /// </summary>
    public static ObscuredInt Mineral_buy_count;

    /// <summary>
    /// While true, Buy does nothing, so no second purchase can start. The flag is shared by all
    /// buttons.
    /// </summary>
    public static ObscuredBool Block;

    public GameObject thisButtonBuy;
    public GameObject[] otherButtonBuy;
    public void Buy() // Кнопка покупки
    {
        if(!Block)
        {
            // The count has to be copied before the coroutine starts, because the coroutine reads
            // the static value and not this instance's field.
            Mineral_buy_count = buy_mineral_count;
            StartCoroutine(Foxit_Buy.FB.StartPurchaseMineralPack());
        }
    }
    public void SelectBuy()
    {
        Game_Statistic.GS.SoundGame[0].Play();
        // Reparenting to this button makes the local position below relative to it, placing the
        // marker at a fixed offset under whichever pack is selected.
        Game_Statistic.GS.Texture_Select_Buy_Mineral.parent = this.transform;
        Game_Statistic.GS.Texture_Select_Buy_Mineral.localPosition = new Vector3(0, -187, 0);

        NGUITools.SetActive(thisButtonBuy, true);
        for (int i = 0; i < otherButtonBuy.Length; i++)
        {
            NGUITools.SetActive(otherButtonBuy[i], false);
        }

        // When the pack's flag is true, the plain info key is used; when it is false, the "bonus"
        // variant is shown. A count outside 1 to 6 leaves the previous text in place.
        switch (buy_mineral_count)
        {
            case 1:
                     // Pack 1 checks Bonus_1_Ads, while packs 2 to 6 check their own Bonus_Mineral
                     // flag.
                     if (Game_Statistic.Bonus_1_Ads)
                     {
                         Game_Statistic.GS.Text_Info_Bonus_Mineral.text = Localization.Get("Info_Donate_Min_1");
                     }
                     else
                     {
                         Game_Statistic.GS.Text_Info_Bonus_Mineral.text = Localization.Get("Info_Donate_Min_bonus_1");
                     }
                    break;
            case 2:
                    if (Game_Statistic.Bonus_Mineral_2)
                    {
                        Game_Statistic.GS.Text_Info_Bonus_Mineral.text = Localization.Get("Info_Donate_Min_2");
                    }
                    else
                    {
                        Game_Statistic.GS.Text_Info_Bonus_Mineral.text = Localization.Get("Info_Donate_Min_bonus_2");
                    }
                    break;
            case 3:
                    if (Game_Statistic.Bonus_Mineral_3)
                    {
                        Game_Statistic.GS.Text_Info_Bonus_Mineral.text = Localization.Get("Info_Donate_Min_3");
                    }
                    else
                    {
                        Game_Statistic.GS.Text_Info_Bonus_Mineral.text = Localization.Get("Info_Donate_Min_bonus_3");
                    }
                    break;
            case 4:
                    if (Game_Statistic.Bonus_Mineral_4)
                    {
                        Game_Statistic.GS.Text_Info_Bonus_Mineral.text = Localization.Get("Info_Donate_Min_4");
                    }
                    else
                    {
                        Game_Statistic.GS.Text_Info_Bonus_Mineral.text = Localization.Get("Info_Donate_Min_bonus_4");
                    }
                    break;
            case 5:
                    if (Game_Statistic.Bonus_Mineral_5)
                    {
                        Game_Statistic.GS.Text_Info_Bonus_Mineral.text = Localization.Get("Info_Donate_Min_5");
                    }
                    else
                    {
                        Game_Statistic.GS.Text_Info_Bonus_Mineral.text = Localization.Get("Info_Donate_Min_bonus_5");
                    }
                    break;
            case 6:
                    if (Game_Statistic.Bonus_Mineral_6)
                    {
                        Game_Statistic.GS.Text_Info_Bonus_Mineral.text = Localization.Get("Info_Donate_Min_6");
                    }
                    else
                    {
                        Game_Statistic.GS.Text_Info_Bonus_Mineral.text = Localization.Get("Info_Donate_Min_bonus_6");
                    }
                    break;
        }
    }
}
