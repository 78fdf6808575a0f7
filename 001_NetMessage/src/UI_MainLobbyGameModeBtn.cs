/*
 * A lobby start button built on the start off/on images. It overlays a localized caption image
 * that swaps between off and on variants. Draw gives the "on" caption full weight while the button
 * is clicked or pressed and the "off" caption full weight otherwise. Both captions are also scaled
 * by the button's mAlpha.
 */
using UnityEngine;

public class UI_MainLobbyGameModeBtn : Gui2ImgBtn
{
	private TexInfo mGameStartTxtOff;
    private TexInfo mGameStartTxtOn;

    private bool mIsClick;
    private int m_nGlowTimeMs = 4000;

    public UI_MainLobbyGameModeBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_lobby_new_start_off", "ios_lobby_new_start_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.BUTTON, 1f)
    {
        string imageName = Singleton<LocalizedMgr>.Instance.GetLocalImageName("ios_lobby_new_start_text_Off");
        string imageName2 = Singleton<LocalizedMgr>.Instance.GetLocalImageName("ios_lobby_new_start_text_On");

        mGameStartTxtOff = TaiManager.Instance.GetInfo(imageName);
        mGameStartTxtOn = TaiManager.Instance.GetInfo(imageName2);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

		float scale = TextureMgr.Instance.SCALE;

        // timer is 1 when pressed and 0 otherwise, so timer2 comes out as 0 and 1 respectively.
        // Only one caption is ever visible.
        float timer = mClicked || mMouseDown ? 1.0f : 0.0f;

		float timer2 = timer > 0.0f ? 1.0f - timer : 1.0f + timer;
		TextureMgr.Instance.DrawInfo(mGameStartTxtOff, new Vector2(mRect.x + 2f * scale, mRect.y + 20f * scale), Vector2.one, new Color(1.0f, 1.0f, 1.0f, mAlpha * timer2), TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(mGameStartTxtOn, new Vector2(mRect.x + 2f * scale, mRect.y + 20f * scale), Vector2.one, new Color(1.0f, 1.0f, 1.0f, mAlpha * timer), TextureMgr.AlignOPT.LEFT_TOP);
    }

    public override void ClickAction()
    {
        
        base.ClickAction();
    }
}
