// Stand-in for the Ultimate Mobile plug-in's local notifications (a device service): it logs the
// notification and its delay instead of scheduling it on a phone.
namespace SA.Common.Pattern
{
    public class Singleton<T> where T : new()
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new T();
                }
                return instance;
            }
        }
    }
}

public class UM_NotificationController
{
    public void ScheduleLocalNotification(string title, string message, int seconds)
    {
        UnityEngine.Debug.Log("Notification dans " + seconds + " s : " + title + " - " + message);
    }
}
