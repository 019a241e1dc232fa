// Stand-in for Native Toolkit local notifications: scheduled notifications are logged and kept in
// Notifications (stand-in only) until cleared; the app is never launched from one.
using System.Collections.Generic;
using UnityEngine;

public static class NativeToolkit
{
	public class ScheduledNotification
	{
		public string title;
		public string message;
		public int id;
		public int delayInMinutes;
	}

	/// <summary>Stand-in only: the notifications now scheduled.</summary>
	public static readonly List<ScheduledNotification> Notifications = new List<ScheduledNotification>();

	public static void ScheduleLocalNotification(string title, string message, int id, int delayInMinutes, string sound, bool vibrate, string smallIcon, string largeIcon)
	{
		Debug.Log("NativeToolkit ScheduleLocalNotification id=" + id + " in " + delayInMinutes + " min: " + title + " / " + message);
		Notifications.RemoveAll(n => n.id == id);
		Notifications.Add(new ScheduledNotification { title = title, message = message, id = id, delayInMinutes = delayInMinutes });
	}

	public static void ClearAllLocalNotifications()
	{
		Debug.Log("NativeToolkit ClearAllLocalNotifications");
		Notifications.Clear();
	}

	public static bool WasLaunchedFromNotification()
	{
		return false;
	}
}
