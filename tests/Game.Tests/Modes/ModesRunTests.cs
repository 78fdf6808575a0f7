// The game modes run from the lobby, one test a job: the host plays the job's script (Modes/scripts) from the
// program's start against the game-server stand-in, through the lobby's mode board (or the lobby's button) to the
// mode's screen; the test reads the requests the stand-in answered and what the host printed.
using Xunit;

namespace Game.Tests.Modes
{
    public class ModesRunTests
    {
        // A player who has played a while: the level table's top level, the amateur grade, hearts and GP.
        const string Player = "--level 10 --grade 3 --gp 10000 --drink 5";

        // Job 4: the top menu's mode button opens the board, which asks the tour's info, whose answer asks the world
        // rank's; a new level-1 player's PvP button (the mode needs level 3) shows its lock and its tap asks nothing.
        [Fact]
        public void Job4_ModeBoard()
        {
            HostRun run = HostRun.Play("Modes/scripts/job04.txt", 330);
            run.AssertAnswered(21331, 22347, 21355, 22371);
            Assert.Equal(0, run.Answered(21590, 22604));
            Assert.Contains("Pick the game you want to play here.", run.Screen);
            Assert.Contains("\"From level 3\"", run.Screen);
        }

        // Job 10: the board's career button asks the waiting rooms and opens the career's stage map; its first stage
        // (the career division's first tournament) opens the start panel with its heart fee, whose join starts the
        // tournament's round: its course loads.
        [Fact]
        public void Job10_Career()
        {
            HostRun run = HostRun.Play("Modes/scripts/job10.txt", 420, Player);
            run.AssertAnswered(21021, 22023, 21261, 22277);
            Assert.Contains("entered SceneMainGame", run.Output);
        }

        // Job 10 with no hearts: the start panel shows the fee in red and its join opens the heart shop in place of
        // the round's start.
        [Fact]
        public void Job10_CareerWithoutHeartsOpensTheShop()
        {
            HostRun run = HostRun.Play("Modes/scripts/job10.txt", 420, "--level 10 --grade 3 --gp 10000 --drink 0");
            Assert.Equal(0, run.Answered(21261, 22277));
            Assert.Contains("ios_btn_inapp_drink_click", run.Screen);
        }

        // Job 11: the career's map asks the world career's info; the first world career stage after the division's
        // two tournaments opens its start panel, whose join starts the stage's round.
        [Fact]
        public void Job11_WorldCareer()
        {
            HostRun run = HostRun.Play("Modes/scripts/job11.txt", 420, Player);
            run.AssertAnswered(21441, 22456, 21261, 22277);
            Assert.Contains("entered SceneMainGame", run.Output);
        }

        // Job 14: the board's PvP button asks the player's PvP match info; its answer opens the match's main screen
        // with the player's grade and the grades' rewards. (Outside the ladder's weekly rest, Monday's first hour.)
        [Fact]
        public void Job14_PvP()
        {
            HostRun run = HostRun.Play("Modes/scripts/job14.txt", 330, Player);
            run.AssertAnswered(21590, 22604);
            Assert.Contains("pvp_grade_1", run.Screen);
        }

        // Job 15: the board's friendly button enters the friendly lobby, whose answer asks the first page of rooms;
        // the waiting rooms' board shows the listed room (3 holes, tee 1, 1 of 4 players), and its tile joins it.
        [Fact]
        public void Job15_FriendlyRoomsJoin()
        {
            HostRun run = HostRun.Play("Modes/scripts/job15.txt", 360, Player);
            run.AssertAnswered(21480, 22494, 21483, 22497, 21485, 22499);
            Assert.Contains("\"3H / 1T\"", run.Output);
            Assert.Contains("network_0", run.Screen);
        }

        // Job 15: the lobby's next page asks the page again; its create button's popup creates a room, whose answer
        // opens the room's waiting room.
        [Fact]
        public void Job15_FriendlyRoomsCreate()
        {
            HostRun run = HostRun.Play("Modes/scripts/job15create.txt", 420, Player);
            Assert.Equal(2, run.Answered(21483, 22497));
            run.AssertAnswered(21484, 22498);
            Assert.Contains("network_0", run.Screen);
        }

        // Job 16: the board's skins button opens the skins match, which asks its course and the clover box; the
        // course's answer shows the course's map, holes, wind and temperature.
        [Fact]
        public void Job16_SkinsMatch()
        {
            HostRun run = HostRun.Play("Modes/scripts/job16.txt", 300, Player);
            run.AssertAnswered(21478, 22492, 21474, 22488);
            Assert.Contains("map_000", run.Screen);
            Assert.Contains("\" 3 \"", run.Screen);
        }

        // Job 17: the board's custom competitions button (brought in by a drag along the competition list) enters
        // their lobby, which asks the list; the lobby's create popup at the player's scale (its GP fee) hosts a
        // competition, and the answer asks the list again.
        [Fact]
        public void Job17_CustomCompetitions()
        {
            HostRun run = HostRun.Play("Modes/scripts/job17.txt", 440, Player, print: "frames:379,439");
            run.AssertAnswered(21552, 22566, 21541, 22555);
            Assert.Equal(2, run.Answered(21540, 22554));
            Assert.Contains("\"Peoples 4\"", run.Output);
        }

        // Job 18: the board's event button asks the event matches, whose answer opens the event lobby; the match's
        // ranking button asks its ranking and its join button opens its entry popup.
        [Fact]
        public void Job18_EventMatch()
        {
            HostRun run = HostRun.Play("Modes/scripts/job18.txt", 380, Player);
            run.AssertAnswered(21452, 22467, 21451, 22466);
            Assert.Contains("ios_eventmatch_rank_btn", run.Screen);
            Assert.Contains("ios_eventmatch_enter_popup_bg", run.Screen);
        }

        // Job 19: the board's grand championship button (brought in by a drag along the competition list) asks the
        // championship's state, whose answer opens its main screen with its match; its top menu's ranking and
        // schedule buttons open the ranking and the main screen again.
        [Fact]
        public void Job19_GrandChampionship()
        {
            HostRun run = HostRun.Play("Modes/scripts/job19.txt", 420, Player);
            run.AssertAnswered(21469, 22483);
            Assert.Contains("event MAINMENU_GRANDCHAMPIONSHIP_RANKING", run.Output);
            Assert.Contains("ios_grand_list_icon_end", run.Screen);
        }

        // Job 20: the lobby's team event button asks the team event's info; its answer opens the team event.
        [Fact]
        public void Job20_TeamEvent()
        {
            HostRun run = HostRun.Play("Modes/scripts/job20.txt", 260, Player);
            run.AssertAnswered(21561, 22575);
            Assert.Contains("teamevent_background", run.Screen);
        }
    }
}
