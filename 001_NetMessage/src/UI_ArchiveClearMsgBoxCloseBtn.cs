using UnityEngine;

/// <summary>
/// Close button of a queued popup: the popup confirms, so the next one in the queue can show, and
/// is removed.
/// </summary>
public class UI_ArchiveClearMsgBoxCloseBtn : Gui2ImgBtn
{
    public UI_ArchiveClearMsgBoxCloseBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();

        PopupBase kPopup = Parent as PopupBase;
        if (kPopup != null)
            kPopup.Confirm();
        Parent.Destroy(false);
    }
}
