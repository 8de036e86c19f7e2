// A stand-in for the Unity engine's Android bridge: a small reflection bridge that reaches .NET
// classes named as the Java classes are (see Java/), in place of the Java VM.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected object target;
        protected Type type;

        protected AndroidJavaObject() { }

        internal AndroidJavaObject(object target)
        {
            this.target = target;
            type = target.GetType();
        }

        public void Call(string methodName, params object[] args) => Invoke(methodName, target, args);

        public void Dispose()
        {
            target = null;
            type = null;
        }

        protected object Invoke(string methodName, object instance, object[] args)
        {
            BindingFlags flags = BindingFlags.Public | (instance == null ? BindingFlags.Static : BindingFlags.Instance);
            // Methods are matched by name and argument count only, and the first match is taken,
            // whereas Unity's bridge chooses the Java method by the argument types as well.
            MethodInfo method = type.GetMethods(flags).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length)
                ?? throw new MissingMethodException(type.FullName, methodName);
            return method.Invoke(instance, args.Select(a => a is AndroidJavaObject o ? o.target : a).ToArray());
        }

        protected static T Wrap<T>(object value) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value) : (T)value;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
                ?? throw new TypeLoadException("No class " + className);
        }

        public T GetStatic<T>(string fieldName)
        {
            FieldInfo field = type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static)
                ?? throw new MissingFieldException(type.FullName, fieldName);
            return Wrap<T>(field.GetValue(null));
        }

        public T CallStatic<T>(string methodName, params object[] args) => Wrap<T>(Invoke(methodName, null, args));
    }
}
