/*
 * Modal popup that lists the benefits of joining the hub. UI_MainJoinHubBenefitMsgBox covers the
 * screen, registers itself in LobbyActionMgr and hides the lobby banner. Its
 * UI_MainJoinHubBenefitMsgBoxCtrl child draws the panel and creates the buttons, whose header
 * types depend on the benefit type. The ok, still-guest and close buttons and the back key all
 * close the popup, and the buttons show the banner again. onDestroy clears the LobbyActionMgr
 * reference, so the Ok button's null check finds no box afterwards.
 */
using UnityEngine;

public class UI_MainJoinHubBenefitMsgBox : GuiControl
{
    public UI_MainJoinHubBenefitMsgBox(gs.eBENEFIT_CONFIRM_TYPE eBenefitType) : base()
    {
        OriginalInfo Info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, Info);

        new UI_MainJoinHubBenefitMsgBoxCtrl(this, eBenefitType);

        // Registered so LobbyActionMgr and the Ok button can find and destroy this box.
        LobbyActionMgr.Instance.mUIJoinHubBenefitMsgBox = this;

        UIManager.Instance.UGUIPrefabShow<UI_LobbyBanner>(false);
    }

    public override void onDestroy()
    {
        base.onDestroy();

        LobbyActionMgr.Instance.mUIJoinHubBenefitMsgBox = null;
    }

    public override void Draw(Material mat)
    {
        // Dims the whole screen with 30% black before the panel and buttons draw on top.
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0f, 0f, 0f, 0.3f));

        base.Draw(mat);
    }
}

public class UI_MainJoinHubBenefitMsgBoxCtrl : GuiControl
{
    // 배경
    private TexInfo m_texBG = TaiManager.Instance.GetInfo("ios_img_popup_complete");
    private TexInfo m_texBG2 = TaiManager.Instance.GetInfo("ios_img_hubjoin_bg");

    // 혜택
    private TexInfo m_texBenefitHeart = TaiManager.Instance.GetInfo("ios_img_hubjoin_heart");
    private TexInfo m_texBenefitStar = TaiManager.Instance.GetInfo("ios_img_hubjoin_star");
    private TexInfo m_texBenefitStar_2 = TaiManager.Instance.GetInfo("ios_img_friendinvite");

    /// <summary>
    /// Set by the caller; it decides the button header types and the skip flag in
    /// CreateChildControl.
    /// </summary>
    gs.eBENEFIT_CONFIRM_TYPE m_eBenefitType;

    string mWithHubMsg;
    string mWithHubBenefitMsg;

    public UI_MainJoinHubBenefitMsgBoxCtrl(GuiControl parent, gs.eBENEFIT_CONFIRM_TYPE eBenefitType) : base()
    {
        var scale = TextureMgr.Instance.SCALE;
        m_eBenefitType = eBenefitType;

        // Centers the panel on the background image size, then widens it by 30 scaled pixels on
        // the right only, because the x offset uses the unwidened width.
        OriginalInfo rt = TextureMgr.AdjRect(new Rect(Screen.width / 2 - (m_texBG.Width / 2) * scale, Screen.height / 2 - (m_texBG.Height / 2) * scale, (m_texBG.Width * scale) + (30 * scale), m_texBG.Height * scale));
        Init(parent, rt);

        // Both hub messages are read once here, while the title and the other texts are looked up
        // every frame in Draw.
        mWithHubMsg = BuildInfo.GetWithHubMsg();
        mWithHubBenefitMsg = BuildInfo.GetWithHubBenefitMsg();

        CreateChildControl();
    }

