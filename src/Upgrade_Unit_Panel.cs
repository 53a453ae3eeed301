using UnityEngine;

/// <summary>
/// The unit panel's handle: Game_Statistic colours the unit prices once a second while Panel is open.
/// </summary>
public class Upgrade_Unit_Panel : MonoBehaviour
{
	public static Upgrade_Unit_Panel UP;
	public GameObject Panel;

	void Awake()
	{
		UP = this;
	}

	/// <summary>
	/// A price that the gold covers is white, one that it does not almostRed.
	/// </summary>
	public void CheckColor()
	{
		foreach (Units unit in Game_Statistic.GS.AllUnits)
		{
			if (Game_Statistic.Gold >= unit.Cost * Game_Statistic.Talant_27_number)
				unit.Text_Cost.color = Color.white;
			else
				unit.Text_Cost.color = Game_Statistic.GS.almostRed;
		}
	}
}
