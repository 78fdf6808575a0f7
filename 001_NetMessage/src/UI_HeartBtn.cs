/*
 * Heart button for friend ranking rows, with normal, pressed and disabled images; it starts
 * enabled and clicking only runs the base action.
 */
using UnityEngine;

public class UI_HeartBtn : UI_TextBtn
{
    public UI_HeartBtn(GuiControl parent):base(parent, "ios_btn_main_ranking_give_normal" , "ios_btn_main_ranking_give_click" , string.Empty, "Plus", TextureMgr.AlignOPT.LEFT_MID, 365f, 0, false, 1.0f)
    {
        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_main_ranking_give_non");
        Enable = true;
    }

    public override void ClickAction ()
    {
        base.ClickAction ();
    }
}
