/*
 * Tests UIManager's screen stack: the order of lifecycle hooks on push and pop, popups staying on
 * top, reuse of popped screens, the back button, binding of children to fields by name, and which
 * GUI gets input. The test screen classes write each hook call into a shared static log. The test
 * class constructor clears the manager and that log before every test.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UGui
{
    public class HookLog
    {
        /// <summary>
        /// Shared by every test and cleared by the test class constructor. Entries are the object
        /// name plus the hook, for example ScreenA.OnEnter for the screen pushed from Test/ScreenA.
        /// </summary>
        public static List<string> Calls = new List<string>();
    }

    public class TestScreen : UIBase
    {
        public UIText m_txtTitle;
        /// <summary>
        /// Each override runs the base hook first, so the log entry is added only after UIBase's
        /// own work finishes.
        /// </summary>
        public override void OnEnter() { base.OnEnter(); HookLog.Calls.Add(name + ".OnEnter"); }
        public override void OnExit() { base.OnExit(); HookLog.Calls.Add(name + ".OnExit"); }
        public override void OnPopCallback() { base.OnPopCallback(); HookLog.Calls.Add(name + ".OnPopCallback"); }
    }

    public class TestScreenB : TestScreen
    {
    }

    public class TestPopup : TestScreen
    {
        /// <summary>
        /// Marking this as a popup keeps it above screens pushed after it.
        /// </summary>
        public override bool IsPopup { get { return true; } }
    }

    public class TestButtonScreen : UIBase
    {
        public Button m_btnOk;
    }

    public class TestAutoLinkScreen : UIAutoLinkBase
    {
        public UIText m_txtTitle;
        public GameObject m_objBody;
    }

    // The uGUI tests share UIManager and run frames of the one player loop: they run alone.
    [CollectionDefinition("UGui", DisableParallelization = true)]
    public class UGuiCollection { }

    [Collection("UGui")]
    public class UIManagerTests
    {
        /// <summary>
        /// xUnit makes a new instance for each fact, so this reset runs before every test. Without
        /// it, screens and log entries from one test would carry into the next.
        /// </summary>
        public UIManagerTests()
        {
            UIManager.Instance.Clear(true);
            HookLog.Calls.Clear();
        }

        [Fact]
        public void PushCallsOnEnterAndPopCallsOnExitThenOnPopCallback()
        {
            TestScreen a = UIManager.Instance.Push<TestScreen>("Test/ScreenA", false, false);
            TestScreenB b = UIManager.Instance.Push<TestScreenB>("Test/ScreenB", false, false);

            Assert.Same(b, UIManager.Instance.GetLastUIBase());
            Assert.Same(a, UIManager.Instance.GetUIBase<TestScreen>());

            UIManager.Instance.Pop(false);

            // Popping calls OnExit on the removed top screen, then OnPopCallback on the screen it
            // uncovers; ScreenA does not get a second OnEnter.
            Assert.Equal(new[] { "ScreenA.OnEnter", "ScreenB.OnEnter", "ScreenB.OnExit", "ScreenA.OnPopCallback" }, HookLog.Calls);
            Assert.Same(a, UIManager.Instance.GetLastUIBase());
            Assert.Null(UIManager.Instance.GetUIBase<TestScreenB>());
        }

        [Fact]
        public void ScreenPushedUnderAPopupStaysBelowIt()
        {
            UIManager.Instance.Push<TestScreen>("Test/ScreenA", false, false);
            TestPopup popup = UIManager.Instance.Push<TestPopup>("Test/Popup", false, false);
            TestScreenB b = UIManager.Instance.Push<TestScreenB>("Test/ScreenB", false, false);

            Assert.Same(popup, UIManager.Instance.GetLastUIBase());
            // A lower sibling index means b is drawn beneath the popup even though b was pushed
            // later.
            Assert.True(b.transform.GetSiblingIndex() < popup.transform.GetSiblingIndex());

            // The popup is still the top, so the pop removes it and leaves b on top.
            UIManager.Instance.Pop(false);
            Assert.Same(b, UIManager.Instance.GetLastUIBase());
        }

        [Fact]
        public void PoppedScreenIsReusedByTheNextPushOfItsPrefab()
        {
            TestScreen a = UIManager.Instance.Push<TestScreen>("Test/ScreenA", false, false);
            UIManager.Instance.Pop(false);
            // The popped screen is deactivated, not destroyed, so the next push can activate the
            // same instance again.
            Assert.False(a.gameObject.activeSelf);

            TestScreen again = UIManager.Instance.Push<TestScreen>("Test/ScreenA", false, false);
            Assert.Same(a, again);
            Assert.True(again.gameObject.activeSelf);
        }

        [Fact]
        public void BackButtonPopsTheTopScreen()
        {
            UIManager.Instance.Push<TestScreen>("Test/ScreenA", false, false);
            TestPopup popup = UIManager.Instance.Push<TestPopup>("Test/Popup", false, false);

            Assert.True(UIManager.Instance.GetLastUIBase().OnBackButton());

            // Wrapping the top in a one-element array checks that the popup is no longer the top.
            Assert.DoesNotContain(popup, new[] { UIManager.Instance.GetLastUIBase() });
            Assert.Contains("Popup.OnExit", HookLog.Calls);
        }

        [Fact]
        public void AutoLinkBindsChildrenByFieldName()
        {
            TestAutoLinkScreen screen = UIManager.Instance.Push<TestAutoLinkScreen>("Test/AutoLink", false, false);

            Assert.NotNull(screen.m_txtTitle);
            Assert.NotNull(screen.m_objBody);
            screen.m_txtTitle.text = "title";
            // The field refers to the child whose name matches the field name exactly, so writing
            // through the field changes that child.
            Assert.Equal("title", screen.transform.Find("m_txtTitle").GetComponent<UIText>().text);
        }

        [Fact]
        public void OnlyTheGuiInUseTakesTheInput()
        {
            TestButtonScreen screen = UIManager.Instance.Push<TestButtonScreen>("Test/ButtonScreen", false, false);
            int clicks = 0;
            screen.m_btnOk.onClick.AddListener(() => clicks++);
            Vector3 at = screen.m_btnOk.transform.position;
            // A temporary input script that PlayerLoop.Init reads.
            string script = Path.GetTempFileName();

            // The old GUI alone: uGUI gets neither the click nor the back key.
            UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.OLDGUI, true);
            // Each line holds a frame number, a command and its arguments, set for the next frame.
            // If frameCount is 10, the first line is "11 tap", then x and the flipped y. Invariant
            // culture and the 0 format write whole numbers with no locale separators.
            File.WriteAllText(script, string.Format(CultureInfo.InvariantCulture, "{0} tap {1:0} {2:0}\n{0} key Escape\n", Time.frameCount + 1, at.x, Screen.height - at.y));
            PlayerLoop.Init(null, null, script);
            // Three frames let the scheduled frame come round and its input be handled.
            for (int i = 0; i < 3; ++i)
                PlayerLoop.Frame();
            Assert.Equal(0, clicks);
            Assert.Same(screen, UIManager.Instance.GetLastUIBase());
            // With only the old GUI switched on, its gestures stay enabled.
            Assert.True(GestureMgr.Instance.Enable);

            // uGUI alone: the click reaches the button, and the old GUI's gestures are off.
            UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);
            File.WriteAllText(script, string.Format(CultureInfo.InvariantCulture, "{0} tap {1:0} {2:0}\n", Time.frameCount + 1, at.x, Screen.height - at.y));
            PlayerLoop.Init(null, null, script);
            for (int i = 0; i < 3; ++i)
                PlayerLoop.Frame();
            // Exactly one click, so the tap is delivered once.
            Assert.Equal(1, clicks);
            Assert.False(GestureMgr.Instance.Enable);
            File.Delete(script);
        }
    }
}
