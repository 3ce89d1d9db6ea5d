/*
 * Maps Java class names in one Java package to managed types so the runtime can resolve them.
 * RegisterPackages gives TypeManager the package prefix and a lookup delegate. When that delegate
 * gets a Java class name, it builds its name table on first use and passes it to Lookup, which
 * turns the matched managed type name into a Type.
 */
using System;
using Android.Runtime;

namespace Java.Interop {

	class __TypeRegistrations {

		/// <summary>
		/// Filled on the first lookup, not at registration; each entry is a Java class path and a
		/// managed type name joined by a colon.
		/// </summary>
		static string[] package_com_microsoft_windowsazure_messaging_mappings;

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new [] { "com/microsoft/windowsazure/messaging" }, new Converter<string, Type>[] {
				lookup_com_microsoft_windowsazure_messaging_package,
			});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string type = TypeManager.LookupTypeMapping (mappings, javaType);
			// A class with no matching entry yields null without calling Type.GetType.
			return type == null ? null : Type.GetType (type);
		}

		static Type lookup_com_microsoft_windowsazure_messaging_package (string klass)
		{
			if (package_com_microsoft_windowsazure_messaging_mappings == null) {
				package_com_microsoft_windowsazure_messaging_mappings = new string[] {
					"com/microsoft/windowsazure/messaging/ConnectionString:WindowsAzure.Messaging.ConnectionString",
					"com/microsoft/windowsazure/messaging/NativeRegistration:WindowsAzure.Messaging.NativeRegistration",
					"com/microsoft/windowsazure/messaging/NotificationHub:WindowsAzure.Messaging.NotificationHub",
					"com/microsoft/windowsazure/messaging/NotificationHubException:WindowsAzure.Messaging.NotificationHubException",
					"com/microsoft/windowsazure/messaging/NotificationHubResourceNotFoundException:WindowsAzure.Messaging.NotificationHubResourceNotFoundException",
					"com/microsoft/windowsazure/messaging/NotificationHubUnauthorizedException:WindowsAzure.Messaging.NotificationHubUnauthorizedException",
					"com/microsoft/windowsazure/messaging/Registration:WindowsAzure.Messaging.Registration",
					"com/microsoft/windowsazure/messaging/TemplateRegistration:WindowsAzure.Messaging.TemplateRegistration",
				};
			}

			return Lookup (package_com_microsoft_windowsazure_messaging_mappings, klass);
		}
	}
}
