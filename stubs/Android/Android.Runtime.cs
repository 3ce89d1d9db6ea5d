// Stand-in of Android's API (Xamarin.Android's Mono.Android): the Xamarin runtime under the bindings. JNI calls reach no Java.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace Android.Runtime
{
    public partial interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Field, AllowMultiple = false)]
    public sealed partial class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The signature argument is dropped here, while Xamarin.Android keeps it in a Signature
        /// property.
        /// </summary>
        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Connector = connector;
        }

        public string Name { get; }
        public string Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [StructLayout(LayoutKind.Explicit)]
    public partial struct JValue
    {
        [FieldOffset(0)] bool z;
        [FieldOffset(0)] int i;
        [FieldOffset(0)] long j;
        [FieldOffset(0)] float f;
        [FieldOffset(0)] double d;
        [FieldOffset(0)] IntPtr l;

        public JValue(bool value) : this() { z = value; }
        public JValue(int value) : this() { i = value; }
        public JValue(long value) : this() { j = value; }
        public JValue(float value) : this() { f = value; }
        public JValue(double value) : this() { d = value; }
        public JValue(IntPtr value) : this() { l = value; }
        public JValue(IJavaObject value) : this() { l = value == null ? IntPtr.Zero : value.Handle; }
    }

    /// <summary>
    /// JNI without a Java VM: every lookup and every object-returning call hands back a fresh
    /// non-zero handle; primitive results are zero/false. Strings made by NewString read back.
    /// </summary>
    public static unsafe partial class JNIEnv
    {
        static long _lastHandle;
        static readonly ConcurrentDictionary<IntPtr, string> _strings = new ConcurrentDictionary<IntPtr, string>();
        static readonly ConcurrentDictionary<string, IntPtr> _classes = new ConcurrentDictionary<string, IntPtr>();

        internal static IntPtr NewHandle()
        {
            return new IntPtr(Interlocked.Increment(ref _lastHandle));
        }

        /// <summary>
        /// Any name gets a handle, the same one each time it is asked for; a real FindClass throws
        /// when Java has no such class.
        /// </summary>
        public static IntPtr FindClass(string classname)
        {
            return _classes.GetOrAdd(classname, _ => NewHandle());
        }

        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = FindClass(classname);
            return cachedJniClassHandle;
        }

        /// <summary>
        /// Each call gives a new handle, even for a name asked before, and never fails the way a
        /// missing method does in JNI.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) { return NewHandle(); }
        public static IntPtr GetStaticMethodID(IntPtr jclass, string name, string sig) { return NewHandle(); }
        public static IntPtr GetStaticFieldID(IntPtr jclass, string name, string sig) { return NewHandle(); }
        public static IntPtr GetObjectClass(IntPtr jobject) { return NewHandle(); }
        /// <summary>
        /// The same handle comes back rather than a new global reference, so a later DeleteLocalRef
        /// of a string handle also empties its global copy.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr jobject) { return jobject; }
        public static void DeleteGlobalRef(IntPtr jobject) { }

        public static void DeleteLocalRef(IntPtr jobject)
        {
            _strings.TryRemove(jobject, out _);
        }

        /// <summary>
        /// Every check passes here, whatever the object and class.
        /// </summary>
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) { return true; }
        public static string GetClassNameFromInstance(IntPtr jobject) { return "java/lang/Object"; }

        public static string GetJniName(Type type)
        {
            RegisterAttribute register = type.GetCustomAttribute<RegisterAttribute>(false);
            return register?.Name;
        }

        public static IntPtr NewString(string text)
        {
            if (text == null)
                return IntPtr.Zero;
            IntPtr handle = NewHandle();
            _strings[handle] = text;
            return handle;
        }

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero)
                return null;
            string text;
            if (transfer == JniHandleOwnership.TransferLocalRef)
                _strings.TryRemove(value, out text);
            else
                _strings.TryGetValue(value, out text);
            return text;
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value) { return value == null ? IntPtr.Zero : value.Handle; }

        public static IntPtr CreateInstance(Type type, string signature, params JValue[] constructorParameters) { return NewHandle(); }
        public static IntPtr NewObject(IntPtr jclass, IntPtr jmethod) { return NewHandle(); }
        public static IntPtr NewObject(IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return NewHandle(); }

        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) { return NewHandle(); }
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, IntPtr val) { }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) { return NewHandle(); }
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return NewHandle(); }
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return NewHandle(); }
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return NewHandle(); }
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod) { return NewHandle(); }
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return NewHandle(); }

        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) { return false; }
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return false; }
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return false; }
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return false; }
        public static bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod) { return false; }

        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) { return 0; }
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return 0; }
        public static int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod) { return 0; }
        public static int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod) { return 0; }
        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod) { return 0; }
        public static float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return 0; }
        public static double CallDoubleMethod(IntPtr jobject, IntPtr jmethod) { return 0; }
        public static double CallNonvirtualDoubleMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return 0; }

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) { }
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { }
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { }
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { }
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod) { }
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { }
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) { }
    }

    public static partial class JNINativeWrapper
    {
        /// <summary>
        /// The delegate comes back unwrapped; Xamarin.Android wraps it so that a managed exception
        /// thrown in a callback is passed on rather than crossing JNI.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }

    public partial class JavaDictionary<K, V> : Dictionary<K, V>
    {
        /// <summary>
        /// No Java map is made: the handle carries none of the entries, and FromJniHandle below
        /// always gives an empty dictionary, unlike Xamarin.Android, which copies them both ways.
        /// JavaList, JavaCollection and JavaArray behave the same.
        /// </summary>
        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary)
        {
            return dictionary == null ? IntPtr.Zero : JNIEnv.NewHandle();
        }

        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return handle == IntPtr.Zero ? null : new JavaDictionary<K, V>();
        }
    }

    public partial class JavaList<T> : List<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return handle == IntPtr.Zero ? null : new JavaList<T>();
        }
    }

    public partial class JavaCollection<T> : List<T>
    {
        public static IntPtr ToLocalJniHandle(ICollection<T> items)
        {
            return items == null ? IntPtr.Zero : JNIEnv.NewHandle();
        }

        public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return handle == IntPtr.Zero ? null : new JavaCollection<T>();
        }
    }

    public partial class JavaArray<T> : List<T>
    {
        public static IntPtr ToLocalJniHandle(IList<T> value)
        {
            return value == null ? IntPtr.Zero : JNIEnv.NewHandle();
        }

        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return handle == IntPtr.Zero ? null : new JavaArray<T>();
        }
    }

    public static partial class Extensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null || instance is TResult)
                return instance as TResult;
            // No check that the object is of the target Java type: Xamarin.Android's JavaCast
            // throws InvalidCastException then, while here the known peer or a new wrapper is
            // returned.
            return Java.Lang.Object.GetObject<TResult>(instance.Handle, JniHandleOwnership.DoNotTransfer);
        }
    }

    /// <summary>
    /// Java-to-managed type map filled by each binding's __TypeRegistrations.
    /// </summary>
    public static partial class TypeManager
    {
        static readonly Dictionary<string, Converter<string, Type>> _packages = new Dictionary<string, Converter<string, Type>>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            lock (_packages)
            {
                for (int i = 0; i < packages.Length; i++)
                    _packages[packages[i]] = lookups[i];
            }
        }

        /// <summary>
        /// Finds "javaType:Managed.Name" among the mappings; nested managed types written with '/'
        /// come back in the '+' form that Type.GetType reads.
        /// </summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            string prefix = javaType + ":";
            foreach (string mapping in mappings)
            {
                if (mapping.StartsWith(prefix, StringComparison.Ordinal))
                    return mapping.Substring(prefix.Length).Replace('/', '+');
            }
            return null;
        }

        /// <summary>
        /// The managed type registered for a Java class name such as "com/example/Foo", or null.
        /// </summary>
        public static Type GetJavaToManagedType(string javaClassName)
        {
            int slash = javaClassName.LastIndexOf('/');
            string package = slash < 0 ? string.Empty : javaClassName.Substring(0, slash);
            Converter<string, Type> lookup;
            lock (_packages)
            {
                if (!_packages.TryGetValue(package, out lookup))
                    return null;
            }
            return lookup(javaClassName);
        }
    }

    public static partial class ResourceIdManager
    {
        /// <summary>
        /// Does nothing here; Xamarin.Android's version updates the app's resource ids from its
        /// Resource designer class.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}
