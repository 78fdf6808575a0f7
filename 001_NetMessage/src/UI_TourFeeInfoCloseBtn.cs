/*
 * Close button that destroys the enclosing UI_TourInfoBG when its parent is a UI_TourInfo inside
 * one, then runs the base click action.
 */
using UnityEngine;
using gs;

public class UI_TourFeeInfoCloseBtn : Gui2ImgBtn
{
    public UI_TourFeeInfoCloseBtn( GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy ) 
			: base(	parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.ORIGINAL_INFO_BUTTON, 1f )
    {
        
    }

    public override void ClickAction()
    {
        // Any other parent chain skips the destroy but still reaches base.ClickAction.
        UI_TourInfo parent = this.mParentControl as UI_TourInfo;
        if (parent != null)
        {
            UI_TourInfoBG bg = parent.Parent as UI_TourInfoBG;
            if (bg != null)
            {
                bg.Destroy(false);
            }
        }

        base.ClickAction();
    }
}
