// Stand-in of Android's API (Xamarin.Android's Mono.Android): namespaces the code only names in using directives.
namespace Android.Database { internal static class __NamespaceAnchor { } }
namespace Android.Graphics.Drawables.Shapes { internal static class __NamespaceAnchor { } }
namespace Android.Hardware { internal static class __NamespaceAnchor { } }
namespace Android.Media { internal static class __NamespaceAnchor { } }
namespace Android.Preferences { internal static class __NamespaceAnchor { } }
namespace Android.Provider { internal static class __NamespaceAnchor { } }
namespace Android.Text { internal static class __NamespaceAnchor { } }
namespace Java.Security { internal static class __NamespaceAnchor { } }
namespace Java.Security.Spec { internal static class __NamespaceAnchor { } }
namespace Java.Text { internal static class __NamespaceAnchor { } }
namespace Java.Util.Zip { internal static class __NamespaceAnchor { } }
