using Android.Widget;
using Java.Util;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;

namespace Jalreza.GooglePlay
{
}
