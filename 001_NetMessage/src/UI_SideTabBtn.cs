using UnityEngine;

/// <summary>
/// A side tab with its title: the chosen tab shows its pressed image (SetBtnState); a tap is
/// handed to the tab set (RunEvent), which chooses it.
/// </summary>
public class UI_SideTabBtn : Gui2ImgBtn
{
    private string m_strTitle;
    private TAB_STATE m_eState = TAB_STATE.TAB_STATE_NORMAL;

    public UI_SideTabBtn(GuiControl parent, string imgName, string downImage, float marginx, float marginy, TextureMgr.AlignOPT alignOpt, string title)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy)
    {
        m_strTitle = title;
    }

    public TAB_STATE State
    {
        get { return m_eState; }
    }

    public void SetBtnState(TAB_STATE state)
    {
        m_eState = state;
        mClicked = state == TAB_STATE.TAB_STATE_SELECTED;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, m_strTitle,
            m_eState == TAB_STATE.TAB_STATE_SELECTED ? Color.white : Color.gray, TextureMgr.AlignOPT.CENTER_MID);
    }

    public override void ClickAction()
    {
        base.ClickAction();
        RunEvent(this, m_strTitle);
    }
}
