// T: the rules the start rests on: the login step texts, the device list, the notice entry of this client's
// version, and the scene manager's scene switching.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests.Start
{
    /// <summary>
    /// The Start collection turns off parallel runs, because each DataFolder call re-points the
    /// shared player loop at new data folders, and another test running at the same time would read
    /// the wrong scripts.
    /// </summary>
    [Collection("Start")]
    public class StartRulesTests
    {
        // A data folder holding one GAMEDATA script; Resources.Load reads from it, then from the
        // program's shipped data (the notice also reads the event balloon script).
        static string DataFolder(string name, string xml)
        {
            // Each call gets a fresh random folder, so the three notice scripts below never see
            // files from an earlier call, even though they share the name test_notice.
            string dir = Path.Combine(Path.GetTempPath(), "start-rules-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "GAMEDATA"));
            File.WriteAllText(Path.Combine(dir, "GAMEDATA", name + ".xml"), xml);
            // The new folder comes before the shipped data, so GAMEDATA/test_name resolves to the
            // test's own script and any other script falls through to the shipped copy.
            PlayerLoop.Init(new[] { dir, TestData.GameData() }, null, null);
            return dir;
        }

        [Fact]
        public void LoginScriptKeepsTheFirstOfTwoStepsWithOneIndex()
        {
            // The two LOGIN entries differ in both text and animation flag, so the asserts can
            // tell which one was kept: the first entry keeps FIRST and True.
            DataFolder("test_login", "<db><login_notice>"
                + "<login_set login_index=\"LOGIN\" login_ani=\"True\" localtext_key=\"FIRST\"/>"
                + "<login_set login_index=\"LOGIN\" login_ani=\"False\" localtext_key=\"SECOND\"/>"
                + "<login_set login_index=\"GUEST_AUTH\" login_ani=\"false\" localtext_key=\"GUEST\"/>"
                + "</login_notice></db>");
            LoginProcManager mgr = new LoginProcManager();
            mgr.Parse("GAMEDATA/test_login");

            Assert.Equal("FIRST", mgr.GetLoginProcMessage("LOGIN"));
            Assert.True(mgr.IsLoginStrAni("LOGIN"));
            Assert.Equal("GUEST", mgr.GetLoginProcMessage("GUEST_AUTH"));
            // The flag here is written as lowercase "false", and it still reads as not animated.
            Assert.False(mgr.IsLoginStrAni("GUEST_AUTH"));
            // An index with no entry gives an empty string, not null.
            Assert.Equal(string.Empty, mgr.GetLoginProcMessage("LOGIN_FAIL"));
        }

        // The device list picks the login screen's resolution: names match whatever their case.
        [Fact]
        public void DeviceListFindsThisDeviceWhateverTheCase()
        {
            // The entry is written with the lowercased model name, so it matches the real model
            // name only if the lookup ignores case.
            string device = SystemInfo.deviceModel.ToLower();
            DataFolder("test_models", "<db><AndroidModel_Set>"
                + "<Device_Info Name=\"other\" Width=\"800\" Height=\"480\"/>"
                + "<Device_Info Name=\"" + device + "\" Width=\"1280\" Height=\"720\"/>"
                + "</AndroidModel_Set></db>");
            DeviceModelMgr models = new DeviceModelMgr();
            // Before Parse the manager holds no model, and isLowPower is false.
            Assert.Null(models.getModelInfo());
            Assert.False(models.isLowPower());

            models.Parse("GAMEDATA/test_models");
            // Only the entry named after this device is taken. Its 1280x720 size is used, and the
            // "other" entry at 800x480 is passed over.
            Assert.True(models.isLowPower());
            Assert.Equal(1280, models.getModelInfo().Width);
            Assert.Equal(720, models.getModelInfo().Height);
        }

        [Fact]
        public void NoticeTakesTheEntryOfThisClientVersionOnly()
        {
            string other = "<Version_Info NoticeVersion=\"1\" Version=\"1.5.21\" Active_First_Notice=\"True\"/>";
            // Only this entry carries the client's own version string. The other entry's version
            // differs, and its Active_First_Notice is True, the opposite of this one.
            string mine = "<Version_Info NoticeVersion=\"2\" Version=\"" + gs.CConst.CL_STR_VERSION_ + "\" Active_First_Notice=\"False\"/>";
            DataFolder("test_notice", "<db><Version_Set>" + other + mine + "</Version_Set></db>");
            NoticeManager notice = new NoticeManager();
            notice.Parse("GAMEDATA/test_notice");
            // FirstNotice is False, from this version's entry, so the other version's True did not
            // leak in.
            Assert.False(notice.FirstNotice);
            Assert.True(notice.IsNewestClientVersion());

            // Flipping only this version's flag, and dropping the other entry, shows that
            // FirstNotice follows this version's entry.
            mine = mine.Replace("Active_First_Notice=\"False\"", "Active_First_Notice=\"True\"");
            DataFolder("test_notice", "<db><Version_Set>" + mine + "</Version_Set></db>");
            // A new manager for each parse, so no state is carried over from the previous parse.
            notice = new NoticeManager();
            notice.Parse("GAMEDATA/test_notice");
            Assert.True(notice.FirstNotice);

            // With no entry for this version there is no first notice, so the login goes straight on.
            DataFolder("test_notice", "<db><Version_Set>" + other + "</Version_Set></db>");
            notice = new NoticeManager();
            notice.Parse("GAMEDATA/test_notice");
            Assert.False(notice.FirstNotice);
        }

        // A scene that records what happens to it; its key is the name given.
        class TestScene : SceneBase
        {
            readonly string mKey;
            readonly List<string> mLog;
            /// <summary>
            /// sceneName is set to the key, which is the name that LoadScene and ChangeState are
            /// given below.
            /// </summary>
            public TestScene(string key, List<string> log) { mKey = key; mLog = log; sceneName = key; }
            /// <summary>
            /// The key is returned by ToString, so the asserts and the "from" part of the enter log
            /// can name the scene.
            /// </summary>
            public override string ToString() { return mKey; }
            protected override void OnEnter(SceneBase oldScene) { mLog.Add("enter " + mKey + (oldScene == null ? "" : " from " + oldScene)); }
            protected override void OnExit(SceneBase newScene) { mLog.Add("exit " + mKey); }
            protected override void SceneUpdateTime(float deltatime) { mLog.Add("update " + mKey); }
            /// <summary>
            /// The event is logged with the scene's key, which shows which scene the manager passed
            /// it to.
            /// </summary>
            public override bool onUIEvent(ConstEHeader.EHTYPE EventHeader, string args) { mLog.Add("event " + mKey + " " + EventHeader); return true; }
        }

        [Fact]
        public void SceneManagerEntersTheFirstSceneAndGoesThroughLoading()
        {
            List<string> log = new List<string>();
            CSceneMgr mgr = new CSceneMgr();
            // The first scene added is entered at once; the two added after it are not, so the log
            // holds a single entry.
            mgr.AddState(new TestScene("SceneLogin", log));
            mgr.AddState(new TestScene("SceneLoading", log));
            mgr.AddState(new TestScene("SceneMainMenu", log));
            Assert.Equal(new[] { "enter SceneLogin" }, log);
            Assert.True(mgr.CurrentScene.IsLoadCompleted);

            // The update and the UI event go only to the current scene, SceneLogin.
            mgr.UpdateTime(0.1f);
            mgr.UIEvent(ConstEHeader.EHTYPE.EH_POPUP_LOGIN, string.Empty);

            // Asking for the main menu first enters SceneLoading. The target stays pending until
            // LoadSceneNextLoading moves on to it.
            mgr.LoadScene("SceneMainMenu", string.Empty);
            Assert.Equal("SceneLoading", mgr.CurrentScene.ToString());
            // The pending target is the main menu, not the main game, so this is false.
            Assert.False(mgr.IsNextSceneMainGame());
            mgr.LoadSceneNextLoading();
            Assert.Equal("SceneMainMenu", mgr.CurrentScene.ToString());
            Assert.False(mgr.IsSceneMainGame());

            // At each switch the old scene exits before the new one enters, and the new one is
            // told which scene it came from.
            Assert.Equal(new[] {
                "enter SceneLogin", "update SceneLogin", "event SceneLogin EH_POPUP_LOGIN",
                "exit SceneLogin", "enter SceneLoading from SceneLogin",
                "exit SceneLoading", "enter SceneMainMenu from SceneLoading" }, log);

            // Entering the scene that is current does nothing; an unknown name leaves no scene.
            mgr.ChangeState("SceneMainMenu");
            // The log still holds the same seven entries, so re-entering the current scene neither
            // exits nor enters anything.
            Assert.Equal(7, log.Count);
            mgr.ChangeState("SceneNone");
            Assert.Null(mgr.CurrentScene);
            // The unknown name still exits the current scene, so log[7], the eighth entry, is its
            // exit, and there is no enter after it.
            Assert.Equal("exit SceneMainMenu", log[7]);
        }
    }
}
