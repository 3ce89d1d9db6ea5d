using System;

namespace Jalreza.XNA
{
    /// <summary>
    /// Push and local notifications. Start registers with the push hub named by
    /// NotificationHubName and ConnectionString. A local notification with the id of a pending
    /// one replaces it. The base schedules nothing; a platform service does.
    /// </summary>
    public abstract class PushService
    {
        public string NotificationHubName { get; set; }

        public string ConnectionString { get; set; }

        public abstract void Start(object token);

        public virtual void CreateLocalNotification(int id, string message, DateTime date, string sound = null)
        {
        }

        public virtual void CancellLocalNotification(int id)
        {
        }
    }
}
