using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests.Social
{
    /// <summary>
    /// The social tests share the managers' singletons and the data folder, so they run one at a
    /// time.
    /// </summary>
    [CollectionDefinition("Social", DisableParallelization = true)]
    public class SocialCollection
    {
        /// <summary>
        /// A data folder holding one GAMEDATA script; Resources.Load reads from it.
        /// </summary>
        public static void DataFolder(string name, string text)
        {
            DataFolder(new[] { name, text });
        }

        /// <summary>
        /// A data folder holding GAMEDATA scripts given as name, text, name, text...
        /// </summary>
        public static void DataFolder(string[] namesAndTexts)
        {
            string dir = Path.Combine(Path.GetTempPath(), "social-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "GAMEDATA"));
            for (int i = 0; i + 1 < namesAndTexts.Length; i += 2)
                File.WriteAllText(Path.Combine(dir, "GAMEDATA", namesAndTexts[i] + ".xml"), namesAndTexts[i + 1]);
            PlayerLoop.Init(new[] { dir }, null, null);
        }

        /// <summary>
        /// The game's own data folder (001_NetMessage/Resources), found above the test's output folder.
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
    }
}
