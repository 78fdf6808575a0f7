/*
 * These tests build a vertical InfinityScrollView with a controller and check how it lays out and
 * scrolls rows. Each row is a TestCell that keeps the string it was given. The controller adds one
 * cell per list item, all from the first prefab. MakeList builds the view with a single cell
 * prefab of a given height. The tests load eight items into a 100-high view with 40-high rows,
 * then check the drawn rows, the content height and scrolling to an index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UGui
{
    public class TestCell : InfinityCell
    {
        public string m_strData;

        public override void SetData(params object[] data)
        {
            base.SetData(data);
            // The cast assumes the first data item is a string, which holds because AddChild
            // passes each m_Data item.
            m_strData = (string)data[0];
        }
    }

    public class TestScrollViewController : InfinityScrollViewController
    {
        List<string> m_Data = new List<string>();

        public List<string> Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                // m_DataCount is set only here, so Data must be assigned before ReLoadData. Adding
                // items to the list later leaves the count unchanged.
                m_DataCount = m_Data.Count;
            }
        }

        public override void AddChild()
        {
            // Cells are added in list order, so a cell's index matches its item's position in
            // Data.
            for (int i = 0; i < m_Data.Count; ++i)
                m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, m_Data[i]);
        }
    }

    [Collection("UGui")]
    public class InfinityScrollViewTests
    {
        static TestScrollViewController MakeList(float viewHeight, float cellHeight)
        {
            GameObject cellObj = new GameObject("Cell");
            RectTransform cellRect = cellObj.AddComponent<RectTransform>();
            // The prefab's height sets the row height that the view lays rows out by.
            cellRect.sizeDelta = new Vector2(100f, cellHeight);
            TestCell cell = cellObj.AddComponent<TestCell>();

            GameObject viewObj = new GameObject("List");
            RectTransform viewRect = viewObj.AddComponent<RectTransform>();
            viewRect.sizeDelta = new Vector2(100f, viewHeight);
            viewObj.AddComponent<Image>();
            viewObj.AddComponent<Mask>();
            viewObj.AddComponent<ScrollRect>();
            InfinityScrollView view = viewObj.AddComponent<InfinityScrollView>();
            view.m_ScrollDirection = InfinityScrollView.ScrollDirection.Vertical;
            // The prefab array is filled before the controller is added, and AddChild reads its
            // first entry.
            view.m_Prefabs = new InfinityCell[] { cell };

            return viewObj.AddComponent<TestScrollViewController>();
        }

        [Fact]
        public void ReloadFillsTheVisibleCellsFromTheList()
        {
            TestScrollViewController list = MakeList(100f, 40f);
            list.Data = new List<string> { "a", "b", "c", "d", "e", "f", "g", "h" };
            list.ReLoadData(true);

            InfinityScrollView view = list.ScrollView;
            Assert.Equal(8, view.CellArray.Count);
            Assert.Equal(8, view.DataCount);
            // 100 / 40 = 2 whole rows, plus 2 for the partly visible ones.
            Assert.Equal(4, view.DrawObject.Count);
            for (int i = 0; i < 4; ++i)
                Assert.Equal(list.Data[i], view.DrawObject[i].GetComponent<TestCell>().m_strData);
            // The content height is 8 rows × 40 = 320, so it covers every row, not just the drawn
            // ones.
            Assert.Equal(320f, view.ContentsRectTransform.sizeDelta.y);
        }

        [Fact]
        public void MoveIndexDrawsTheRowsThereAndCallsTheSnapCallback()
        {
            TestScrollViewController list = MakeList(100f, 40f);
            list.Data = new List<string> { "a", "b", "c", "d", "e", "f", "g", "h" };
            list.ReLoadData(true);

            bool snapped = false;
            // The callback is set before MoveIndex, and it has already run by the time the assert
            // is reached.
            list.ScrollView.SnapComplateCallback = () => snapped = true;
            list.ScrollView.MoveIndex(6, true);

            Assert.True(snapped);
            Assert.Equal(6, list.ScrollView.CurIndex);
            // Moving to index 6 draws the rows from there on, including index 7, the last row,
            // which holds "h".
            Assert.True(list.ScrollView.DrawObject.ContainsKey(7));
            Assert.Equal("h", list.ScrollView.DrawObject[7].GetComponent<TestCell>().m_strData);
        }
    }
}