    public void CreateChildControl()
    {
        ConstEHeader.EHTYPE okBtnType = ConstEHeader.EHTYPE.E_PrivateHubAd;
        ConstEHeader.EHTYPE cancelBtnType = ConstEHeader.EHTYPE.E_PrivateHubAd;
        ConstEHeader.EHTYPE closeBtnType = ConstEHeader.EHTYPE.E_LobbyChatPopUi;

        bool bSkipHubJoinConfirmMsgBox = false;
        switch (m_eBenefitType)
        {
            // Facebook login keeps the default types but sets the skip flag, which the Ok and
            // still-guest buttons hand to HubJoinInductionManager when clicked.
            case gs.eBENEFIT_CONFIRM_TYPE.BenefitFaceBookLogin:
                {
                    okBtnType = ConstEHeader.EHTYPE.E_PrivateHubAd;
                    cancelBtnType = ConstEHeader.EHTYPE.E_PrivateHubAd;
                    bSkipHubJoinConfirmMsgBox = true;
                }
                break;
            // Joining the hub switches okBtnType to E_UserWithdrawal and closeBtnType to
            // E_CommonBasicBackground; the skip flag stays false.
            case gs.eBENEFIT_CONFIRM_TYPE.BenefitJoinHub:
                {
                    okBtnType = ConstEHeader.EHTYPE.E_UserWithdrawal;
                    cancelBtnType = ConstEHeader.EHTYPE.E_UserWithdrawal;
                    closeBtnType = ConstEHeader.EHTYPE.E_CommonBasicBackground;
                }
                break;
            default: 
                break;
        }

        new UI_MainJoinHubBenefitMsgBoxOk(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_854"), Color.black, TextureMgr.AlignOPT.CENTER_MID, -138f, 195f, okBtnType, bSkipHubJoinConfirmMsgBox);
        // The still-guest button takes closeBtnType, so it shares the close button's header type.
        new UI_MainJoinHubBenefitMsgStillGuest(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_855"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 102f, 195f, closeBtnType, bSkipHubJoinConfirmMsgBox);
        new UI_MainJoinHubBenefitMsgBoxClose(this, TextureMgr.AlignOPT.LEFT_TOP, 625f, -10f, closeBtnType);
    }

    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;

        TextureMgr.Instance.DrawInfo(m_texBG, new Vector2(mRect.x, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(m_texBG2, new Vector2(mRect.x + (30 * scale), mRect.y + (79 * scale)), TextureMgr.AlignOPT.LEFT_TOP);

        //제목
        string title = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_763");
		// 혜택 알려주기
		string subtitle = BuildInfo.GetJoinHubBenefitMsg();

		// mRect.width includes the extra 30*scale, so its middle lies 15*scale right of the
		// background's middle; the -14*scale brings the title back close to the background's
		// center.
		TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2f - 14f * scale, mRect.y + 53f * scale, title, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.85f);

		// 혜택 알려주기
		TextureMgr.Instance.DrawFont("font20", mRect.x + 115f * scale, mRect.y + 275f * scale, mWithHubMsg, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);

		// 혜택 세가지
		DrawBenefit(m_texBenefitHeart, mWithHubBenefitMsg, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_701"), 210 * scale, 115 * scale);
		DrawBenefit(m_texBenefitStar, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_761"), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_702"), 360 * scale, 115 * scale);
		DrawBenefit(m_texBenefitStar_2, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_762"), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_703"), 508 * scale, 115 * scale);

		// 플러스 혜택 강조 문구
		TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2f, mRect.y + 374f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_856"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);

        // The children, the three buttons, draw after the panel so they appear on top.
        base.Draw(mat);
    }

	/// <summary>
	/// Draws one benefit at (offsetX, offsetY) from the panel's top-left: the image there, the
	/// count with its bottom-right corner at +110, +118, and the description centered at +55, +162,
	/// all scaled. In the first column the count's right edge lands at mRect.x + 320*scale.
	/// </summary>
	public void DrawBenefit(TexInfo img, string strDesc, string strBenefitCount, float offsetX, float offsetY)
	{
		var sx = mRect.x + offsetX;
		var sy = mRect.y + offsetY;
		var scale = TextureMgr.Instance.SCALE;

		TextureMgr.Instance.DrawInfo(img, new Vector2(sx, sy), TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawFont("font55_Main", sx + 110 * scale, sy + 118 * scale, strBenefitCount, gs.gsColor.Orange, TextureMgr.AlignOPT.RIGHT_BOT, 0, 0.7f);
		TextureMgr.Instance.DrawFont("font20", sx + 55 * scale, sy + 162 * scale, strDesc, Color.white, TextureMgr.AlignOPT.CENTER_MID);
	}

    //------------------------------------ 키 이벤트
    public override bool OnKeyEvent(KeyEvent e)
    {
        // Releasing the back key or gamepad button 0 closes the popup and returns true so the key
        // counts as handled; other keys return false.
        if(e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            // 닫는 코드
            LobbyActionMgr.Instance.DestroyJoinHubBenefitMsgBox();

            return true;
        }

        return false;
    }
}

public class UI_MainJoinHubBenefitMsgBoxOk : Gui2ImgBtn
{
    /// <summary>
    /// Copied into HubJoinInductionManager when the button is clicked.
    /// </summary>
    protected bool m_bSkipHubJoinConfirmMsgBox;
    protected string m_text;
    protected Color m_textColor;

    public UI_MainJoinHubBenefitMsgBoxOk(GuiControl parent, string imgName, string downImage, string text, Color textColor, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, bool bSkipHubJoinConfirmMsgBox)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType, 1.0f)
    {
        m_text = text;
        m_textColor = textColor;
        m_bSkipHubJoinConfirmMsgBox = bSkipHubJoinConfirmMsgBox;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        DrawText();
    }

    public virtual void DrawText()
    {
        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f, m_text, m_textColor, TextureMgr.AlignOPT.CENTER_MID);
    }

