/*
 * OK button on a rule popup that draws a localized label, draws nothing while Enable is false, and
 * on click destroys its parent control, passing false, so the popup goes away with it.
 */
using UnityEngine;

public class UI_Chance2RuleOKClose : Gui2ImgBtn
{
    public bool _bDraw = true;
    public UI_Chance2RuleOKClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) :
        base(parent, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", alignOpt, marginx, marginy)
    { 
    }
    public override void Draw(Material mat)
    {
        // A disabled button is skipped entirely, so neither the image nor the label is drawn.
        if (Enable == false)
        {
            return;
        }
        base.Draw(mat);

        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f , Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), Color.black, TextureMgr.AlignOPT.CENTER_MID);
    }
    public override void ClickAction()
    {
        this.GetParent().Destroy(false);
    }

}
