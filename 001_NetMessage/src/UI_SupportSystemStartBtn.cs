/*
 * A top menu button for the support tab that draws an animated new mark near its top-left corner.
 * On click it notifies its parent button set, when there is one, before running the base action.
 */
using NetMessage;
using static ConstEHeader;

public class UI_SupportSystemStartBtn : UI_MainMenuTopBtn
{
    public UI_SupportSystemStartBtn(GuiControl parent, string btnName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "top_menu_support_system_btn_normal", "top_menu_support_system_btn_click", btnName, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GAME_WR_RANKING_MENU_SUPPORTSYSTEM)
    {
        mDrawNewMark = false;

        InitDrawNewMark(Gui2ImgBtn.eNEW_MARK_STATE.NEW_MARK_ANI, new UnityEngine.Vector2(mRect.x + 28f * GuiControl.SCALE, mRect.y + 26f * GuiControl.SCALE));
    }

    public override void ClickAction()
    {
        UI_MainRankTopBtnSet btnset = Parent as UI_MainRankTopBtnSet; // !주의 Parent 는 프로퍼티 이다

        if (btnset != null)
        {
            // The parent set is told first, so the tab state changes before the base click event
            // fires.
            btnset.ChildClick(this);
        }
        
        base.ClickAction();
    }
}
