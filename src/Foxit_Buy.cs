/*
 * Handles in-app purchases of two kinds, Foxit packs and mineral packs, through Unibill, and
 * grants their rewards. A purchase starts when a buy button copies its pack size into a static
 * count and runs StartPurchase or StartPurchaseMineralPack. Those coroutines set the
 * itsFoxit/itsMinerals pair, make sure the biller is initialised and request the product.
 * Unibill's completion event passes the receipt to InAppPurchaseChecking, and only its success
 * callback unlocks bonus flags, adds currency and persists everything to the shared static state
 * on Game_Statistic through ObscuredPrefs. Both failure paths clear both Block flags so a new
 * purchase can begin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Unibill;
using Unibill.Impl;
using CodeStage.AntiCheat.ObscuredTypes;

public class Foxit_Buy : MonoBehaviour
{
	/// <summary>
	/// Becomes true only when the biller reports UnibillState.SUCCESS in onInitialised.
	/// </summary>
	public static bool IsInitialised = false;
    /// <summary>
    /// Static, so Unibiller.Initialise runs at most once per process even if several instances wake
    /// or either Start coroutine runs; Awake and both coroutines check it.
    /// </summary>
    public static bool init;
    /// <summary>
    /// Loaded in Awake, defaulting to true when nothing is stored, and cleared after the first
    /// successful Foxit purchase, which doubles that purchase's amount.
    /// </summary>
    public static bool firstTimeBuy;
    /// <summary>
    /// Plays the same role as firstTimeBuy, but for mineral packs.
    /// </summary>
    public static bool firstTimeBuyMinerals;
    /// <summary>
    /// itsFoxit and itsMinerals are always set as an opposite pair by the Start coroutines, and
    /// they choose which branch OnSuccess runs; the receipt callback has no other record of which
    /// kind of pack was bought.
    /// </summary>
    public static bool itsFoxit;
    public static bool itsMinerals;


    /// <summary>
    /// The instance that last ran Awake; Foxit_BuyID.Buy starts its coroutine through this
    /// reference, so an instance must have woken before any Foxit buy button is pressed.
    /// </summary>
    public static Foxit_Buy FB;

    public UILabel Text_FirstBuy;
    public UILabel Text_FirstBuyMinerals;
	public UILabel Text_Cost_200;
	public UILabel Text_Cost_500;
	public UILabel Text_Cost_1200;
	public UILabel Text_Cost_2500;
	public UILabel Text_Cost_6500;
	public UILabel Text_Cost_14000;
	
	public UILabel Text_Cost_Mineral_1;
	public UILabel Text_Cost_Mineral_2;
	public UILabel Text_Cost_Mineral_3;
	public UILabel Text_Cost_Mineral_4;
	public UILabel Text_Cost_Mineral_5;
	public UILabel Text_Cost_Mineral_6;
	
	/// <summary>
	/// Cleared in OnFail when the request fails.
	/// </summary>
	public static ObscuredBool fastrepeatpurchase;
	
	/// <summary>
	/// Shown after a successful mineral purchase, while every button in Buttons_Buy_Min is hidden.
	/// </summary>
	public GameObject Button_Buy_Null;
	public GameObject[] Buttons_Buy_Min;
	public GameObject[] Buttons_Buy_Fox;

    void Awake()
    {
        firstTimeBuyMinerals = ObscuredPrefs.GetBool("firstTimeBuyMinerals", true);
        firstTimeBuy = ObscuredPrefs.GetBool("firstTimeBuy", true);

        // The first-purchase label stays visible only while its doubling bonus is still unused.
        if(!firstTimeBuy)
        {
            NGUITools.SetActive(Text_FirstBuy.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(Text_FirstBuy.gameObject, true);
        }

        if(!firstTimeBuyMinerals)
        {
            NGUITools.SetActive(Text_FirstBuyMinerals.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(Text_FirstBuyMinerals.gameObject, true);
        }

        

        // Handlers are attached on every Awake and detached again in OnDisable.
        FB = this;
        if (!init)
        {
            Unibiller.Initialise(null);
            init = true;
        }
        Unibiller.onBillerReady += onInitialised;
        Unibiller.onPurchaseComplete += onPurchaseCompleted;
        Unibiller.onPurchaseFailed += onPurchaseFailed;
    }

    public IEnumerator StartPurchase()
    {
        itsFoxit = true;
        itsMinerals = false;

        if (!init)
        {
            Unibiller.Initialise(null);
            init = true;
        }

        // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the request would not be
        // sent.
        yield return new WaitForSeconds(0.1f);
        MakePurchase();
    }
    public IEnumerator StartPurchaseMineralPack()
    {
        itsFoxit = false;
        itsMinerals = true;

        if (!init)
        {
            Unibiller.Initialise(null);
            init = true;
        }

        yield return new WaitForSeconds(0.1f);
        MakePurchase_Mineral_Pack();
    }

    /// <summary>
    /// Sets Block first so Foxit_BuyID.Buy ignores further presses until OnSuccess, OnFail or
    /// onPurchaseFailed clears it. The product id is a fixed prefix plus the pack size; a count of
    /// 500 gives an id ending in "mineral_500".
    /// </summary>
    public static void MakePurchase()
    {
        Foxit_BuyID.Block = true;
        Unibiller.initiatePurchase("com.elsarex.galaxywarclicker.mineral_" + Foxit_BuyID.Foxit_buy_count, string.Empty);
    }
    /// <summary>
    /// Follows the same pattern as MakePurchase: Mineral_BuyID.Block is set here and cleared again
    /// by the success or failure callbacks, and a count of 3 gives an id ending in
    /// "mineral_pack_3".
    /// </summary>
    public static void MakePurchase_Mineral_Pack()
    {
        Mineral_BuyID.Block = true;
        Unibiller.initiatePurchase("com.elsarex.galaxywarclicker.mineral_pack_" + Mineral_BuyID.Mineral_buy_count, string.Empty);
    }
    /// <summary>
    /// Nothing is granted here. Rewards wait until CheckReceipt calls OnSuccess, or OnFail with an
    /// error code.
    /// </summary>
    private void onPurchaseCompleted(PurchasableItem item)
    {
        InAppPurchaseChecking.CheckReceipt(item.receipt, OnSuccess, OnFail);
    }
    /// <summary>
    /// Reads the static counts set when the purchase began, not the returned item, so these counts
    /// must stay unchanged between the request and this callback.
    /// </summary>
    private void OnSuccess()
    {
        if (itsFoxit)
        {
            Game_Statistic.GS.Text_Info_Bonus_Foxits.text = Localization.Get("Buy_Accept");
            // Moves the selection highlight far below the panel rather than disabling it;
            // SelectBuy restores it by resetting its parent and position.
            Game_Statistic.GS.Texture_Select_Buy_Foxit.transform.localPosition = new Vector3(0, -1000, 0);
            // Each tier unlocks and stores its own bonus. The 200 tier sets Bonus_1_Ads, the flag
            // it shares with mineral pack 1, so both the Fox and Min checkmarks turn on.
            switch (Foxit_BuyID.Foxit_buy_count)
            {
                case 200:
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Fox_1, true);
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Min_1, true);
                    Game_Statistic.Bonus_1_Ads = true;
                    ObscuredPrefs.SetBool("Bonus_1_Ads", Game_Statistic.Bonus_1_Ads);
                    break;
                case 500:
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Fox_2, true);
                    Game_Statistic.Bonus_Cost_Upgrade = 2;
                    Game_Statistic.Bonus_Foxits_2 = true;
                    ObscuredPrefs.SetBool("Bonus_Foxits_2", Game_Statistic.Bonus_Foxits_2);
                    break;
                case 1200:
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Fox_3, true);
                    Game_Statistic.Bonus_Foxits_3 = true;
                    ObscuredPrefs.SetBool("Bonus_Foxits_3", Game_Statistic.Bonus_Foxits_3);
                    break;
                case 2500:
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Fox_4, true);
                    // Units cache their damage, so each one recomputes it with CheckUpgradeDamage
                    // after the multiplier changes.
                    Game_Statistic.Bonus_Drones_Damage_Donate = 2;
                    Game_Statistic.Bonus_Foxits_4 = true;
                    ObscuredPrefs.SetBool("Bonus_Foxits_4", Game_Statistic.Bonus_Foxits_4);
                    foreach (Units Unit in Game_Statistic.GS.AllUnits)
                    {
                        Unit.CheckUpgradeDamage();
                    }
                    break;
                case 6500:
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Fox_5, true);
                    Game_Statistic.Bonus_Cost_Special_Skill = 2;
                    // The cost labels are rewritten to 25, 50 and 25 to match the new multiplier.
                    // Label 1 is skipped while the clamp attack is active, because mineral pack 5
                    // hides it.
                    if (!Game_Statistic.Activate_Clamp_Attack)
                    {
                        Game_Statistic.GS.Text_Cost_SpecialSkill_1.GetComponent<UILabel>().text = 25 + "";
                    }
                    Game_Statistic.GS.Text_Cost_SpecialSkill_2.GetComponent<UILabel>().text = 50 + "";
                    Game_Statistic.GS.Text_Cost_SpecialSkill_4.GetComponent<UILabel>().text = 25 + "";
                    Game_Statistic.Bonus_Foxits_5 = true;
                    ObscuredPrefs.SetBool("Bonus_Foxits_5", Game_Statistic.Bonus_Foxits_5);
                    break;
                // Grants every Foxit bonus at once, including bonus 6, and stores each flag.
                case 14000:
                    Game_Statistic.Bonus_Drones_Damage_Donate = 2;
                    Game_Statistic.Bonus_Cost_Upgrade = 2;
                    Game_Statistic.Bonus_Cost_Special_Skill = 2;
                    if (!Game_Statistic.Activate_Clamp_Attack)
                    {
                        Game_Statistic.GS.Text_Cost_SpecialSkill_1.GetComponent<UILabel>().text = 25 + "";
                    }
                    Game_Statistic.GS.Text_Cost_SpecialSkill_2.GetComponent<UILabel>().text = 50 + "";
                    Game_Statistic.GS.Text_Cost_SpecialSkill_4.GetComponent<UILabel>().text = 25 + "";
                    Game_Statistic.Bonus_1_Ads = true;
                    Game_Statistic.Bonus_Foxits_2 = true;
                    Game_Statistic.Bonus_Foxits_3 = true;
                    Game_Statistic.Bonus_Foxits_4 = true;
                    Game_Statistic.Bonus_Foxits_5 = true;
                    Game_Statistic.Bonus_Foxits_6 = true;
                    ObscuredPrefs.SetBool("Bonus_1_Ads", Game_Statistic.Bonus_1_Ads);
                    ObscuredPrefs.SetBool("Bonus_Foxits_2", Game_Statistic.Bonus_Foxits_2);
                    ObscuredPrefs.SetBool("Bonus_Foxits_3", Game_Statistic.Bonus_Foxits_3);
                    ObscuredPrefs.SetBool("Bonus_Foxits_4", Game_Statistic.Bonus_Foxits_4);
                    ObscuredPrefs.SetBool("Bonus_Foxits_5", Game_Statistic.Bonus_Foxits_5);
                    ObscuredPrefs.SetBool("Bonus_Foxits_6", Game_Statistic.Bonus_Foxits_6);
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Fox_1, true);
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Fox_2, true);
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Fox_3, true);
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Fox_4, true);
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Fox_5, true);
                    foreach (Units Unit in Game_Statistic.GS.AllUnits)
                    {
                        Unit.CheckUpgradeDamage();
                    }
                    break;
            }

            // Owning the first five bonuses unlocks bonus 6 automatically. For example, buying
            // 6500 after 200, 500, 1200 and 2500 sets Bonus_Foxits_6 and hides its icon.
            if (Game_Statistic.Bonus_1_Ads && Game_Statistic.Bonus_Foxits_2 && Game_Statistic.Bonus_Foxits_3 && Game_Statistic.Bonus_Foxits_4 && Game_Statistic.Bonus_Foxits_5)
            {
                Game_Statistic.Bonus_Foxits_6 = true;
                ObscuredPrefs.SetBool("Bonus_Foxits_6", Game_Statistic.Bonus_Foxits_6);
                NGUITools.SetActive(Game_Statistic.GS.Icon_Bonus_Fox_6, false);
            }

            // The first purchase is doubled: buying 500 adds 1000, and every later 500 adds 500.
            // The flag is stored at once, so the doubling applies only once.
            if (firstTimeBuy)
            {
                Game_Statistic.Foxit += Foxit_BuyID.Foxit_buy_count * 2;
                firstTimeBuy = false;
                ObscuredPrefs.SetBool("firstTimeBuy", false);
                NGUITools.SetActive(Text_FirstBuy.gameObject, false);
            }
            else
            {
                Game_Statistic.Foxit += Foxit_BuyID.Foxit_buy_count;
            }
            // The balance is saved before the label is refreshed and Block is cleared;
            // CheckAvailableBuyForFoxit then updates what can be bought.
            ObscuredPrefs.SetInt("Foxit", Game_Statistic.Foxit);
            Game_Statistic.GS.TextFoxit();
            Foxit_BuyID.Block = false;
            Game_Statistic.GS.CheckAvailableBuyForFoxit();
        }
        else if (itsMinerals)
        {
            Game_Statistic.GS.Text_Info_Bonus_Mineral.text = Localization.Get("Buy_Accept");
            Game_Statistic.GS.Texture_Select_Buy_Mineral.transform.localPosition = new Vector3(0, -1000, 0);
            // Mineral packs are numbered 1 to 6, not by amount.
            switch (Mineral_BuyID.Mineral_buy_count)
            {
                case 1:
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Fox_1, true);
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Min_1, true);
                    Game_Statistic.Bonus_1_Ads = true;
                    ObscuredPrefs.SetBool("Bonus_1_Ads", Game_Statistic.Bonus_1_Ads);
                    break;
                case 2:
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Min_2, true);
                    // Sets Screen.sleepTimeout for the running session as well as storing the
                    // flag.
                    Screen.sleepTimeout = SleepTimeout.NeverSleep;
                    Game_Statistic.Bonus_Mineral_2 = true;
                    ObscuredPrefs.SetBool("Bonus_Mineral_2", Game_Statistic.Bonus_Mineral_2);
                    break;
                case 3:
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Min_3, true);
                    Game_Statistic.Bonus_Mineral_3 = true;
                    ObscuredPrefs.SetBool("Bonus_Mineral_3", Game_Statistic.Bonus_Mineral_3);
                    break;
                case 4:
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Min_4, true);
                    // Sets the click-damage multiplier, then has CheckDPS recompute the displayed
                    // damage.
                    Game_Statistic.Bonus_Click_Damage_Donate = 2;
                    Game_Statistic.GS.CheckDPS();
                    Game_Statistic.Bonus_Mineral_4 = true;
                    ObscuredPrefs.SetBool("Bonus_Mineral_4", Game_Statistic.Bonus_Mineral_4);
                    break;
                case 5:
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Min_5, true);
                    // Activating the clamp attack tints the timer's parent sprite yellow, clears
                    // the timer text and hides skill 1's cost label.
                    Game_Statistic.Activate_Clamp_Attack = true;
                    ObscuredPrefs.SetBool("Activate_Clamp_Attack", Game_Statistic.Activate_Clamp_Attack);
                    Game_Statistic.GS.Text_timer_Clamp_Attack.transform.parent.GetComponent<UISprite>().color = Color.yellow;
                    Game_Statistic.GS.Text_timer_Clamp_Attack.text = "";
                    NGUITools.SetActive(Game_Statistic.GS.Text_Cost_SpecialSkill_1, false);
                    Game_Statistic.Bonus_Mineral_5 = true;
                    ObscuredPrefs.SetBool("Bonus_Mineral_5", Game_Statistic.Bonus_Mineral_5);
                    break;
                case 6:
                    // Pack 6 applies every mineral bonus at once, including bonus 6, and hides the
                    // bonus-6 icon directly.
                    Game_Statistic.Bonus_Click_Damage_Donate = 2;
                    Game_Statistic.GS.CheckDPS();
                    Screen.sleepTimeout = SleepTimeout.NeverSleep;
                    Game_Statistic.Activate_Clamp_Attack = true;
                    ObscuredPrefs.SetBool("Activate_Clamp_Attack", Game_Statistic.Activate_Clamp_Attack);
                    Game_Statistic.GS.Text_timer_Clamp_Attack.transform.parent.GetComponent<UISprite>().color = Color.yellow;
                    Game_Statistic.GS.Text_timer_Clamp_Attack.text = "";
                    NGUITools.SetActive(Game_Statistic.GS.Text_Cost_SpecialSkill_1, false);
                    Game_Statistic.Bonus_1_Ads = true;
                    Game_Statistic.Bonus_Mineral_2 = true;
                    Game_Statistic.Bonus_Mineral_3 = true;
                    Game_Statistic.Bonus_Mineral_4 = true;
                    Game_Statistic.Bonus_Mineral_5 = true;
                    Game_Statistic.Bonus_Mineral_6 = true;

                    ObscuredPrefs.SetBool("Bonus_1_Ads", Game_Statistic.Bonus_1_Ads);
                    ObscuredPrefs.SetBool("Bonus_Mineral_2", Game_Statistic.Bonus_Mineral_2);
                    ObscuredPrefs.SetBool("Bonus_Mineral_3", Game_Statistic.Bonus_Mineral_3);
                    ObscuredPrefs.SetBool("Bonus_Mineral_4", Game_Statistic.Bonus_Mineral_4);
                    ObscuredPrefs.SetBool("Bonus_Mineral_5", Game_Statistic.Bonus_Mineral_5);
                    ObscuredPrefs.SetBool("Bonus_Mineral_6", Game_Statistic.Bonus_Mineral_6);
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Min_1, true);
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Min_2, true);
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Min_3, true);
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Min_4, true);
                    NGUITools.SetActive(Game_Statistic.GS.Galka_Min_5, true);
                    NGUITools.SetActive(Game_Statistic.GS.Icon_Bonus_Mineral_6, false);
                    break;
            }

            // Follows the same rule as the Foxit branch: owning the first five mineral bonuses
            // unlocks bonus 6.
            if (Game_Statistic.Bonus_1_Ads && Game_Statistic.Bonus_Mineral_2 && Game_Statistic.Bonus_Mineral_3 && Game_Statistic.Bonus_Mineral_4 && Game_Statistic.Bonus_Mineral_5)
            {
                Game_Statistic.Bonus_Mineral_6 = true;
                ObscuredPrefs.SetBool("Bonus_Mineral_6", Game_Statistic.Bonus_Mineral_6);
                NGUITools.SetActive(Game_Statistic.GS.Icon_Bonus_Mineral_6, false);
            }

            if (firstTimeBuyMinerals)
            {
                // AddMineral is evaluated separately for the balance and for the collected-mineral
                // statistic. A first purchase of pack 3 adds ValueBuyMineral_3 * 2 to both.
                Game_Statistic.Mineral += AddMineral(2) * 2;
                Game_Statistic.Stat_Value_Collected_Mineral += AddMineral(2) * 2;
                // Int addition wraps to a negative value on overflow, and any result below -1 is
                // reset to 2147483646. For example, 2147483000 + 1000 wraps to -2147483296 and
                // becomes 2147483646.
                if (Game_Statistic.Stat_Value_Collected_Mineral < -1) Game_Statistic.Stat_Value_Collected_Mineral = 2147483646;
                ObscuredPrefs.SetInt("Stat_Value_Collected_Mineral", Game_Statistic.Stat_Value_Collected_Mineral);
                firstTimeBuyMinerals = false;
                ObscuredPrefs.SetBool("firstTimeBuyMinerals", false);
                NGUITools.SetActive(Text_FirstBuyMinerals.gameObject, false);
            }
            else
            {
                Game_Statistic.Mineral += AddMineral(1);
                Game_Statistic.Stat_Value_Collected_Mineral += AddMineral(1);
                if (Game_Statistic.Stat_Value_Collected_Mineral < -1) Game_Statistic.Stat_Value_Collected_Mineral = 2147483646;
                ObscuredPrefs.SetInt("Stat_Value_Collected_Mineral", Game_Statistic.Stat_Value_Collected_Mineral);
            }
            if (Game_Statistic.Mineral < -1) Game_Statistic.Mineral = 2147483646;
            // One formatted string is assigned to three labels through chained assignment;
            // "{0:#,###0}" groups thousands, so 1234567 shows as 1,234,567 in a culture that uses
            // commas.
            Game_Statistic.GS.Text_Mineral_Talants.text = Game_Statistic.GS.Text_Mineral_root_talant.text = Game_Statistic.GS.Text_Mineral_BuyPanel.text = string.Format("{0:#,###0}", Game_Statistic.Mineral);

            ObscuredPrefs.SetInt("Mineral", Game_Statistic.Mineral);
            Mineral_BuyID.Block = false;
            Game_Statistic.GS.CheckMineralBuyText();
            Game_Statistic.GS.StatText();
            // Clears the selection by showing the null button and hiding every mineral buy button.
            NGUITools.SetActive(Button_Buy_Null, true);
            foreach (GameObject Button_buy in Buttons_Buy_Min)
            {
                NGUITools.SetActive(Button_buy, false);
            }
        }
    }

    /// <summary>
    /// The argument is only a fallback. For counts 1 to 6 it is replaced by the matching
    /// Game_Statistic.ValueBuyMineral_N, so AddMineral(2) and AddMineral(1) return the same pack
    /// size and the caller does the doubling. Any other count returns the argument unchanged.
    /// </summary>
    public int AddMineral(int value)
    {
        switch (Mineral_BuyID.Mineral_buy_count)
        {
            case 1:
                value = Game_Statistic.ValueBuyMineral_1;
                break;
            case 2:
                value = Game_Statistic.ValueBuyMineral_2;
                break;
            case 3:
                value = Game_Statistic.ValueBuyMineral_3;
                break;
            case 4:
                value = Game_Statistic.ValueBuyMineral_4;
                break;
            case 5:
                value = Game_Statistic.ValueBuyMineral_5;
                break;
            case 6:
                value = Game_Statistic.ValueBuyMineral_6;
                break;
        }

        return value;
    }

    private void OnFail(string errorcode)
    {
        // Only "error_request_fail" has extra handling, clearing fastrepeatpurchase; every code,
        // known or not, then falls through to the shared cancel handling.
        switch (errorcode)
        {
            case "error_wrong_hash":
                break;
            case "error_request_fail":
                if (fastrepeatpurchase)
                {
                    fastrepeatpurchase = false;
                }
                break;
        }
        // The callback cannot tell which kind of purchase failed, so it writes the cancel text to
        // both info labels and clears both Block flags.
        Game_Statistic.GS.Text_Info_Bonus_Foxits.text = Game_Statistic.GS.Text_Info_Bonus_Mineral.text = Localization.Get("Buy_Cancel");
        Foxit_BuyID.Block = false;
        Mineral_BuyID.Block = false;
    }

    /// <summary>
    /// Raised by the store before any receipt check; its reset matches the one in OnFail.
    /// </summary>
    private void onPurchaseFailed(PurchaseFailedEvent e)
    {
        Game_Statistic.GS.Text_Info_Bonus_Foxits.text = Game_Statistic.GS.Text_Info_Bonus_Mineral.text = Localization.Get("Buy_Cancel");
        Foxit_BuyID.Block = false;
        Mineral_BuyID.Block = false;
    }
    private void onInitialised(UnibillState result)
    {
        if (result == UnibillState.SUCCESS)
        {
            IsInitialised = true;
        }
    }
    /// <summary>
    /// Removes the three handlers added in Awake, so a disabled or destroyed instance no longer
    /// receives billing callbacks.
    /// </summary>
    public void OnDisable()
    {
        Unibiller.onBillerReady -= onInitialised;
        Unibiller.onPurchaseComplete -= onPurchaseCompleted;
        Unibiller.onPurchaseFailed -= onPurchaseFailed;
    }
}
