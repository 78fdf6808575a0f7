using System;
using System.IO;
using System.Reflection;
using System.Xml;
using UnityEngine;
using Xunit;

namespace Game.Tests.Modes
{
    // The mode tests read GAMEDATA through the engine stand-in's one setting: they run alone.
    [CollectionDefinition("Modes", DisableParallelization = true)]
    public class ModesCollection
    {
    }

    /// <summary>The game's shipped data (001_NetMessage/Resources), one script of the test's, and private state.</summary>
    public static class ModesData
    {
        public static string RepoRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "Game.csproj")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static string GameDataFile(string name)
        {
            return Path.Combine(RepoRoot(), "001_NetMessage", "Resources", "GAMEDATA", name + ".xml");
        }

        public static XmlDocument ShippedScript(string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(GameDataFile(name));
            return doc;
        }

        public static void UseGameData()
        {
            PlayerLoop.Init(new[] { Path.Combine(RepoRoot(), "001_NetMessage", "Resources") }, null, null);
        }

        public static void UseScript(string name, string xml)
        {
            string dir = Path.Combine(Path.GetTempPath(), "modes-" + Path.GetRandomFileName());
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

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }
}
