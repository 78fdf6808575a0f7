using UnityEngine;

/// <summary>
/// The "my record" button of a tournament board. It is shown only for tournaments that keep a
/// record; the board tells it each frame whether it may be pressed (not while the board is
/// locked). A press asks the board for the record screen through the button's event.
/// </summary>
public class UI_SelectGameRecordBtn : Gui2ImgBtn
{
    public UI_SelectGameRecordBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
    {
    }

    // A locked board greys the button out and it takes no press.
    public void DrawRecordBtn(bool bEnable)
    {
        mEnable = bEnable;
        mAlpha = bEnable ? 1.0f : 0.5f;
    }
}
