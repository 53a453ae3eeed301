/*
 * Holds the talent upgrade panel's icon and labels, and exposes the last awakened instance through
 * the static PUT.
 */
using UnityEngine;

public class Panel_Upgrade_Talant : MonoBehaviour {

    public UISprite Icon_Talant;
    public UILabel Text_Name_Talant, Text_Info, Text_MaxLevel, Text_Current_Level, Text_Next_Level;

    public static Panel_Upgrade_Talant PUT;

    void Awake()
    {
        PUT = this;
    }
}
