/*
 * Checks that the generated __TypeRegistrations of two Java binding assemblies, once their static
 * RegisterPackages method is invoked by reflection, let TypeManager map a Java class name to its
 * managed binding type. It also checks that an unknown name maps to null.
 */
using System;
using System.Reflection;
using Android.Runtime;
using Xunit;

namespace BattlePillars.Tests
{
    public class BindingsTests
    {
        [Fact]
        public void AzureRegistrationsMapJavaNamesToTheirManagedTypes()
        {
            // The registrations class is found by name in the assembly that holds a binding type.
            // RegisterPackages is public and static, so it is invoked with no instance and no
            // arguments, before any lookup is made.
            Type registrations = typeof(WindowsAzure.Messaging.NotificationHub).Assembly.GetType("Java.Interop.__TypeRegistrations");
            registrations.GetMethod("RegisterPackages", BindingFlags.Public | BindingFlags.Static).Invoke(null, null);

            Assert.Equal(typeof(WindowsAzure.Messaging.NotificationHub), TypeManager.GetJavaToManagedType("com/microsoft/windowsazure/messaging/NotificationHub"));
            Assert.Null(TypeManager.GetJavaToManagedType("com/microsoft/windowsazure/messaging/NoSuchClass"));
        }

        [Fact]
        public void BeldarexRegistrationsResolveNestedClasses()
        {
            Type registrations = typeof(Beldarex.BelsaVex).Assembly.GetType("Java.Interop.__TypeRegistrations");
            registrations.GetMethod("RegisterPackages", BindingFlags.Public | BindingFlags.Static).Invoke(null, null);

            // The '$' in the Java name marks a nested class, and it resolves to the managed nested
            // type ConnectThread inside BelsaVexCore.
            Assert.Equal(typeof(Beldarex.BelsaVexCore.ConnectThread), TypeManager.GetJavaToManagedType("com/beldarex/BelsaVexCore$ConnectThread"));
        }
    }
}
