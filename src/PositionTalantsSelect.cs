/*
 * Manages one talent slot (positions 1 to 4) in the talent selection screen. Start hides the slot
 * or its buy button according to how many closed talents are left and, if no talent is assigned,
 * loads the saved one. A click sets this slot's talent as the current one in TalantBuy, fills the
 * shared name and info labels and moves the shared selection marker onto this slot.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PositionTalantsSelect : MonoBehaviour {
    public Talant talant;
    public UILabel text_name_talant, text_info_talant;
    public ObscuredInt position_number;

    public GameObject BuyNewTalantButton;
    public UISprite Texture_Talant;

    void Start()
    {
        switch(position_number)
        {
            case 1:
                   // Slot 1 always stays visible; only its buy-new button is hidden when no closed
                   // talents remain.
                   if(Game_Statistic.GS.CloseTalants.Count< 1)
                   {
                       NGUITools.SetActive(BuyNewTalantButton, false);
                   }
                break;
           case 2:
                   // Slots 2 to 4 hide themselves when there are fewer closed talents than their
                   // position, for example with 2 closed talents slots 3 and 4 are hidden.
                   if(Game_Statistic.GS.CloseTalants.Count < 2)
                   {
                       NGUITools.SetActive(this.gameObject, false);
                   }
                break;
           case 3:
                   if(Game_Statistic.GS.CloseTalants.Count < 3)
                   {
                       NGUITools.SetActive(this.gameObject, false);
                   }
                break;
           case 4:
                   if(Game_Statistic.GS.CloseTalants.Count < 4)
                   {
                       NGUITools.SetActive(this.gameObject, false);
                   }
                break;

        }

        if (talant == null)
        {
            // The saved index is read under "position_number_" plus the slot number; with nothing
            // saved it is 0, so AllTalant[0] is used.
            talant = Game_Statistic.GS.AllTalant[ObscuredPrefs.GetInt("position_number_" + position_number, 0)];
            Texture_Talant.spriteName = talant.Icon_Talant.spriteName;
            // The icon is marked as changed so NGUI redraws the new sprite.
            Texture_Talant.MarkAsChanged();
        }
    }
    void OnClick()
    {
        TalantBuy.talant = talant;  // текущий выбранный талант

        // The localized info text is a format string whose {0} is filled with the talent's
        // BasicBonusDamage.
        text_info_talant.text = string.Format(Localization.Get(talant.infoTalant_full), talant.BasicBonusDamage);
        text_name_talant.text = Localization.Get(talant.nameTalant);

        if(!Game_Statistic.GS.BuyTalantButton.activeSelf)
        {
            NGUITools.SetActive(Game_Statistic.GS.BuyTalantButton, true);
        }
        NGUITools.SetActive(Game_Statistic.GS.PositionTalantSelect, true);
        // Reparenting and zeroing the local position puts the shared marker exactly on this slot.
        Game_Statistic.GS.PositionTalantSelect.transform.parent = transform;
        Game_Statistic.GS.PositionTalantSelect.transform.localPosition = Vector3.zero;
    }
}
