/*
 * Scrolling list that adds one UI_HallOfFameRecordElemental row per entry of HallOfFameManager's
 * member list, in list order. It calls ResetScrolledControl once all rows are in; an empty list
 * yields no rows.
 */
using UnityEngine;

    public class UI_HallOfFameRecordList : GuiScrollY_EX2
    {
        private Rect mClipRect;

        public UI_HallOfFameRecordList(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize) : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
        {
            mHeightOffset = 5f;
            for (int i = 0; i < Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecordMemberListdata.Count; i++)
            {
                AddChild(new UI_HallOfFameRecordElemental(this, Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecordMemberListdata[i], i));
            }
            ResetScrolledControl();
        }

        public override void Draw(Material mat)
        {
            base.Draw(mat);
        }
    }
