/*
 * A buy-button component for one Foxit pack. Each instance holds its pack size, and Buy copies it
 * into the static Foxit_buy_count that Foxit_Buy reads when the purchase completes. SelectBuy
 * highlights this pack, shows only its buy button and picks the info text according to whether the
 * tier's bonus is already owned.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes; 

public class Foxit_BuyID : MonoBehaviour
{
    /// <summary>
    /// A per-button pack size, matched against the 200, 500, 1200, 2500, 6500 and 14000 cases here
    /// and in Foxit_Buy.OnSuccess.
    /// </summary>
    public ObscuredInt buy_crystal_count;
	public static ObscuredInt Foxit_buy_count;
    /// <summary>
    /// Shared by all Foxit buttons; while a purchase is pending, Buy does nothing.
    /// </summary>
    public static ObscuredBool Block;

	public GameObject thisButtonBuy;
	public GameObject[] otherButtonBuy;
	
    public void Buy()
    {
        if (!Block)
        {
            // Copied to the static field before the coroutine starts, because the completion
            // callback has no other link to this button.
            Foxit_buy_count = buy_crystal_count;
            StartCoroutine(Foxit_Buy.FB.StartPurchase());
        }
    }
	
	public void SelectBuy()
	{
		Game_Statistic.GS.SoundGame[0].Play();
		// Reparents the shared highlight under this button, then places it 187 units below the
		// button's origin.
		Game_Statistic.GS.Texture_Select_Buy_Foxit.parent = transform;
		Game_Statistic.GS.Texture_Select_Buy_Foxit.localPosition = new Vector3(0, -187, 0);	
		NGUITools.SetActive(thisButtonBuy, true);
		
		foreach(GameObject Button_buy in otherButtonBuy)
		{
			NGUITools.SetActive(Button_buy, false);
		}
		
		// If the tier's bonus is already owned, the plain info text is shown; otherwise the text
		// describing the bonus appears. A size matching no case leaves the label unchanged.
		switch(buy_crystal_count)
		{
			case 200:
				if(Game_Statistic.Bonus_1_Ads)
				{
					Game_Statistic.GS.Text_Info_Bonus_Foxits.text = Localization.Get("Info_Donate_Fox_1");
				}
				else
				{
					Game_Statistic.GS.Text_Info_Bonus_Foxits.text = Localization.Get("Info_Donate_Fox_bonus_1");
				}
			break;
			
			case 500:
				if(Game_Statistic.Bonus_Foxits_2)
				{
					Game_Statistic.GS.Text_Info_Bonus_Foxits.text = Localization.Get("Info_Donate_Fox_2");
				}
				else
				{
					Game_Statistic.GS.Text_Info_Bonus_Foxits.text = Localization.Get("Info_Donate_Fox_bonus_2");
				}
			break;
			
			case 1200:
				if(Game_Statistic.Bonus_Foxits_3)
				{
					Game_Statistic.GS.Text_Info_Bonus_Foxits.text = Localization.Get("Info_Donate_Fox_3");
				}
				else
				{
					Game_Statistic.GS.Text_Info_Bonus_Foxits.text = Localization.Get("Info_Donate_Fox_bonus_3");
				}
			break;
			
			case 2500:
				if(Game_Statistic.Bonus_Foxits_4)
				{
					Game_Statistic.GS.Text_Info_Bonus_Foxits.text = Localization.Get("Info_Donate_Fox_4");
				}
				else
				{
					Game_Statistic.GS.Text_Info_Bonus_Foxits.text = Localization.Get("Info_Donate_Fox_bonus_4");
				}
			break;
			
			case 6500:
				if(Game_Statistic.Bonus_Foxits_5)
				{
					Game_Statistic.GS.Text_Info_Bonus_Foxits.text = Localization.Get("Info_Donate_Fox_5");
				}
				else
				{
					Game_Statistic.GS.Text_Info_Bonus_Foxits.text = Localization.Get("Info_Donate_Fox_bonus_5");
				}
			break;
			
			case 14000:
				if(Game_Statistic.Bonus_Foxits_6)
				{
					Game_Statistic.GS.Text_Info_Bonus_Foxits.text = Localization.Get("Info_Donate_Fox_6");
				}
				else
				{
					Game_Statistic.GS.Text_Info_Bonus_Foxits.text = Localization.Get("Info_Donate_Fox_bonus_6");
				}
			break;
		}
	}
}
