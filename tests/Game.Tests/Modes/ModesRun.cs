// What the game modes' run tests share: the player, the answers files of Modes/scripts, the shipped texts.
using System.Linq;
using Xunit;

namespace Game.Tests.Modes
{
    internal static class ModesRun
    {
        // A player who has played a while: the level table's top level, the amateur grade, hearts and GP.
        internal const string Player = "--level 10 --grade 3 --gp 10000 --drink 5";

        // The stand-in's answers of the modes' lists (Modes/scripts/answers.txt, or another file there) over answers.txt.
        internal static string Answers(string file = "answers.txt")
        {
            return " --answers \"" + System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Modes", "scripts", file) + "\"";
        }

        // The answer answers.txt (or another file there) gives REQUEST (its bytes).
        internal static byte[] Answer(int request, string file = "answers.txt")
        {
            string path = System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Modes", "scripts", file);
            return System.Convert.FromHexString(System.IO.File.ReadAllLines(path).First(line => line.StartsWith(request + " ")).Split(' ')[2]);
        }

        // The English text LocalizedTextDefault gives KEY.
        internal static string Text(string key)
        {
            return ((System.Xml.XmlElement)TestData.ShippedScript("LocalizedTextDefault").SelectSingleNode("//LocalizedText[@KEY='" + key + "']")).GetAttribute("ENG");
        }

        // The Round tests' character (Round/items.txt: a worn club and bag), whose shots the scripts' rounds play.
        internal static readonly string RoundItems = " --items \"" + System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Round", "items.txt") + "\"";
    }
}
