using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests.UGui
{
    /// <summary>
    /// A screen of the program opened through UIManager as its callers open it, shown and closed
    /// with the back key through the player loop. Its prefab is the stand-in's placeholder, whose
    /// references are set as a prefab asset's are.
    /// </summary>
    [Collection("UGui")]
    public class ScreenTests
    {
        static void PressBackKey()
        {
            string script = Path.GetTempFileName();
            File.WriteAllText(script, string.Format("{0} key Escape\n", Time.frameCount + 1));
            PlayerLoop.Init(null, null, script);
            for (int i = 0; i < 3; ++i)
                PlayerLoop.Frame();
            File.Delete(script);
        }

        [Fact]
        public void LogViewerListsTheFilterKeywordsAndClosesWithTheBackKey()
        {
            UIManager.Instance.Clear(true);
            // uGUI takes the input, whatever ran before.
            UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);
            Singleton<LogMgrEX>.Instance.AddLog("connected", "UGUI_NET");
            Singleton<LogMgrEX>.Instance.AddLog("signed in", "UGUI_LOGIN");

            UI_LogViewer_UGUI viewer = UIManager.Instance.Push<UI_LogViewer_UGUI>("LogViewer/LogViewer", false, false);
            viewer.Initalize();

            InfinityScrollView view = viewer.m_UI_LogViewer_ScrollViewController.ScrollView;
            Assert.Same(viewer, UIManager.Instance.GetLastUIBase());
            Assert.True(viewer.m_btnGo.gameObject.activeSelf);
            Assert.False(viewer.m_btnBack.gameObject.activeSelf);
            List<string> keywords = Singleton<LogMgrEX>.Instance.mFilterList;
            Assert.Contains("UGUI_NET", keywords);
            Assert.Equal(keywords, viewer.m_DropDownFilter.options.ConvertAll(o => o.text));
            Assert.Equal(keywords.Count, view.DataCount);
            Assert.Same(view.m_Prefabs[0].gameObject, view.CellArray[0].m_Prefab);
            Assert.NotEmpty(view.DrawObject);
            foreach (KeyValuePair<int, GameObject> row in view.DrawObject)
                Assert.Equal(row.Key, row.Value.GetComponent<InfinityCell>().Index);

            PressBackKey();

            Assert.Null(UIManager.Instance.GetUIBase<UI_LogViewer_UGUI>());
            Assert.False(viewer.gameObject.activeSelf);
            // The old GUI skips the key uGUI took in that frame only; a later back key reaches it.
            Assert.False(UIManager.Instance.KeyClicked);
        }
    }
}
