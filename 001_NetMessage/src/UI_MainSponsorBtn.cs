/*
 * Main-menu sponsor button: it draws a localized caption just above its bottom edge, over the
 * button image, and when clicked sends the sponsor-info request, plays the click sound, and then
 * runs the base click behaviour.
 */
using UnityEngine;

/// <summary>
/// UI main sponsor btn.
/// 
/// </summary>
public class UI_MainSponsorBtn : Gui2ImgBtn
{
    public UI_MainSponsorBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "sponsor_icon", "sponsor_icon_on", alignOpt, marginx, marginy,
            ConstEHeader.EHTYPE.UI_MESSAGEBOX, 1f)
    {
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

		TextureMgr.Instance.DrawFont("font20", 
              mRect.center.x, mRect.yMax - 10 * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1890"),
					 Color.white, TextureMgr.AlignOPT.CENTER_BOT, 0, 0.8f, true,-1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KOREAN);
    }

    public override void ClickAction()
    {
        // The request goes out before the base click, so the sponsor data is requested even if the
        // base action changes screens.
        Singleton<CNetwork>.Instance.GAME_REQ_SPONSOR2_INFO();

        Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Click", 1);

        base.ClickAction();
    }
}
