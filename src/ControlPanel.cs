using UnityEngine;

/// <summary>
/// A panel tagged "Panel": its button opens it as the current panel, and ClosePanel hides it and
/// gives the current place back to the panel that was open before it.
/// </summary>
public class ControlPanel : MonoBehaviour
{
	private Vector3 ClosePosition = new Vector3(2000,30,0);	// hide position

	public void OpenPanel()
	{
		NGUITools.SetActive(gameObject, true);
		if (Game_Statistic.OpenPanel != null)
		{
			Game_Statistic.PrevOpenPanel = Game_Statistic.OpenPanel;
		}
		Game_Statistic.OpenPanel = gameObject;
		transform.localPosition = Vector3.zero;
	}

	public void ClosePanel()
	{
		transform.localPosition = ClosePosition;
		NGUITools.SetActive(gameObject, false);
		// The panel before this one becomes current again once; after that no panel is open.
		if (Game_Statistic.PrevOpenPanel != null && Game_Statistic.PrevOpenPanel != gameObject)
		{
			Game_Statistic.OpenPanel = Game_Statistic.PrevOpenPanel;
		}
		else
		{
			Game_Statistic.OpenPanel = null;
		}
		Game_Statistic.PrevOpenPanel = null;
	}
}
