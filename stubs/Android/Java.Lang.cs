// Stand-in of Android's API (Xamarin.Android's Mono.Android): java.lang as bound by Xamarin.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>
    /// Managed peer of a Java object. Without a Java VM the handle is only an identity: a new
    /// object gets a fresh one, and GetObject finds the peer of a handle or builds a wrapper.
    /// </summary>
    public partial class Object : IJavaObject
    {
        static readonly Dictionary<IntPtr, WeakReference<IJavaObject>> _peers = new Dictionary<IntPtr, WeakReference<IJavaObject>>();

        public Object()
        {
            SetHandle(JNIEnv.NewHandle(), JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle { get; private set; }

        protected virtual IntPtr ThresholdClass
        {
            get { return IntPtr.Zero; }
        }

        protected virtual Type ThresholdType
        {
            get { return typeof(Object); }
        }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            if (value != IntPtr.Zero)
                Register(value, this);
        }

        internal static void Register(IntPtr handle, IJavaObject peer)
        {
            lock (_peers)
                _peers[handle] = new WeakReference<IJavaObject>(peer);
        }

        internal static void Unregister(IntPtr handle)
        {
            lock (_peers)
                _peers.Remove(handle);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Handle == IntPtr.Zero)
                return;
            // Only the peer entry goes; Xamarin.Android also deletes the JNI reference behind the
            // handle.
            Unregister(Handle);
            Handle = IntPtr.Zero;
        }

        /// <summary>
        /// The peer already made for the handle, or a new wrapper built through the (IntPtr,
        /// JniHandleOwnership) constructor; an interface is wrapped by the invoker its Register
        /// attribute names (or, failing that, the type named I...Invoker next to it).
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (_peers)
            {
                if (_peers.TryGetValue(handle, out WeakReference<IJavaObject> reference) && reference.TryGetTarget(out IJavaObject peer) && peer is T found)
                    return found;
            }
            // The type comes from T alone; Xamarin.Android reads the handle's Java class and can
            // build a more derived peer.
            Type type = typeof(T);
            if (type.IsInterface || type.IsAbstract)
                type = FindInvoker(type) ?? type;
            return (T)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
        }

        static Type FindInvoker(Type type)
        {
            string name = type.GetCustomAttribute<RegisterAttribute>(false)?.Connector;
            if (string.IsNullOrEmpty(name))
                name = type.FullName + "Invoker";
            int comma = name.IndexOf(',');
            if (comma >= 0)
                name = name.Substring(0, comma);
            return type.Assembly.GetType(name.Trim().Replace('/', '+'));
        }
    }

    public partial class Throwable : Exception, IJavaObject
    {
        public Throwable(IntPtr handle, JniHandleOwnership transfer)
        {
            // Only the handle is kept: Message stays the .NET default and no peer is registered,
            // where Xamarin.Android reads the message from the Java throwable.
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }

        public void Dispose()
        {
            Handle = IntPtr.Zero;
        }
    }

    public abstract partial class Enum : Object
    {
        protected Enum()
        {
        }

        protected Enum(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    public abstract partial class Number : Object
    {
        protected Number(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    public sealed partial class Boolean : Object
    {
        internal Boolean(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    public sealed partial class Integer : Number
    {
        internal Integer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    public sealed partial class Long : Number
    {
        internal Long(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    public sealed partial class StackTraceElement : Object
    {
        internal StackTraceElement(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    public partial interface ICloneable : IJavaObject
    {
    }

    public partial interface IRunnable : IJavaObject
    {
        void Run();
    }

    public partial class Thread : Object, IRunnable
    {
        protected Thread(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public virtual void Run()
        {
        }

        public partial interface IUncaughtExceptionHandler : IJavaObject
        {
            void UncaughtException(Thread t, Throwable e);
        }
    }

    public sealed partial class JavaSystem : Object
    {
        public static long CurrentTimeMillis()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
