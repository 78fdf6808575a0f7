/*
 * Button that opens and closes the shared sorting panel. Its constructor creates a UI_SortingPanel
 * with the same parent and margins, and later code reaches the panel through
 * UI_SortingPanel.Instance. A click sets the shared mode to SORTING, clears the checked items,
 * resets the left border and flips the panel open or closed. Because the constructor sets
 * mPerfectCenter, the label normally comes from the manager's m_strButtonName rather than the
 * button's own text.
 */
using gs;
using UnityEngine;

public class UI_LockerFunctionsSortingButton : Gui2ImgTextBtn
{
    private GuiControl m_Parent;

    private float m_fArginX;
    private float m_fArginY;

    public UI_LockerFunctionsSortingButton(GuiControl parent, string aStr, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_inven_top_line", "ios_inven_top_line", aStr, "font20", Color.white, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_NONE, 0.8f, false)
    {
        Enable = true;

        m_Parent = parent;
        m_fArginX = marginx;
        m_fArginY = marginy;

        // The new panel is not stored in a field; ClickAction reaches it only through
        // UI_SortingPanel.Instance.
        var ui = new UI_SortingPanel(m_Parent, m_fArginX, m_fArginY);

        mPerfectCenter = true;
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
    }

    public override void ClickAction()
    {
        Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE = eLOCKER_FUNCTIONS_MODE.SORTING;
        Singleton<LockerFunctionsManager>.Instance.CheckingClear();

        if (Singleton<LockerFunctionsManager>.Instance.m_UI_LockerLeftBorder != null)
        {
            Singleton<LockerFunctionsManager>.Instance.m_UI_LockerLeftBorder.ResetUI();
        }

        // The texture switches to the _on variant when the click closes the panel and back to the
        // plain one when it opens it.
        if (UI_SortingPanel.Instance.m_bOpenPanel)
        {
            SetButtonTexInfo("ios_inven_top_line_on", "ios_inven_top_line_on");
            UI_SortingPanel.Instance.CloseUI();
        }
        else
        {
            SetButtonTexInfo("ios_inven_top_line", "ios_inven_top_line");
            UI_SortingPanel.Instance.OpenUI();
        }

        base.ClickAction();
    }

    /// <summary>
    /// Both branches draw the text 20 scaled units left of centre. Only the branch without
    /// mPerfectCenter uses mBtnText and a 2-unit vertical nudge.
    /// </summary>
    protected override void DrawText()
    {
        if (mPerfectCenter)
            TextureMgr.Instance.DrawFont(mFontName, mRect.center.x + (-20) * SCALE, mRect.center.y,
                Singleton<LockerFunctionsManager>.Instance.m_strButtonName, GetTextColor(),
                TextureMgr.AlignOPT.CENTER_MID, 1, mTextScale, true, -1,
                true, false, NetMessage.eLANGUAGE_CODE.LANG_UNDEFINE);
        else
            TextureMgr.Instance.DrawFont(mFontName, mRect.center.x + (-20) * SCALE, mRect.center.y + 2f * TextureMgr.Instance.SCALE, mBtnText,
                                GetTextColor(), TextureMgr.AlignOPT.CENTER_MID, 1, mTextScale, true, -1, true, false);
    }
}
