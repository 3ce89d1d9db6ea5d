// Stand-in of Android's resource and manifest loading: the app's string resources come from
// Resources/values/strings.xml and its package name from Properties/AndroidManifest.xml, both
// copied next to the program.
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
    public partial class Resources
    {
        /// <summary>
        /// Fills Strings once: each value of strings.xml goes under the id the app's designer
        /// (BattlePillars.Resource.String) gives its name. Names the designer lacks are skipped.
        /// </summary>
        static Resources()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "values", "strings.xml");
            Type designer = Type.GetType("BattlePillars.Resource+String, BattlePillars");
            if (!File.Exists(path) || designer == null)
                return;

            foreach (XElement element in XDocument.Load(path).Root.Elements("string"))
            {
                FieldInfo field = designer.GetField((string)element.Attribute("name"), BindingFlags.Public | BindingFlags.Static);
                if (field != null)
                    Strings[(int)field.GetValue(null)] = element.Value;
            }
        }
    }
}

namespace Android.Content
{
    public partial class ContextWrapper
    {
        /// <summary>
        /// The package attribute of the app's manifest, or null when there is no manifest.
        /// </summary>
        internal static readonly string ManifestPackageName = ReadManifestPackageName();

        static string ReadManifestPackageName()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml");
            return File.Exists(path) ? (string)XDocument.Load(path).Root.Attribute("package") : null;
        }
    }
}
