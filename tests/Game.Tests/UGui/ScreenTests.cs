using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UGui
{
    /// <summary>
    /// A screen of the program opened through UIManager as its callers open it, shown and closed
    /// with the back key through the player loop.
    /// </summary>
    [Collection("UGui")]
    public class ScreenTests
    {
        /// <summary>
        /// Stands in for the screen's prefab asset: each reference the layout would hold is the
        /// placeholder child of the same name.
        /// </summary>
        static void Layout(Component c)
        {
            FieldInfo[] fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            AutoLinkUtil.LinkGameObjectToMember(fields, c, c.gameObject);
        }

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
        public void LogViewerShowsTheFilterKeywordsInItsCellsAndClosesWithTheBackKey()
        {
            UIManager.Instance.Clear(true);
            Singleton<LogMgrEX>.Instance.AddLog("connected", "UGUI_NET");
            Singleton<LogMgrEX>.Instance.AddLog("signed in", "UGUI_LOGIN");

            GameObject cellPrefab = new GameObject("SelectCell");
            PlayerLoop.MakePlaceholder(cellPrefab);
            cellPrefab.AddComponent<RectTransform>().sizeDelta = new Vector2(300f, 40f);
            UI_LogViewer_SelectCell cell = cellPrefab.AddComponent<UI_LogViewer_SelectCell>();
            Layout(cell);

            UI_LogViewer_UGUI viewer = UIManager.Instance.Push<UI_LogViewer_UGUI>("LogViewer/LogViewer", false, false);

            GameObject listObj = new GameObject("m_UI_LogViewer_ScrollViewController");
            listObj.transform.SetParent(viewer.transform, false);
            listObj.AddComponent<RectTransform>().sizeDelta = new Vector2(300f, 400f);
            InfinityScrollView view = listObj.AddComponent<InfinityScrollView>();
            view.m_ScrollDirection = InfinityScrollView.ScrollDirection.Vertical;
            view.m_Prefabs = new InfinityCell[] { cell, cell };
            listObj.AddComponent<UI_LogViewer_ScrollViewController>();
            Layout(viewer);

            viewer.Initalize();

            Assert.Same(viewer, UIManager.Instance.GetLastUIBase());
            Assert.True(viewer.m_btnGo.gameObject.activeSelf);
            Assert.False(viewer.m_btnBack.gameObject.activeSelf);
            List<string> keywords = Singleton<LogMgrEX>.Instance.mFilterList;
            Assert.Equal(keywords.Count, view.DataCount);
            Assert.NotEmpty(view.DrawObject);
            foreach (KeyValuePair<int, GameObject> row in view.DrawObject)
                Assert.Equal(keywords[row.Key], row.Value.GetComponent<UI_LogViewer_SelectCell>().m_txtKeyword.text);

            PressBackKey();

            Assert.Null(UIManager.Instance.GetUIBase<UI_LogViewer_UGUI>());
            Assert.False(viewer.gameObject.activeSelf);
            Assert.True(UIManager.Instance.KeyClicked);
        }
    }
}
