/*
 * Global chat button with a fixed image; a click sends the EMSG_GLOBAL_CHAT UI event and then runs
 * the base click handling.
 */
using UnityEngine;
using gs;

public class UI_ChatAniBtn : Gui2ImgBtn
{
    public UI_ChatAniBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float aScale = 1f) : base(parent, "ios_btn_globalchat_normalbg01", "ios_btn_globalchat_normalbg01", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EMSG_OPEN_WEBPAGE, aScale)
    {
    }

    public override void ClickAction()
    {
        Singleton<LogManager>.Instance.LogUnity("chat : on");
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EMSG_GLOBAL_CHAT, string.Empty);
        base.ClickAction();
    }

    public override void onDestroy()
    {
        base.onDestroy();
    }
}
