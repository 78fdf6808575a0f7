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
            string dir = Path.Combine(Path.GetTempPath(), "social-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "GAMEDATA"));
            File.WriteAllText(Path.Combine(dir, "GAMEDATA", name + ".xml"), text);
            PlayerLoop.Init(new[] { dir }, null, null);
        }
    }
}
