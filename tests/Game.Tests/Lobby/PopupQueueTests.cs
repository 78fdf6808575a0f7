// Job 3 (the main lobby): the popup queue shows its popups one at a time, in order, only in the states it
// names and not while paused.
using UnityEngine;
using Xunit;
using static ConstEHeader;

namespace Game.Tests.Lobby
{
    [Collection("Start")]
    public class PopupQueueTests : IClassFixture<LobbyRun>
    {
        /// <summary>
        /// Each test starts with the shared LobbyRun fixture moved to the lobby.
        /// </summary>
        public PopupQueueTests(LobbyRun run)
        {
            run.ToLobby();
        }

        /// <summary>
        /// Runs one frame, then looks for the message in quotes in that frame's text.
        /// </summary>
        static bool Shows(string msg)
        {
            LobbyRun.Frames(1);
            return PlayerLoop.FrameText().Contains("\"" + msg + "\"");
        }

        [Fact]
        public void PopupsShowInOrderEachAfterTheLastIsConfirmedAndNotInTheMainMenuOrWhilePaused()
        {
            PopUpQueMgr queue = Singleton<PopUpQueMgr>.Instance;
            // Clearing the queue first means only the two message boxes built below are in it.
            queue.RemoveAll();
            try
            {
                UI_PopupMessageBox first = new UI_PopupMessageBox("first popup");
                new UI_PopupMessageBox("second popup");

                // Dequeue shows nothing while the game state is the main menu.
                queue.Dequeue();   // the main menu's state is none of the queue's
                Assert.False(Shows("first popup"));

                CEngine.Instance.GAMESTATE = eGAMESTATE.LOBBY;
                queue.Dequeue();
                Assert.True(Shows("first popup"));
                // A second Dequeue while the first popup is still up must not show the second
                // popup.
                queue.Dequeue();
                Assert.False(Shows("second popup"));

                // Clicking the first popup's button confirms it, and StopDequeue then pauses the
                // queue, so the following Dequeue shows neither popup.
                first.FindControl<UI_TextBtn>().ClickAction();
                queue.StopDequeue();
                queue.Dequeue();
                Assert.False(Shows("first popup"));
                Assert.False(Shows("second popup"));
                // RepeatDequeue resumes the queue, shows the second popup and leaves the queue
                // empty.
                queue.RepeatDequeue();
                Assert.True(Shows("second popup"));
                Assert.True(queue.EmptyQueue());
            }
            finally
            {
                // Destroys any popup still showing, empties the queue and resets the state to the
                // main menu, so later tests in the "Start" collection begin from the same place.
                if (queue.CurPopup != null)
                    queue.CurPopup.DestroyCtrl(false);
                queue.RemoveAll();
                CEngine.Instance.GAMESTATE = eGAMESTATE.GAMESTATE_MAINMENU;
            }
        }
    }
}
