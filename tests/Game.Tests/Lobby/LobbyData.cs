using System;
using System.IO;
using System.Reflection;
using System.Xml;
using UnityEngine;
using Xunit;

namespace Game.Tests.Lobby
{
    // The lobby tests read GAMEDATA and PlayerPrefs through the engine stand-in's one setting: they run alone.
    [CollectionDefinition("Lobby", DisableParallelization = true)]
    public class LobbyCollection
    {
    }

    /// <summary>The game's shipped data (001_NetMessage/Resources), one script of the test's, and private state.</summary>
    public static class LobbyData
    {
        public static string RepoRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "Game.csproj")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static void UseGameData()
        {
            PlayerLoop.Init(new[] { Path.Combine(RepoRoot(), "001_NetMessage", "Resources") }, null, null);
        }

        public static void UseScript(string name, string xml)
        {
            string dir = Path.Combine(Path.GetTempPath(), "lobby-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "GAMEDATA"));
            File.WriteAllText(Path.Combine(dir, "GAMEDATA", name + ".xml"), xml);
            PlayerLoop.Init(new[] { dir }, null, null);
        }

        public static XmlElement Element(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        // The next Singleton<T>.Instance is a new one.
        public static void Forget<T>() where T : new()
        {
            typeof(Singleton<T>).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }
}
