using Android.Provider;
using Android.Widget;
using Java.Util;
using Java.Util.Zip;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;

namespace Jalreza.GooglePlay
{
}
