using System;
using System.Reflection;

namespace Game.Tests.Externals
{
    /// <summary>
    /// The program's classes by name (the tests are built while some of them are still left out of Game.dll).
    /// </summary>
    public static class ByName
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

        public static Type Type(string name)
        {
            return System.Type.GetType(name + ", Game");
        }

        public static object Singleton(string name)
        {
            return Type("Singleton`1").MakeGenericType(Type(name)).GetProperty("Instance").GetValue(null);
        }

        public static object Get(object obj, string member)
        {
            Type t = obj as Type ?? obj.GetType();
            object target = obj is Type ? null : obj;
            FieldInfo f = t.GetField(member, All);
            return f != null ? f.GetValue(target) : t.GetProperty(member, All).GetValue(target);
        }

        public static void Set(object obj, string member, object value)
        {
            Type t = obj as Type ?? obj.GetType();
            object target = obj is Type ? null : obj;
            FieldInfo f = t.GetField(member, All);
            if (f != null)
                f.SetValue(target, value);
            else
                t.GetProperty(member, All).SetValue(target, value);
        }

        // Calls the method of that name that takes as many arguments as given.
        public static object Call(object obj, string method, params object[] args)
        {
            Type t = obj as Type ?? obj.GetType();
            object target = obj is Type ? null : obj;
            foreach (MethodInfo m in t.GetMethods(All))
            {
                if (m.Name == method && m.GetParameters().Length == args.Length)
                    return m.Invoke(target, args);
            }
            throw new MissingMethodException(t.Name, method);
        }

        public static object Enum(string type, string value)
        {
            return System.Enum.Parse(Type(type), value);
        }
    }
}
