using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using EHTYPE = ConstEHeader.EHTYPE;

namespace Game.Tests.OldGui
{
    // Feeds the old GUI as the engine does each frame: the input helper in OnGUI, then the gestures and the GUI
    // update in Update.
    public class OldGuiDriver : MonoBehaviour
    {
        void Update()
        {
            GestureMgr.Instance.HelperUpdate();
            GestureMgr.Instance.Update();
            GuiManager.Instance.Update((int)(Time.deltaTime * 1000f));
        }

        void OnGUI()
        {
            GestureMgr.Instance.HelperUpdateOnGUI();
        }
    }

    // The scene UI events reach; it keeps them in order.
    public class EventScene : SceneBase
    {
        public readonly List<EHTYPE> Events = new List<EHTYPE>();

        public EventScene() { sceneName = "OldGuiTest"; }

        public override bool onUIEvent(EHTYPE EventHeader, string args)
        {
            Events.Add(EventHeader);
            return true;
        }
    }

    // A screen of the program's own kind: a control on the canvas that holds the widgets under test.
    public class TestScreen : GuiControl
    {
        public TestScreen(GuiControl parent, float marginx, float marginy)
        {
            Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, 300, 200));
        }
    }

    [CollectionDefinition("OldGui", DisableParallelization = true)]
    public class OldGuiCollection { }

    [Collection("OldGui")]
    public class OldGuiTests : IDisposable
    {
        static EventScene sScene;
        static string sScriptPath;
        static string[] sDataFolders;

        public OldGuiTests()
        {
            if (sScriptPath == null)
            {
                sScriptPath = Path.Combine(Path.GetTempPath(), "oldgui-input-" + Path.GetRandomFileName());
                File.WriteAllText(sScriptPath, "");
                // GuiManager.Update reads the drink table (DrinkManager) from the shipped data.
                string root = System.AppContext.BaseDirectory;
                while (!Directory.Exists(Path.Combine(root, "001_NetMessage", "Resources")))
                    root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
                sDataFolders = new[] { Path.Combine(root, "001_NetMessage", "Resources") };
            }

            // Each test starts the player loop afresh: Dispose ends it, and its objects go with it.
            PlayerLoop.Init(sDataFolders, null, sScriptPath);

            GameObject camera = new GameObject("UICamera");
            camera.AddComponent<Camera>();
            camera.AddComponent<UICamera>();

            // The program makes its GUI once the boot scene's UICamera is there. A test before this one may
            // have reached GuiManager without it (HUB2.ActiveCam): that one has no camera and took no
            // gestures, so it is made again here, as the program would have made it.
            BindingFlags any = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            object made = typeof(GuiManager).GetField("instance", any).GetValue(null);
            if (made != null && typeof(GuiManager).GetField("mUICamera", any).GetValue(made) == null)
                typeof(GuiManager).GetField("instance", any).SetValue(null, null);

            // GuiManager.Draw reads the engine's settings; the engine's own start is not run here.
            CEngine engine = new GameObject("CEngine").AddComponent<CEngine>();
            engine.enabled = false;

            new GameObject("OldGuiDriver").AddComponent<OldGuiDriver>();

            // The old GUI takes the input, in the test's scene, whatever ran before.
            UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.OLDGUI, true);
            if (sScene == null)
                sScene = new EventScene();
            if (CSceneMgr.Instance.GetState() != sScene)
                CSceneMgr.Instance.ChangeState(sScene);

            GuiManager.Instance.CanvasClear();
            sScene.Events.Clear();
        }

        // The objects of the test go, so a run of the program after it meets none of them.
        public void Dispose()
        {
            PlayerLoop.Shutdown();
        }

        // Replays input lines given relative to the next frame ("0 tap X Y" happens in the next frame).
        static void Input(params string[] lines)
        {
            List<string> script = new List<string>();
            foreach (string line in lines)
            {
                int space = line.IndexOf(' ');
                int frame = Time.frameCount + 1 + int.Parse(line.Substring(0, space));
                script.Add(frame + line.Substring(space));
            }
            File.WriteAllLines(sScriptPath, script);
            PlayerLoop.Init(sDataFolders, null, sScriptPath);
        }

        static void Frames(int count)
        {
            for (int i = 0; i < count; ++i)
                PlayerLoop.Frame();
        }

        static string Tap(Rect rt)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "0 tap {0:0} {1:0}", rt.center.x, rt.center.y);
        }

        [Fact]
        public void ButtonOfAScreenIsDrawnAndATapRunsItsClickActionUpToTheScene()
        {
            TestScreen screen = new TestScreen(GuiManager.Instance.Canvas, 100, 100);
            Gui2ImgBtn button = new Gui2ImgBtn(screen, "oldgui_test_btn", "oldgui_test_btn_click", TextureMgr.AlignOPT.CENTER_MID, 0, 0, EHTYPE.EH_MOVE_LOCKER);

            // The button sits in the middle of its screen at the size of its image.
            Assert.True(button.GetRect.width > 0);
            Assert.Equal(screen.ControlRt.center, button.GetRect.center);

            Frames(1);
            string frame = PlayerLoop.FrameText();
            Assert.Contains("oldgui_test_btn", frame);

            Input(Tap(button.GetRect));
            Frames(4);

            Assert.Equal(new[] { EHTYPE.EH_MOVE_LOCKER }, sScene.Events);
        }

        [Fact]
        public void TapBesideTheButtonGoesToTheSceneAndNotToTheButton()
        {
            TestScreen screen = new TestScreen(GuiManager.Instance.Canvas, 100, 100);
            new Gui2ImgBtn(screen, "oldgui_test_btn", "oldgui_test_btn_click", TextureMgr.AlignOPT.CENTER_MID, 0, 0, EHTYPE.EH_MOVE_LOCKER);

            Input("0 tap 800 600");
            Frames(4);

            Assert.Empty(sScene.Events);
        }

        [Fact]
        public void HigherLayerIsDrawnLastAndTakesTheTap()
        {
            TestScreen lower = new TestScreen(GuiManager.Instance.Canvas, 100, 100);
            Gui2ImgBtn lowerBtn = new Gui2ImgBtn(lower, "oldgui_lower_btn", "oldgui_lower_btn", TextureMgr.AlignOPT.CENTER_MID, 0, 0, EHTYPE.EH_MOVE_MYINFO);
            TestScreen upper = new TestScreen(GuiManager.Instance.Canvas, 100, 100);
            new Gui2ImgBtn(upper, "oldgui_upper_btn", "oldgui_upper_btn", TextureMgr.AlignOPT.CENTER_MID, 0, 0, EHTYPE.EH_MOVE_CHANCE);

            // Added last, the upper screen is on top; a higher layer puts the lower one there instead.
            lower.SetLayer(10);
            Assert.Same(lower, GuiManager.Instance.Canvas.GetLastChildControl());

            Frames(1);
            string frame = PlayerLoop.FrameText();
            Assert.True(frame.IndexOf("oldgui_upper_btn") < frame.IndexOf("oldgui_lower_btn"));

            Input(Tap(lowerBtn.GetRect));
            Frames(4);

            Assert.Equal(new[] { EHTYPE.EH_MOVE_MYINFO }, sScene.Events);
        }

        [Fact]
        public void MessageBoxOkSendsTheOkEventAndCloses()
        {
            UI_MessageBoxOKCancel box = new UI_MessageBoxOKCancel("test", EHTYPE.UI_BT_OK, EHTYPE.CANCEL_MESSAGE_BOX);
            Assert.Same(box, GuiManager.Instance.Canvas.GetLastChildControl());
            GuiControl ok = box.GetChildControl(0);

            // Its text is drawn with the box (TextureMgr.DrawFont).
            Frames(1);
            Assert.Contains("\"test\"", PlayerLoop.FrameText());

            Input(Tap(ok.ControlRt));
            Frames(5);

            Assert.Equal(new[] { EHTYPE.UI_BT_OK }, sScene.Events);
            Assert.Equal(-1, GuiManager.Instance.Canvas.GetChildIndex(box));
        }

        [Fact]
        public void MessageBoxCancelAndBackKeySendTheCancelEventAndClose()
        {
            UI_MessageBoxOKCancel box = new UI_MessageBoxOKCancel("test", EHTYPE.UI_BT_OK, EHTYPE.CANCEL_MESSAGE_BOX);
            GuiControl cancel = box.GetChildControl(1);

            Input(Tap(cancel.ControlRt));
            Frames(5);

            Assert.Equal(new[] { EHTYPE.CANCEL_MESSAGE_BOX }, sScene.Events);
            Assert.Equal(-1, GuiManager.Instance.Canvas.GetChildIndex(box));

            box = new UI_MessageBoxOKCancel("test", EHTYPE.UI_BT_OK, EHTYPE.CANCEL_MESSAGE_BOX);
            Assert.True(GuiManager.Instance.Canvas.ExecuteKeyEvent(new KeyEvent(KeyEventType.BackKey_Up)));
            Frames(1);

            Assert.Equal(new[] { EHTYPE.CANCEL_MESSAGE_BOX, EHTYPE.CANCEL_MESSAGE_BOX }, sScene.Events);
            Assert.Equal(-1, GuiManager.Instance.Canvas.GetChildIndex(box));
        }

        [Fact]
        public void MessageBoxTakesTheTapsMeantForWhatIsUnderIt()
        {
            TestScreen screen = new TestScreen(GuiManager.Instance.Canvas, 100, 100);
            Gui2ImgBtn button = new Gui2ImgBtn(screen, "oldgui_test_btn", "oldgui_test_btn_click", TextureMgr.AlignOPT.CENTER_MID, 0, 0, EHTYPE.EH_MOVE_LOCKER);
            new UI_MessageBoxOK("test", EHTYPE.EH_MSGBOX_OK);

            Input(Tap(button.GetRect));
            Frames(4);

            Assert.Empty(sScene.Events);
        }
    }
}
