// Stand-in of Android's API (Xamarin.Android's Mono.Android): android.os.
using System;
using System.Collections.Generic;

namespace Android.OS
{
    public partial interface IParcelable : Android.Runtime.IJavaObject
    {
    }

    public partial interface IInterface : Android.Runtime.IJavaObject
    {
    }

    public enum BuildVersionCodes
    {
        JellyBeanMr2 = 18,
    }

    /// <summary>
    /// Describes the device: a desktop machine standing in for a recent Android phone.
    /// </summary>
    public partial class Build : Java.Lang.Object
    {
        public static string Manufacturer
        {
            // A fixed value here, not the device's maker.
            get { return "Desktop"; }
        }

        public partial class VERSION : Java.Lang.Object
        {
            public static BuildVersionCodes SdkInt
            {
                // Always reports API level 21, whatever the machine.
                get { return (BuildVersionCodes)21; }
            }
        }
    }

    /// <summary>
    /// Key/value store held in memory.
    /// </summary>
    public sealed partial class Bundle : Java.Lang.Object, IParcelable
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        internal void Put(string key, object value)
        {
            _values[key] = value;
        }

        internal bool ContainsKey(string key)
        {
            return _values.ContainsKey(key);
        }

        public ICollection<string> KeySet()
        {
            return _values.Keys;
        }

        public Java.Lang.Object Get(string key)
        {
            if (!_values.TryGetValue(key, out object value) || value == null)
                return null;
            // A value that is not a Java object, such as a stored int, comes back wrapped in an
            // object that offers only ToString, not as the boxed Java type Xamarin.Android gives.
            return value as Java.Lang.Object ?? new Boxed(value);
        }

        public IParcelable GetParcelable(string key)
        {
            return _values.TryGetValue(key, out object value) ? value as IParcelable : null;
        }

        public IList<string> GetStringArrayList(string key)
        {
            return _values.TryGetValue(key, out object value) ? value as IList<string> : null;
        }

        public int GetInt(string key)
        {
            return _values.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public string GetString(string key, string defaultValue)
        {
            return _values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
        }

        sealed class Boxed : Java.Lang.Object
        {
            readonly object _value;

            public Boxed(object value)
            {
                _value = value;
            }

            public override string ToString()
            {
                return _value.ToString();
            }
        }
    }
}
