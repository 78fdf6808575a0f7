/*
 * Button that asks the server for daily bonus info on click, only while PlayBonusManager's
 * m_bForceOpenUI is not yet set, then runs the base click handling.
 */
using UnityEngine;
using gs;

public class UI_MonthlyCheckButton : Gui2ImgBtn
{
    public UI_MonthlyCheckButton(GuiControl parent, string aImgName, string aDownImageName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float aScale = 1f) : base(parent, aImgName, aDownImageName, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EMSG_OPEN_WEBPAGE, aScale)
    {
    }

    public override void ClickAction()
    {
        if (!Singleton<PlayBonusManager>.Instance.m_bForceOpenUI)
        {
            Singleton<PlayBonusManager>.Instance.m_bForceOpenUI = true;
            Singleton<CNetwork>.Instance.GAME_REQ_DAILY_BONUS_INFO();
        }
        base.ClickAction();
    }

    public override void onDestroy()
    {
        base.onDestroy();
    }
}
