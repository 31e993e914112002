// Stand-in for Unity's Android bridge (UnityEngine JNI helpers): AndroidJavaObject, AndroidJavaClass, AndroidJavaRunnable, reaching the Java stand-ins of Stubs.Android by class name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        static readonly Dictionary<string, Type> classes = new Dictionary<string, Type>
        {
            ["com.alvara.helper.U3dPlugin"] = typeof(Stubs.Android.U3dPlugin),
            ["com.unity3d.player.UnityPlayer"] = typeof(Stubs.Android.UnityPlayer),
            ["android.widget.Toast"] = typeof(Stubs.Android.Toast),
            ["java.lang.String"] = typeof(string),
        };

        Type type;
        object instance;

        private protected AndroidJavaObject(string className, bool isClass)
        {
            if (!classes.TryGetValue(className, out type)) throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        public AndroidJavaObject(string className, params object[] args) : this(className, true)
        {
            args = Unwrap(args);
            instance = type == typeof(string) ? (string)args[0] : Activator.CreateInstance(type, args);
        }

        // the Java object is let go: calls on its instance fail from then on
        public void Dispose() => instance = null;

        public void Call(string methodName, params object[] args) => Invoke(false, methodName, args);
        public T Call<T>(string methodName, params object[] args) => As<T>(Invoke(false, methodName, args));
        public void CallStatic(string methodName, params object[] args) => Invoke(true, methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => As<T>(Invoke(true, methodName, args));
        public T GetStatic<T>(string fieldName) => As<T>(Field(true, fieldName));

        static object[] Unwrap(object[] args) => (args ?? Array.Empty<object>()).Select(a => a is AndroidJavaObject j ? j.instance : a).ToArray();

        static T As<T>(object value) =>
            typeof(T) == typeof(AndroidJavaObject) && value != null ? (T)(object)new AndroidJavaObject(value) : (T)value;

        AndroidJavaObject(object value) { type = value.GetType(); instance = value; }

        BindingFlags Flags(bool isStatic)
        {
            if (!isStatic && instance == null) throw new Exception("java.lang.NullPointerException: no object of class " + type.FullName);
            return BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
        }

        object Invoke(bool isStatic, string name, object[] args)
        {
            args = Unwrap(args);
            var m = type.GetMethods(Flags(isStatic)).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length)
                ?? throw new Exception($"java.lang.NoSuchMethodError: no {(isStatic ? "static " : "")}method \"{name}\" with {args.Length} arguments in class {type.FullName}");
            return m.Invoke(isStatic ? null : instance, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        object Field(bool isStatic, string name) =>
            (type.GetField(name, Flags(isStatic)) ?? throw new Exception($"java.lang.NoSuchFieldError: no {(isStatic ? "static " : "")}field \"{name}\" in class {type.FullName}"))
            .GetValue(isStatic ? null : instance);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { }
    }
}
