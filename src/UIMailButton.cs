/*
 * Builds a support email from device details and the player's id, URL-escapes the subject and
 * body, and hands them to the system mail client through a mailto link.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIMailButton : MonoBehaviour {
	
	public void SendEmail() { // функция для отправки письма
		string email = "support@mail.example";
		string subject = MyEscapeURL("Galaxy War Clicker 1.1");
		string VersionDevice = "deviceModel " + SystemInfo.deviceModel + " \n " +
								"operatingSystem " + SystemInfo.operatingSystem + " \n " + 
								"deviceName " + SystemInfo.deviceName + " \n " + 
								"graphicsDeviceName " + SystemInfo.graphicsDeviceName + " \n " + 
								"graphicsMemorySize " + SystemInfo.graphicsMemorySize + " \n " +
								"graphicsDeviceVersion " + SystemInfo.graphicsDeviceVersion + " \n " +
								"processorCount " + SystemInfo.processorCount + " \n " +
								"systemMemorySize " + SystemInfo.systemMemorySize + " \n " +
								"id " + Player_ID.ID_Player +
								" \n";
		
		// The empty lines after "Text:" leave room for the user's message above the device report.
		string body = MyEscapeURL("Text: \r\n \r\n \r\n \r\n \r\n \r\n" + VersionDevice);
		
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	
	private string MyEscapeURL (string url) { // для корректировки текста для отправки
        // EscapeURL turns spaces into plus signs, which a mailto link would show literally, so
        // they become %20.
        return WWW.EscapeURL(url).Replace("+","%20");
	}
}
