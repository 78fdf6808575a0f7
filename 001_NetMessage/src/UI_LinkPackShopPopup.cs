/*
 * Popup window that hosts the link package list. The constructor publishes itself as the static
 * Instance, which the list control writes its count text and end time into, and reads the overall
 * event start and end dates from game data XML. Opening sends the link info request and adds the
 * close button. Each frame, Update turns the event end date and the personal renew end time into
 * remaining spans clamped at zero for Draw, and runs a short countdown that rebuilds the list
 * after ReadyRefreshScroll. Left and Right events step the list, and onDestroy clears the static
 * Instance.
 */
using UnityEngine;
using System;
using System.Xml;

public class UI_LinkPackShopPopup : UI_UpBorder
{
	//ShopListCtrl 부모는 UI_UpBorder Window
    public UI_LinkPackShopListCtrl mLinkPackGoodsListCtrl;

	private UI_LinkPackShopPopupClose closeBtn;
	private int RefreshScrollDelay;

    /// <summary>
    /// Set by the constructor and cleared in onDestroy. UI_LinkPackShopListCtrl dereferences it
    /// while it is being built.
    /// </summary>
    public static UI_LinkPackShopPopup Instance = null;

    TexInfo mBGImg;
    TexInfo mBG2;

    //이벤트 팝업의 폰트 색상 4개는 하드코딩.
    Color mLeftBottomTextColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);
    Color mRightBottonTextColor = new Color(0.7f, 0.7f, 0.7f, 1.0f);
    Color mRightBottomValuesColor = new Color(1.0f, (float)(111 / 255.0f), (float)(111 / 255.0f), 1.0f);
    
    //패키지 확장성을 위한 Link 시간 체크.
    //String 이벤트 기간은 팝업마다 다르니까 팝업에서 각자 파싱
    public DateTime mLinkPack_All_Start_date;
    public DateTime mLinkPack_All_End_date;

    double mLinkPackOneCycleSec;
    string mRemainTime;

    //남은 구매 기간 및 횟수
    public double mLinkPackMyOneCycleSec;
    public string mMyRemainTime;
    /// <summary>
    /// Filled by the list control with the localized text for remaining and maximum buy count.
    /// </summary>
    public string mStrRemainResetCount;

    TimeSpan mRemainTimeSpan = new TimeSpan();
    public TimeSpan mRemainMyEndTimeSpan = new TimeSpan();
    
    /// <summary>
    /// Personal renew end time written by the list control: the last buy time plus the renew hours.
    /// </summary>
    public DateTime mRemainMyEndTime = new DateTime();

    //상단 border 제거해서 높이 27 더 
    public UI_LinkPackShopPopup(GuiControl parent)
        : base(parent, TextureMgr.AlignOPT.CENTER_TOP, 0.0f, 0.0f, 960.0f, 625.0f)
    {
        Instance = this;

        //이벤트 팝업은 전부 백그라운드 이미지 존재. 타이틀 "수령기간" 색상 미지정
        mInfo1 = TaiManager.Instance.GetTexInfo("ios_img_popup_upgrade_buyitem");

		Parse("GAMEDATA/Special_Limit_package");
    }

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		float fLeftBottomMarginX = 40.0f;
		float normalMarginX = 30.0f;

		//주의사항
		TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + 23.0f * TextureMgr.Instance.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("Limit_Title_UpgradeShop"), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.81f, true);
		TextureMgr.Instance.DrawFont("font20", mRect.x + fLeftBottomMarginX * SCALE, mRect.y + 500.0f * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("Limit_Notice_Upgrade01"), mLeftBottomTextColor, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, true);
		TextureMgr.Instance.DrawFont("font20", mRect.x + fLeftBottomMarginX * SCALE, mRect.y + (500.0f + normalMarginX) * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("Limit_Notice_Upgrade02"), mLeftBottomTextColor, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, true);
		TextureMgr.Instance.DrawFont("font20", mRect.x + fLeftBottomMarginX * SCALE, mRect.y + (500.0f + normalMarginX * 2.0f) * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("Limit_Notice_Upgrade03"), mLeftBottomTextColor, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, true);

		//남은 구매시간 및 구매횟수
		TextureMgr.Instance.DrawFont("font20", mRect.x + 630.0f * SCALE, mRect.y + 505.0f * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("Limit_Notice_RenewTime"), mRightBottonTextColor, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.9f, true);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 630.0f * SCALE, mRect.y + 535.0f * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("Limit_Notice_RenewCount"), mRightBottonTextColor, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.9f, true);

		//window_contents_notice text - white
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 145.0f * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("Limit_Notice_Shop03"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);

		//수령 가능 기간
		string strRemainTime = string.Format("{0:00}:{1:00}:{2:00}", (int)this.mRemainMyEndTimeSpan.TotalHours, this.mRemainMyEndTimeSpan.Minutes, this.mRemainMyEndTimeSpan.Seconds);
		string strRemainMyEndTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Limit_Notice_UpgradeShop01"), (int)this.mRemainTimeSpan.TotalHours / 24, this.mRemainTimeSpan.Hours, this.mRemainTimeSpan.Minutes);
		TextureMgr.Instance.DrawFont("font20", mRect.xMax + -65.0f * SCALE, mRect.yMax + -100.0f * SCALE, strRemainTime, mRightBottomValuesColor, TextureMgr.AlignOPT.RIGHT_BOT, 0, 0.9f, true);
		TextureMgr.Instance.DrawFont("font20", mRect.xMax + -40.0f * SCALE, mRect.yMax + -10.0f * SCALE, strRemainMyEndTime, Color.white, TextureMgr.AlignOPT.RIGHT_BOT, 0, 0.81f, true);
		TextureMgr.Instance.DrawFont("font20", mRect.xMax + -65.0f * SCALE, mRect.yMax + -70.0f * SCALE, this.mStrRemainResetCount, mRightBottomValuesColor, TextureMgr.AlignOPT.RIGHT_BOT, 0, 0.9f, true);
	}

    public void ResetUI()
    {
		//닫기버튼
		closeBtn = new UI_LinkPackShopPopupClose(this, "OK", TextureMgr.AlignOPT.RIGHT_TOP, 0.0f, 0.0f);
    }

    public override void ActionOpenAni()
    {
        // Only sends the request; the list control is not created here.
        SetScroll();
        
        base.ActionOpenAni();

        //팝업 후면 버튼
        ResetUI();        
    }

    void SetScroll()
    {        
        //여기서 스크롤 생성.
        Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_LINK_INFO();
    }

    /// <summary>
    /// Only arms a delay counter; Update counts it down and then calls RefreshScroll.
    /// </summary>
    public void ReadyRefreshScroll()
    {
        // Counted in Update calls, not in time: the refresh runs on the tenth Update after this
        // call.
        this.RefreshScrollDelay = 10;
    }

    void RefreshScroll()
    {
        //스크롤뷰 재생성
	    if (this.mLinkPackGoodsListCtrl != null)
	    {
		    // The list is rebuilt only when one exists. With no list, nothing is destroyed and
		    // nothing is requested.
		    this.mLinkPackGoodsListCtrl.Destroy(false);
		    this.mLinkPackGoodsListCtrl = null;
            SetScroll();
	    }
    }

    public override void Update(int timeElapsed) 
    {
        //message- Limit_Notice_UpgradeShop01

        //남은 시간 계산. 
        mLinkPackOneCycleSec = (mLinkPack_All_End_date - Singleton<TimeManager>.Instance.GetCurrentTime()).TotalSeconds;
        // Past end dates clamp to zero, so the display stops at zero instead of going negative.
        if (mLinkPackOneCycleSec < 0.0f)
            mLinkPackOneCycleSec = 0.0f;
        mRemainTimeSpan = TimeSpan.FromSeconds(mLinkPackOneCycleSec);

        //남은 구매 기간
        mLinkPackMyOneCycleSec = (mRemainMyEndTime - Singleton<TimeManager>.Instance.GetCurrentTime()).TotalSeconds;
        if (mLinkPackMyOneCycleSec < 0.0f)
            mLinkPackMyOneCycleSec = 0.0f;
        mRemainMyEndTimeSpan = TimeSpan.FromSeconds(mLinkPackMyOneCycleSec);

        // A delay of 0 means idle. Only the step from 1 to 0 triggers the refresh.
        if (this.RefreshScrollDelay > 0)
        {
            this.RefreshScrollDelay--;
            if (this.RefreshScrollDelay == 0)
                RefreshScroll();
        }

		base.Update(timeElapsed);
    }

	protected override void RunEvent(GuiControl sender, string args)
	{       
		// Left and Right are handled here by stepping the list, and every other event goes to the
		// base handler.
		if (args == "Left")
		{
            this.mLinkPackGoodsListCtrl.StepMove(true);
		}
		else if (args == "Right")
		{
            this.mLinkPackGoodsListCtrl.StepMove(false);
        }
		else
		{
			base.RunEvent(sender, args);
		}
	}

	public override void onDestroy()
	{
		base.onDestroy();

        // After this, code that reads Instance gets null instead of the closed popup.
        Instance = null;

        this.mLinkPackGoodsListCtrl = null;
	}

	public override bool  OnKeyEvent(KeyEvent e) 
	{
		// Releasing the back key or gamepad button 0 acts like pressing the close button. Before
		// ResetUI has created that button, the key is reported as unhandled.
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			if (closeBtn != null)
			{
				closeBtn.ClickAction();
				return true;
			}
			else 
			{
				return false;
			}
		}

		return base.OnKeyEvent(e);
	}

    public void Parse(string aStrFile)
    {
        XMLDoc xml = new XMLDoc(aStrFile, false);

        XmlNodeList aNodeList = xml.SelectNodes("/db/Limitpopup_Set/Limitpopup_Info");
        // Only the first Limitpopup_Info element is read.
        XmlElement element = aNodeList[0] as XmlElement;
        if (null != element)
        {
            // A missing or unparsable attribute leaves DateTime.MinValue. For the end date, Update
            // then clamps the remaining event time to zero.
            DateTime.TryParse(element.GetAttribute("LinkPack_All_Sdate"), out mLinkPack_All_Start_date);
            DateTime.TryParse(element.GetAttribute("LinkPack_All_Edate"), out mLinkPack_All_End_date);
        }
    }
}
