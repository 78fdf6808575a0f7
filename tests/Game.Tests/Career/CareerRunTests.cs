// The run tests of the career and the world career, as Modes/ModesRunTests.cs runs the other modes (their scripts
// in Modes/scripts), in an area of their own so that the modes' long rounds run side by side.
using System.Linq;
using Xunit;
using static Game.Tests.Modes.ModesRun;

namespace Game.Tests.Career
{
    public class CareerRunTests
    {
        // Job 10: the career's division board (its lobby event) is left by the pad's back button for the lobby (no quit
        // box). The board's career button asks the waiting rooms and opens the career's stage map; the first stage's
        // tournament opens with the stars of its Clear_Tournament_Index's quests, so its join is refused; the second
        // stage's round clears its first quest (QuestScript), whose reward, offered when its panel opens again, claims
        // it (REQ_QUEST_COMPLETE with its index) and lights its star (the quest's title turns gold with its progress of
        // its count); the first stage's join then passes to its fee: a player without hearts (the one-hole round was
        // free) gets the heart shop in place of the round's start.
        [Fact]
        public void Job10_Career()
        {
            HostRun run = HostRun.Play("Modes/scripts/job10.txt", 4380, "--level 7 --grade 3 --gp 900 --drink 0 --round-exp 40", print: "frames:350,539,4140,4180,4379");
            run.AssertAnswered(21021, 22023, 21261, 22277);
            Assert.Contains("ios_img_main_ranking_bg", run.ScreenAt(350));
            Assert.DoesNotContain("\"Quit the game?\"", run.ScreenAt(350));
            System.Xml.XmlElement first = (System.Xml.XmlElement)TestData.ShippedScript("TournamentScript").SelectSingleNode("//Tournament_Info[@Tournament_Index='1001']");
            int before = int.Parse(first.GetAttribute("Clear_Tournament_Index"));
            Assert.Contains("\"Check Join Condition\"", run.ScreenAt(539));
            Assert.Equal(before, System.BitConverter.ToInt32(Assert.Single(run.Requests(21261)), 0));
            // the prerequisite's first quest: index, text key and count
            string[] quest = System.IO.File.ReadAllLines(System.IO.Path.Combine(TestData.GameData(), "GAMEDATA", "QuestScript.csv"))
                .Select(line => line.Split(';')).First(row => row[4] == before.ToString());
            string title = ((System.Xml.XmlElement)TestData.ShippedScript("LocalizedTextDefault").SelectSingleNode("//LocalizedText[@KEY='" + quest[6] + "']")).GetAttribute("ENG")
                + "(" + quest[16] + "/" + quest[16] + ")";
            Assert.Contains("color 0.81,0.81,0.81,1 \"" + title + "\"", run.ScreenAt(4140));
            Assert.Equal(int.Parse(quest[0]), System.BitConverter.ToInt32(Assert.Single(run.Requests(21049)), 0));
            Assert.Contains("color 0.99,0.74,0,1 \"" + title + "\"", run.ScreenAt(4180));
            Assert.DoesNotContain("\"Check Join Condition\"", run.Screen);
            Assert.Contains("ios_btn_inapp_drink_click", run.Screen);
        }

        // Job 11: the career's map asks the world career's info; its world career cells are named by their stages'
        // titles (those of WorldCareerScript at the player's level: a grade-3 player's by the Stage_LevelN_Grade); the
        // second world career stage opens its start panel with its number and its three missions at the counts of that
        // level, whose join starts the stage's round (the request names its tournament and info). The round (its score
        // the holes' scores its result sends) is judged at that level: the missions are reported in their order up to the
        // first not cleared (the score mission, whose count there is not met, though level 1's is); the stage's heart
        // taken, its next join opens the heart shop.
        [Fact]
        public void Job11_WorldCareer()
        {
            const int grade = 3;
            HostRun run = HostRun.Play("Modes/scripts/job11.txt", 8150, "--level 5 --grade " + grade + " --gp 900 --drink 1" + RoundItems, print: "frames:289,379,8149");
            System.Xml.XmlDocument data = TestData.ShippedScript("WorldCareerScript");
            System.Xml.XmlElement control = (System.Xml.XmlElement)data.SelectSingleNode("//WorldCareer_Control_Info");
            int level = Enumerable.Range(1, 3).Last(l => int.Parse(control.GetAttribute("Stage_Level" + l + "_Grade")) <= grade);
            foreach (System.Xml.XmlElement stage in data.SelectNodes("//WorldCareer_Stage_Info[@Stage_Level='" + level + "']"))
                Assert.Contains("\"" + Text(stage.GetAttribute("Stage_Title_Key")) + "\"", run.ScreenAt(289));
            System.Xml.XmlElement second = (System.Xml.XmlElement)data.SelectSingleNode("//WorldCareer_Stage_Info[@Stage_Level='" + level + "'][@Stage_Index='2']");
            System.Xml.XmlElement[] missions = Enumerable.Range(1, 3).Select(i => (System.Xml.XmlElement)data.SelectSingleNode(
                "//WorldCareer_Mission_Info[@WorldMission_Index='" + second.GetAttribute("WorldMission_Index_" + i) + "']")).ToArray();
            string[] texts = missions.Select(m => string.Format(Text(m.GetAttribute("WorldMission_Key")), m.GetAttribute("Mission_Count_LV" + level))).ToArray();
            Assert.Contains("\"" + texts[0] + "\"", run.ScreenAt(379));
            Assert.Contains("\"" + texts[1] + "\"", run.ScreenAt(379));
            Assert.Matches("\"" + System.Text.RegularExpressions.Regex.Escape(texts[2]) + "\"\n.*\"" + second.GetAttribute("Stage_Index") + "\"\n", run.ScreenAt(379));
            byte[] start = Assert.Single(run.Requests(21261));
            Assert.Equal(int.Parse(second.GetAttribute("Tournament_Index_1")), System.BitConverter.ToInt32(start, 0));
            Assert.Equal(int.Parse(second.GetAttribute("Stage_Info_Index")), System.BitConverter.ToInt32(start, 5));
            // the holes' scores against their pars (the script's strokes 3, 2 and 5 on holes of par 4, 3 and 5), after the
            // result's key, tournament, round and rank, 18 shot counts, the balls left, 4 records and 3 distances
            byte[] sent = Assert.Single(run.Requests(21262));
            int total = Enumerable.Range(0, 18).Sum(i => System.BitConverter.ToInt32(sent, 172 + 4 * i));
            Assert.True(total > int.Parse(missions[1].GetAttribute("Mission_Count_LV" + level)) && total <= int.Parse(missions[1].GetAttribute("Mission_Count_LV1")));
            Assert.Equal(new[] { int.Parse(missions[0].GetAttribute("WorldMission_Index")) }, run.Requests(21443).Select(r => System.BitConverter.ToInt32(r, 12)));
            Assert.Contains("ios_btn_inapp_drink_click", run.Screen);
        }
    }
}
