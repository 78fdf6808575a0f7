using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests.Round
{
    /// <summary>
    /// The round's tests share the in-round singletons (RoomManager, CTerrain, the gauge, the
    /// data tables) and the data folder, so they run one at a time.
    /// </summary>
    [CollectionDefinition("Round", DisableParallelization = true)]
    public class RoundCollection
    {
        /// <summary>
        /// The game's own data folder (001_NetMessage/Resources), found above the test's output
        /// folder; Resources.Load reads the round's tables from it.
        /// </summary>
        public static void ShippedData()
        {
            DirectoryInfo dir = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "001_NetMessage", "Resources")))
            {
                dir = dir.Parent;
            }
            Assert.NotNull(dir);
            PlayerLoop.Init(new[] { Path.Combine(dir.FullName, "001_NetMessage", "Resources") }, null, null);
        }

        /// <summary>
        /// A private or static field of the program's classes, for the state a test sets up the way
        /// the round would have.
        /// </summary>
        public static void SetField(object target, string name, object value)
        {
            System.Type type = target as System.Type ?? target.GetType();
            object instance = target is System.Type ? null : target;
            for (System.Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null)
                {
                    f.SetValue(instance, value);
                    return;
                }
            }
            Assert.Fail("no field " + name + " in " + type.Name);
        }

        public static T GetField<T>(object target, string name)
        {
            System.Type type = target as System.Type ?? target.GetType();
            object instance = target is System.Type ? null : target;
            for (System.Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null)
                    return (T)f.GetValue(instance);
            }
            Assert.Fail("no field " + name + " in " + type.Name);
            return default(T);
        }
    }
}