    /// <summary>
    /// Runs the base click, hands the skip flag to HubJoinInductionManager, destroys the registered
    /// popup if one is still set and shows the lobby banner again.
    /// </summary>
    public override void ClickAction()
    {
        base.ClickAction();

        Singleton<HubJoinInductionManager>.Instance.SkipHubJoinConfirmMsgBox = m_bSkipHubJoinConfirmMsgBox;

        if (LobbyActionMgr.Instance.mUIJoinHubBenefitMsgBox != null)
            LobbyActionMgr.Instance.mUIJoinHubBenefitMsgBox.Destroy(false);

        UIManager.Instance.UGUIPrefabShow<UI_LobbyBanner>(true);
    }
}

public class UI_MainJoinHubBenefitMsgBoxFaceBookLogin : UI_MainJoinHubBenefitMsgBoxOk
{
    public UI_MainJoinHubBenefitMsgBoxFaceBookLogin(GuiControl parent, string imgName, string downImage, string text, Color textColor, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, bool bSkipHubJoinConfirmMsgBox)
        : base(parent, imgName, downImage, text, textColor, alignOpt, marginx, marginy, eType, bSkipHubJoinConfirmMsgBox)
    {
    }

    public override void DrawText()
    {
        float scale = TextureMgr.Instance.SCALE;
        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f + 0 * scale, mRect.y + mRect.height * 0.5f, m_text, m_textColor, TextureMgr.AlignOPT.CENTER_MID);
    }
}

public class UI_MainJoinHubBenefitMsgStillGuest : UI_MainJoinHubBenefitMsgBoxOk
{
    public UI_MainJoinHubBenefitMsgStillGuest(GuiControl parent, string imgName, string downImage, string text, Color textColor, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, bool bSkipHubJoinConfirmMsgBox)
        : base(parent, imgName, downImage, text, textColor, alignOpt, marginx, marginy, eType, bSkipHubJoinConfirmMsgBox)
    {
    }

    public override void DrawText()
    {
        float scale = TextureMgr.Instance.SCALE;
        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f + 0 * scale, mRect.y + mRect.height * 0.5f, m_text, m_textColor, TextureMgr.AlignOPT.CENTER_MID);
    }

    /// <summary>
    /// Runs the Ok behavior first, which sets the skip flag and destroys the popup, then also calls
    /// LobbyActionMgr.DestroyJoinHubBenefitMsgBox and shows the banner.
    /// </summary>
    public override void ClickAction()
    {
        base.ClickAction();

        LobbyActionMgr.Instance.DestroyJoinHubBenefitMsgBox();
        UIManager.Instance.UGUIPrefabShow<UI_LobbyBanner>(true);
    }
}

public class UI_MainJoinHubBenefitMsgBoxClose : Gui2ImgBtn
{
	public UI_MainJoinHubBenefitMsgBoxClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
		: base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, eType, 1f)
	{
	}

	/// <summary>
	/// Closes through LobbyActionMgr without touching the skip flag, then shows the banner.
	/// </summary>
	public override void ClickAction()
	{
		base.ClickAction();

		LobbyActionMgr.Instance.DestroyJoinHubBenefitMsgBox();
        UIManager.Instance.UGUIPrefabShow<UI_LobbyBanner>(true);
    }
}

public class UI_MainJoinHubBenefitMsgBoxAd : GuiControl
{
    // 광고
	private TexInfo m_texAd = TaiManager.Instance.GetInfo("ios_img_ad_9innings");
    private float AD_SCALE = 0.8f;

    public UI_MainJoinHubBenefitMsgBoxAd(GuiControl parent, float marginx, float marginy) : base()
	{
        // The control's size is the ad texture scaled by AD_SCALE (0.8), placed by margins from
        // the parent's rect.
        OriginalInfo rt = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, m_texAd.Width* AD_SCALE, m_texAd.Height* AD_SCALE);
		Init(parent, rt);
	}

    public override void Draw(Material mat)
    {
        base.Draw(mat);

		// Drawn at AD_SCALE with center alignment on the control's top-left point.
		TextureMgr.Instance.DrawInfo(m_texAd, new Vector2(mRect.x, mRect.y), new Vector2(AD_SCALE, AD_SCALE), Color.white, TextureMgr.AlignOPT.CENTER_MID);
    }

    /// <summary>
    /// On touch release, opens the URL held in the localized text when that text is not empty, then
    /// returns the base handler's result.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position)
    {
		string adUrl = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_727");
		if (adUrl != string.Empty)
		{
			Application.OpenURL(adUrl);
		}

		return base.onTouchUp_1(position);
    }
}
