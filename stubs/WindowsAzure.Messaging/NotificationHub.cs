// Stand-in of the WindowsAzure.Messaging binding (Azure Notification Hubs for Android): no service is reached.
using System;
using Android.Content;
using Android.Runtime;

namespace WindowsAzure.Messaging
{
    [Register("com/microsoft/windowsazure/messaging/NotificationHub", DoNotGenerateAcw = true)]
    public class NotificationHub : Java.Lang.Object
    {
        public NotificationHub(string notificationHubPath, string connectionString, Context context)
        {
        }

        /// <summary>
        /// Registers the device's push handle; the stand-in answers with a new registration id.
        /// </summary>
        public virtual NativeRegistration Register(string pnsHandle, params string[] tags)
        {
            return new NativeRegistration(Guid.NewGuid().ToString());
        }
    }

    [Register("com/microsoft/windowsazure/messaging/Registration", DoNotGenerateAcw = true)]
    public abstract class Registration : Java.Lang.Object
    {
        protected Registration(string registrationId)
        {
            RegistrationId = registrationId;
        }

        public virtual string RegistrationId { get; }
    }

    [Register("com/microsoft/windowsazure/messaging/NativeRegistration", DoNotGenerateAcw = true)]
    public class NativeRegistration : Registration
    {
        internal NativeRegistration(string registrationId) : base(registrationId)
        {
        }
    }
}
