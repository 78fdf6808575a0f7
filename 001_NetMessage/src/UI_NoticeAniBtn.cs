/*
 * Notice button built around a one-shot animation centred on its rect. The animation is hidden
 * while the button is held down, and a click calls ForcedShow with the login uid.
 */
using UnityEngine;
using gs;

public class UI_NoticeAniBtn : Gui2ImgBtn
{
    private GuiOneShotAni ani;

    public UI_NoticeAniBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy): base(parent, "ios_btn_notice_normalbg", "ios_btn_notice_normalbg", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EMSG_OPEN_WEBPAGE, 1f)
    {
        this.ani = new GuiOneShotAni(this, "TinyAni/main_btn_notice", new Vector2(this.mRect.x + (this.mRect.width / 2f), this.mRect.y + (this.mRect.height / 2f)), null, true, 0, true);
        // The base image name is cleared after the animation has been placed using the rect.
        base.mImageName = null;
    }

    public override void ClickAction()
    {
        MercuryPlugin.ForcedShow(Singleton<LoginData>.Instance.uid);
        base.ClickAction();
    }

    public override void Update(int timeElapsed)
    {
        if (base.mMouseDown)
        {
            this.ani.Hide();
        }
        else
        {
            this.ani.Show();
        }
        base.Update(timeElapsed);
    }
}
