// Job 45 (tutorial): a step with a view count is shown that many times; a later run of its tutorial goes
// past it (TutorialManager.IsViewCount).
using UnityEngine;
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Start")]
    public class TutorialRunTests : IClassFixture<LobbyRun>
    {
        public TutorialRunTests(LobbyRun run)
        {
            run.ToLobby();
        }

        // A step of the hole select tutorial (no condition of its own), started in the main menu, with the shipped
        // game mode texts.
        static TutorialDataInfo Step(int index, int viewCount)
        {
            TutorialDataInfo step = new TutorialDataInfo();
            step.Parse(TestData.Element("<Tutorial_Info Tutorial_Index=\"" + index + "\" Text=\"TUTORIAL_GAMEMODE_" + index + "\" Active=\"True\" Start=\"MAIN_MENU\" Tutorial_Type=\"HOLE_SELECT\""
                + " Difficult=\"0\" Complete=\"NONE\" ClickRect=\"0,0,0,0\" EventPos=\"0,0\" Cymphasis_Rect=\"NONE\" Cymphasis_Type=\"0\" Cymphasis_Scale=\"NONE\" Event_Type=\"CLICK_TEXTBOX\""
                + " Tutorial_NPC_NAME=\"NONE\" TextBox_Rect=\"420\" Cymphasis_Image=\"NONE\" Img_Name=\"\" Img_pos=\"NONE\" Imgtext_Pos=\"NONE\" Img_Text=\"\" ClickRect_Range=\"NONE\" Face=\"01\""
                + " Face_Image=\"NONE\" Skip_Button=\"False\" Skip_Range=\"RIGHT\" Priority=\"0\" ViewCount=\"" + viewCount + "\" User_Level=\"1,99\" User_Grade=\"ALL\" Quest=\"NONE\""
                + " Tournament=\"NONE\" Hole=\"NONE\"/>"));
            return step;
        }

        // Starts the tutorial and taps its steps away: the texts shown, one a tap.
        static string Run()
        {
            TutorialManager tutorial = Singleton<TutorialManager>.Instance;
            tutorial.MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_MAIN_MENU, true, TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_HOLE_SELECT);
            string shown = string.Empty;
            LobbyRun.Frames(3);
            for (int i = 0; i < 4 && tutorial.IsTutorialPlaying(); i++)
            {
                string screen = PlayerLoop.FrameText();
                shown += screen.Contains("\"Pick the game you want to play here.\"") ? "1" : screen.Contains("\"Each game takes hearts to enter.\"") ? "2" : "?";
                UI_Tutorial_Click step = LobbyRun.Find<UI_Tutorial_Click>();
                step.onTap_1(step.ControlRt.center);
                LobbyRun.Frames(3);
            }
            Assert.False(tutorial.IsTutorialPlaying());
            return shown;
        }

        [Fact]
        public void AStepWithAViewCountIsShownThatManyTimes()
        {
            TutorialManager tutorial = Singleton<TutorialManager>.Instance;
            tutorial.AddData(Step(1, -1));
            tutorial.AddData(Step(2, 1));

            Assert.Equal("12", Run());
            tutorial.CompleteListClear();
            Assert.Equal("1", Run());
        }
    }
}
