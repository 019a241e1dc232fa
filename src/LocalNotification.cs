/*
 * Thin static wrapper over the local notification calls of NativeToolkit.
 */
using UnityEngine;

public class LocalNotification
{
    public static void AddSchedule(string title, string message, int id, int delayInMinutes)
    {
        // Only the title, message, id and delay vary; the remaining arguments are fixed for every
        // notification scheduled here.
        NativeToolkit.ScheduleLocalNotification(title, message, id, delayInMinutes, "Se011", false, "ic_notification", "ic_notification_large");
    }

    public static void ClearAll()
    {
        NativeToolkit.ClearAllLocalNotifications();
    }

    public static bool WasLaunchedFromNotification()
    {
        return NativeToolkit.WasLaunchedFromNotification();
    }
    
    public LocalNotification()
    {
    }
}
