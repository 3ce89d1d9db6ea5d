// Stand-in of Android's API (Xamarin.Android's Mono.Android): java.util as bound by Xamarin.
using System;
using Android.Runtime;

namespace Java.Util
{
    public enum CalendarField
    {
        Year = 1,
        Month = 2,
        DayOfMonth = 5,
        HourOfDay = 11,
        Minute = 12,
        Second = 13,
    }

    /// <summary>
    /// A calendar in local time kept as a DateTime; Month counts from 0 as in Java.
    /// </summary>
    public abstract partial class Calendar : Java.Lang.Object
    {
        DateTime _time = DateTime.Now;

        public static Calendar Instance
        {
            get { return new Gregorian(); }
        }

        public virtual long TimeInMillis
        {
            get { return new DateTimeOffset(_time).ToUnixTimeMilliseconds(); }
            set { _time = DateTimeOffset.FromUnixTimeMilliseconds(value).LocalDateTime; }
        }

        public virtual void Set(CalendarField field, int value)
        {
            DateTime t = _time;
            switch (field)
            {
                case CalendarField.Year: _time = t.AddYears(value - t.Year); break;
                // Unlike Java's lenient set, the day is clamped: January 31 set to month 1 gives
                // February 28 here, but March 3 in Java for a non-leap year.
                case CalendarField.Month: _time = t.AddMonths(value - (t.Month - 1)); break;
                case CalendarField.DayOfMonth: _time = t.AddDays(value - t.Day); break;
                case CalendarField.HourOfDay: _time = t.AddHours(value - t.Hour); break;
                case CalendarField.Minute: _time = t.AddMinutes(value - t.Minute); break;
                case CalendarField.Second: _time = t.AddSeconds(value - t.Second); break;
            }
        }

        sealed class Gregorian : Calendar
        {
        }
    }

    public partial interface IMap : IJavaObject
    {
    }

    public abstract partial class Dictionary : Java.Lang.Object
    {
    }

    public partial class Hashtable : Dictionary, IMap, Java.Lang.ICloneable, Java.IO.ISerializable
    {
    }

    public abstract partial class TimerTask : Java.Lang.Object, Java.Lang.IRunnable
    {
        protected TimerTask()
        {
        }

        protected TimerTask(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract void Run();
    }
}

namespace Java.IO
{
    public partial interface ISerializable : Android.Runtime.IJavaObject
    {
    }
}

namespace Java.Interop
{
    using System.Collections.Generic;

    public static partial class JavaObjectExtensions
    {
        public static Java.Lang.Object ToInteroperableCollection<K, V>(this IDictionary<K, V> dictionary)
        {
            // An empty object with none of the entries; Xamarin.Android copies them into a Java
            // collection.
            return dictionary == null ? null : new Java.Lang.Object();
        }

        public static Java.Lang.Object ToInteroperableCollection<T>(this ICollection<T> collection)
        {
            return collection == null ? null : new Java.Lang.Object();
        }
    }
}
