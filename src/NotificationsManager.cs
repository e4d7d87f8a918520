/*
 * Schedules one reminder under reminderId, reminderDelaySeconds after scheduling (86400, one day,
 * by default), with the current language's title and text; Start does so only while
 * notificationsOn, and ChangeNotificationsAccordingToLanguage cancels and resends it so the text
 * follows a new language.
 */
using UnityEngine;
using MO.Localization;

/// <summary>
/// Schedules the game's daily reminder on the device while notifications are on.
/// </summary>
public class NotificationsManager : MonoBehaviour
{
    public int reminderId = 1;
    public long reminderDelaySeconds = 86400;

    void Start()
    {
        if (GlobalVariables.notificationsOn)
        {
            ScheduleReminder();
        }
    }

    public void ChangeNotificationsAccordingToLanguage()
    {
        if (GlobalVariables.notificationsOn)
        {
            CancelAllNotificationsLocaly();
            ScheduleReminder();
        }
    }

    public void CancelAllNotificationsLocaly()
    {
        LocalNotification.CancelNotification(reminderId);
    }

    void ScheduleReminder()
    {
        LocalNotification.SendNotification(reminderId, reminderDelaySeconds, LanguageManager.notificationTitle, LanguageManager.notificationText);
    }
}
