/*
 * Gives a one-time 25 Foxit reward the first time each of two store links is opened, and keeps the
 * claimed flags in ObscuredPrefs. Awake, both link methods and CheckBonusText hide the labels of
 * claimed bonuses, and once both are claimed the panel is rearranged. Two more methods only open
 * community pages.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Link : MonoBehaviour {
    /// <summary>
    /// Only instances with this set reload the flags and adjust labels in Awake; other instances
    /// leave the shared statics as they are.
    /// </summary>
    public ObscuredBool canCheck;

    /// <summary>
    /// Static, so every Link instance reads and writes the same claimed state.
    /// </summary>
    public static ObscuredBool bonus_for_speed;
    public static ObscuredBool bonus_for_fantasy;

    public UILabel Text_Bonus_Fantasy;
    public UILabel Text_Bonus_Speed;
    public UILabel Text_Bonus_1;
    public UILabel Text_Bonus_2;

    public GameObject FantasyClicker_Button;
    void Awake()
    {
        if (canCheck)
        {
            bonus_for_speed = ObscuredPrefs.GetBool("bonus_for_speed", false);
            bonus_for_fantasy = ObscuredPrefs.GetBool("bonus_for_fantasy", false);

            if (bonus_for_fantasy)
            {
                NGUITools.SetActive(Text_Bonus_Fantasy.gameObject, false);
            }
            if (bonus_for_speed)
            {
                NGUITools.SetActive(Text_Bonus_Speed.gameObject, false);
            }
            CheckBonusText();
        }
    }
    public void OpenURL_SpeedClicker()
    {
        Application.OpenURL("market://details?id=com.example.Click");
        // The store page opens on every press, but this block runs only while the flag is false,
        // so the reward is given once per bonus.
        if (!bonus_for_speed)
        {
            Game_Statistic.Foxit += 25;
            // The new Foxit total is saved, and then the on-screen counter is refreshed through
            // the shared Game_Statistic instance.
            ObscuredPrefs.SetInt("Foxit", Game_Statistic.Foxit);
            Game_Statistic.GS.TextFoxit();

            bonus_for_speed = true;
            ObscuredPrefs.SetBool("bonus_for_speed", true);
            NGUITools.SetActive(Text_Bonus_Speed.gameObject, false);
            CheckBonusText();
        }
    }
    public void OpenURL_FantasyClicker()
    {
        Application.OpenURL("market://details?id=com.example.Fantasyclicker");
        if (!bonus_for_fantasy)
        {
            Game_Statistic.Foxit += 25;
            ObscuredPrefs.SetInt("Foxit", Game_Statistic.Foxit);
            Game_Statistic.GS.TextFoxit();

            bonus_for_fantasy = true;
            ObscuredPrefs.SetBool("bonus_for_fantasy", true);
            NGUITools.SetActive(Text_Bonus_Fantasy.gameObject, false);
            CheckBonusText();
        }
    }
    public void CheckBonusText()
    {
        // With only one bonus claimed nothing changes here; with both, the fantasy button moves to
        // (-80, 100, 0) and all four bonus labels are hidden.
        if(bonus_for_speed && bonus_for_fantasy)
        {
            FantasyClicker_Button.transform.localPosition = new Vector3(-80, 100, 0);
            NGUITools.SetActive(Text_Bonus_1.gameObject, false);
            NGUITools.SetActive(Text_Bonus_2.gameObject, false);
            NGUITools.SetActive(Text_Bonus_Fantasy.gameObject, false);
            NGUITools.SetActive(Text_Bonus_Speed.gameObject, false);
        }
    }
    public void VK_Group()
    {
        Application.OpenURL("https://community.example/group");
    }
    public void VK_Author()
    {
        Application.OpenURL("https://community.example/author");
    }
}
