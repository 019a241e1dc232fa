// Stand-in for Native Toolkit local notifications: scheduled notifications are logged; the app is never
// launched from one.
using UnityEngine;

public static class NativeToolkit
{
	public static void ScheduleLocalNotification(string title, string message, int id, int delayInMinutes, string sound, bool vibrate, string smallIcon, string largeIcon)
	{
		Debug.Log("NativeToolkit ScheduleLocalNotification id=" + id + " in " + delayInMinutes + " min: " + title + " / " + message);
	}

	public static void ClearAllLocalNotifications()
	{
		Debug.Log("NativeToolkit ClearAllLocalNotifications");
	}

	public static bool WasLaunchedFromNotification()
	{
		return false;
	}
}
