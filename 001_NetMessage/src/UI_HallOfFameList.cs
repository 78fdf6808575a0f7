/*
 * Scrolling list that adds one UI_HallOfFameElemental row per entry of HallOfFameManager's
 * m_ListHallOfFameRecord when it is constructed, then lets the base class lay the rows out.
 */
using UnityEngine;

public class UI_HallOfFameList : GuiScrollY_EX2
{
    private Rect mClipRect;

    public UI_HallOfFameList(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
        mHeightOffset = 5f;
        for (int i = 0; i < Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecord.Count; i++)
        {
            AddChild(new UI_HallOfFameElemental(this, Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecord[i], i));
        }
        // Called after all rows are added so the scroll range covers them; an empty record list
        // gives an empty list.
        ResetScrolledControl();
    }
    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }
}
