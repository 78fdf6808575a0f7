using System;
using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

namespace Game.Tests.Items
{
    // The item tests read GAMEDATA through the engine stand-in's one data folder list: they run alone.
    [CollectionDefinition("Items", DisableParallelization = true)]
    public class ItemsCollection
    {
    }

    /// <summary>The game's own data (001_NetMessage/Resources) or a folder with one script of the test's.</summary>
    public static class ItemsData
    {
        public static string RepoRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "Game.csproj")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>Resources.Load reads the game's shipped data.</summary>
        public static void UseGameData()
        {
            PlayerLoop.Init(new[] { Path.Combine(RepoRoot(), "001_NetMessage", "Resources") }, null, null);
        }

        /// <summary>Resources.Load reads GAMEDATA/name from a folder holding only this script.</summary>
        public static void UseScript(string name, string xml)
        {
            string dir = Path.Combine(Path.GetTempPath(), "items-" + Path.GetRandomFileName());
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
    }
}
