/*
 * Shows one achievement entry in an NGUI list: a click moves the shared highlight under it, shows
 * the reward button or the done label according to its state, stores it as the static selection
 * and fills the quest and reward labels. Entry number 0 selects itself on Start.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Achievements : MonoBehaviour
{
	
	public ObscuredBool open;
	public ObscuredBool GetReward;
	public ObscuredInt number;
	public ObscuredInt reward;
	public ObscuredInt type_ach;
	
	 
	public UILabel Text_Reward;
	public UILabel Text_Quest;

	public static Achievements Selected_Ach;
	
	public GameObject Button_Get_Reward;
	public GameObject Text_Done_Ach;
	
	public GameObject SelectedAch;
	
    public double need;
	
		
	void Start()
	{
		need = System.Math.Round(need);
		if(number == 0)
			OnClick();
	}
	public void OnClick()
	{
		SelectedAch.transform.parent = transform;
		SelectedAch.transform.localPosition = Vector3.zero;
		
        // A collected reward takes precedence over open; an achievement that is neither open nor
        // collected shows neither control.
        if (GetReward) {
            NGUITools.SetActive(Button_Get_Reward, false);
            NGUITools.SetActive(Text_Done_Ach, true);
        } else if (open) {
            NGUITools.SetActive(Button_Get_Reward, true);
            NGUITools.SetActive(Text_Done_Ach, false);
        } else {
            NGUITools.SetActive(Button_Get_Reward, false);
            NGUITools.SetActive(Text_Done_Ach, false);
        }
		
		Selected_Ach = this;
		AchText();
		Text_Reward.text = "[00FF00FF]" + reward;
	}
	public void AchText()
	{
		// These types show need as a whole number with group separators, e.g. 1234567.4 becomes
		// 1,234,567 under an English culture, and the localized template receives it as its first
		// argument.
		if(type_ach == 1 || type_ach == 5 || type_ach == 6 || type_ach == 7 || type_ach == 11
		    || type_ach == 12)
			Text_Quest.text = string.Format(Localization.Get("ach_type_" + type_ach), string.Format("{0:#,###0}", System.Math.Round(need)));
		else if(type_ach == 2 || type_ach == 8)
			Text_Quest.text = string.Format(Localization.Get("ach_type_" + type_ach), DoubleToText.CheckNumber(need));
		else
			Text_Quest.text = string.Format(Localization.Get("ach_type_" + type_ach), DoubleToText.CheckNumber(need));
	}
}
