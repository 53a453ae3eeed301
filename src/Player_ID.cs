/*
 * Gives the player a random ID once and saves it; Random.Range's exclusive upper bound keeps it
 * between 1 and 2147483645, so the stored 0 always means that no ID has been assigned yet.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Player_ID : MonoBehaviour {

    public UILabel Text_ID;
    public static ObscuredInt ID_Player;

    void Awake() // Выдача рандомного ID для игрока
    {
        ID_Player = ObscuredPrefs.GetInt("ID_Player", 0);

        if(ID_Player==0)
        {
            ID_Player = Random.Range(1,2147483646);
            ObscuredPrefs.SetInt("ID_Player", ID_Player);
        }
        Text_ID.text = "id: " + ID_Player;
    }
}
