/*
 * Starts play from the opening scene: on the first run it sets the UI language from the system
 * language and saves that the choice is made, then caps the frame rate at 60, plays the fade
 * animation and loads scene 1 after 0.6 seconds.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class LoadLevel : MonoBehaviour {

    public GameObject Sprite_Black;
    public void Go()
    {
        Game_Statistic.LanguageSelected= ObscuredPrefs.GetBool("Language_Selected", false);
        if (!Game_Statistic.LanguageSelected)
        {
            // Only Russian and German are matched; every other system language gets English.
            if (Application.systemLanguage.ToString() == "Russian")
            {
                Localization.language = "Russian";
            }
            else if (Application.systemLanguage.ToString() == "German")
            {
                Localization.language = "German";
            }
            else
            {
                Localization.language = "English";
            }
            ObscuredPrefs.SetBool("Language_Selected", true);
        }
        Application.targetFrameRate = 60;
        Sprite_Black.GetComponent<Animation>().Play();
        Invoke("ChangeScene", 0.6f);
    }
    public void ChangeScene()
    {
        Application.LoadLevel(1);
    }
}
