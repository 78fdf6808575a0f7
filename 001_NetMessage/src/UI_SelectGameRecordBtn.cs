using UnityEngine;

/// <summary>
/// Record button of the career select board, shown for tournaments that save records. The board
/// draws it after its lock overlay: greyed while the tournament is locked.
/// </summary>
public class UI_SelectGameRecordBtn : Gui2ImgBtn
{
    private bool m_bEnable = true;

    public UI_SelectGameRecordBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_select_record_normal", "ios_btn_select_record_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_UNKNOWN, 1f)
    {
    }

    public void DrawRecordBtn(bool bEnable)
    {
        m_bEnable = bEnable;
    }

    public override void ClickAction()
    {
        if (!m_bEnable)
            return;
        base.ClickAction();
    }
}
