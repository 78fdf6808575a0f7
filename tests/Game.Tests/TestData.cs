using System;
using System.IO;
using System.Reflection;
using System.Xml;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>The game's shipped data (001_NetMessage/Resources), one script of the test's, and private state.</summary>
    public static class TestData
    {
        public static string RepoRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "Game.csproj")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static XmlDocument ShippedScript(string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(GameData(), "GAMEDATA", name + ".xml"));
            return doc;
        }

        /// <summary>The game's shipped data folder, 001_NetMessage/Resources.</summary>
        public static string GameData()
        {
            return Path.Combine(RepoRoot(), "001_NetMessage", "Resources");
        }

        /// <summary>A copy of the shipped data folder in a new temporary folder, for a run on data of its own.</summary>
        public static string CopyOfGameData()
        {
            string data = Path.Combine(Path.GetTempPath(), "game-data-" + Path.GetRandomFileName());
            foreach (string file in Directory.GetFiles(GameData(), "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(data, Path.GetRelativePath(GameData(), file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            return data;
        }

        /// <summary>Resources.Load reads the game's shipped data.</summary>
        public static void UseGameData()
        {
            PlayerLoop.Init(new[] { GameData() }, null, null);
        }

        /// <summary>Resources.Load reads GAMEDATA/name from a folder holding only this script.</summary>
        public static void UseScript(string name, string xml)
        {
            UseScripts(name, xml);
        }

        /// <summary>Resources.Load reads from a folder holding only these GAMEDATA scripts (name, text, name, text...).</summary>
        public static void UseScripts(params string[] namesAndTexts)
        {
            string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "GAMEDATA"));
            for (int i = 0; i + 1 < namesAndTexts.Length; i += 2)
                File.WriteAllText(Path.Combine(dir, "GAMEDATA", namesAndTexts[i] + ".xml"), namesAndTexts[i + 1]);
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

        // The next Singleton<T>.Instance is a new one.
        public static void Forget<T>() where T : new()
        {
            typeof(Singleton<T>).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }
}
