/*
 * Draws a ten-segment gauge of friend invites, a count caption and a gift-box icon. Each Draw
 * first runs DrawGiffBoxAni, which updates the gauge from CommunityMgr.InviteCnt through SetGauge.
 * When RewardCheck reports a full gauge with a reward ready, it starts a one-shot gift animation
 * and raises CommunityMgr.PlayGiftBoxAni. When that animation ends, the flag is cleared and a
 * UI_FriendInviteEventPopup opens with the current reward. ResetGauge then brings the gauge back
 * to the count modulo ten. The popup and its OK button, which closes the popup, are defined below.
 */
using UnityEngine;

public class UI_FriendInviteGauge : GuiControl
{
	const int mMaxGauge = 10;		// 만족 최대치
	int mCurGauge;					// 현재 활성화되어있는 게이지 수

	/// <summary>
	/// Set whenever the gauge value changes. RewardCheck reads it and clears it, so each change is
	/// checked for a reward once.
	/// </summary>
	bool bUpdateInviteCnt = false;

	/// <summary>
	/// Null until the first reward. While it plays, SetGauge leaves the gauge as it is and Draw
	/// hides the static present icon.
	/// </summary>
	GuiOneShotAni	mGiftBoxAni = null;

	public UI_FriendInviteGauge( GuiControl parent , TextureMgr.AlignOPT alignOpt , float marginx , float marginy , float sizex , float sizey , float pagesize )
	{
		OriginalInfo info = TextureMgr.AdjRect( parent.ControlRt , alignOpt , marginx , marginy , sizex , sizey );
		Init( parent , info );

		float fScale = TextureMgr.Instance.SCALE;

		ResetGauge();
	}

	/// <summary>
	/// A multiple of ten shows a full gauge of 10, not 0. For example, InviteCnt 20 with mCurGauge
	/// 9 gives newGauge 0, which differs, so mCurGauge becomes 10.
	/// </summary>
	void SetGauge()
	{
		// While the gift animation runs, the gauge stays frozen at its current value.
		if (mGiftBoxAni != null && !mGiftBoxAni.IsEnd ()) {
			return;
		}

		int cur = mCurGauge;
		int newGauge = Singleton<CommunityMgr>.Instance.InviteCnt % mMaxGauge;
		if( newGauge != mCurGauge )
		{
			mCurGauge = Singleton<CommunityMgr>.Instance.InviteCnt; 
			mCurGauge = ( ( mCurGauge % mMaxGauge ) == 0 ) ? mMaxGauge : ( mCurGauge );
		}

		if (cur != mCurGauge) {
			bUpdateInviteCnt = true;
		}
	}

	/// <summary>
	/// At or above the maximum invite count the gauge is pinned at a full 10. Otherwise it shows
	/// the count modulo ten: 23 gives 3, and 20 gives an empty gauge of 0.
	/// </summary>
	void ResetGauge()
	{
		int nMaxInviteCnt = Singleton<CommunityMgr>.Instance.GetMaxInviteCnt();
		if (Singleton<CommunityMgr>.Instance.InviteCnt >= nMaxInviteCnt) {
			mCurGauge = mMaxGauge;
			return;
		}

		int old = mCurGauge;
		int newGauge = Singleton<CommunityMgr>.Instance.InviteCnt;
		mCurGauge = 	newGauge % mMaxGauge;

		if (old != mCurGauge) {
		bUpdateInviteCnt = true;
	}
	}

	public override void Draw(UnityEngine.Material mat)
	{
		float fScale = TextureMgr.Instance.SCALE;
		DrawGiffBoxAni ();

		base.Draw(mat);

		// 현재 인원
		int nCurCnt;
		int nMaxInviteCnt = Singleton<CommunityMgr>.Instance.GetMaxInviteCnt();
		// The shown count is clamped to the maximum. For example, a maximum of 30 with 34 invites
		// shows 30.
		nCurCnt = (Singleton<CommunityMgr>.Instance.InviteCnt < nMaxInviteCnt) ? Singleton<CommunityMgr>.Instance.InviteCnt : nMaxInviteCnt;

		string strForMat = string.Empty;
		if( Singleton<CommunityMgr>.Instance.PlatformType == gs.eFRIEND_PLAFORM_TYPE.FACEBOOK_FRIEND )
		{
			strForMat = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1720");
		}
		else if( Singleton<CommunityMgr>.Instance.PlatformType == gs.eFRIEND_PLAFORM_TYPE.GENERAL_FRIEND )
		{
			strForMat = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1721");
		}
		else
		{
			strForMat = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_869");
		}
			
		TextureMgr.Instance.DrawFont("font30", mRect.x + 25f * fScale, mRect.y + 35f * fScale, string.Format(strForMat, nCurCnt), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f, true, -1, true);	// 모인 인원 : {0}		

		string strTexName;
		TexInfo rInfo = new TexInfo();

		// Segment i uses the filled "click" texture when i < mCurGauge, otherwise "normal". The
		// last segment takes suffix "2" and the others "1". The x position is 20 + 40*i scaled, so
		// the ten segments start at 20 through 380.
		for( int i=0 ; i<mMaxGauge ; ++i )
		{
			strTexName = "ios_img_main_ranking_friendadd_eventgauge_";
			if( i < mCurGauge )
			{
				strTexName += "click";
			}
			else
			{
				strTexName += "normal";
			}
				
			if( i== (mMaxGauge-1))
			{
				strTexName += "2";
			}
			else
			{
				strTexName += "1";
			}

			rInfo = TaiManager.Instance.GetInfo(strTexName);
			TextureMgr.Instance.DrawInfo( rInfo , new Vector2( mRect.x + (20) * fScale + ( 40 * i ) * fScale , mRect.y + ( 62f * fScale)  ) , new Vector2( 1f , 1f ) , Color.white , TextureMgr.AlignOPT.LEFT_MID );
		}

		// The static present icon sits where the animation plays and is drawn only when no
		// animation is running.
		if (mGiftBoxAni == null || mGiftBoxAni.IsEnd ()) {
			rInfo = TaiManager.Instance.GetInfo ("ios_img_main_ranking_friendadd_present");
			TextureMgr.Instance.DrawInfo (rInfo, new Vector2 (mRect.x + mRect.width / 2f + 210 * fScale, mRect.y + mRect.height / 2f), new Vector2 (1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}
	}

	/// <summary>
	/// Runs at the start of every Draw. The order is: gauge update, reward start, end-of-animation
	/// popup, then gauge reset.
	/// </summary>
	void DrawGiffBoxAni ()
	{
		float fScale = TextureMgr.Instance.SCALE;
		SetGauge ();
		
		if (RewardCheck ()) {
			if (mGiftBoxAni == null || (mGiftBoxAni != null && mGiftBoxAni.IsEnd ())) {
				// The shared CommunityMgr flag blocks starting another animation while one reward
				// is still pending.
				if (!Singleton<CommunityMgr>.Instance.PlayGiftBoxAni) {
					mGiftBoxAni = new GuiOneShotAni (this, "TinyAni/ios_img_main_ranking_friendadd_present", new Vector2 (mRect.x + mRect.width / 2f + 210 * fScale, mRect.y + mRect.height / 2f), null, false, 0, true);
					Singleton<CommunityMgr>.Instance.PlayGiftBoxAni = true;
				}
				
			}
		}
		// The flag is cleared in the same step that opens the popup, so the popup opens once per
		// finished animation.
		if (Singleton<CommunityMgr>.Instance.PlayGiftBoxAni && mGiftBoxAni!=null && mGiftBoxAni.IsEnd ()) {
			Singleton<CommunityMgr>.Instance.PlayGiftBoxAni = false;
			new UI_FriendInviteEventPopup (GuiManager.Instance.Canvas, Singleton<CommunityMgr>.Instance.GetCurrentReward());
		}
		
		// The reset is skipped while the reward is pending, so the gauge stays full until the
		// popup has been opened.
		if (!Singleton<CommunityMgr>.Instance.PlayGiftBoxAni) {
			ResetGauge ();
		}
	}

	/// <summary>
	/// Reads and clears the change flag, even when the answer is false. It returns true only for a
	/// nonzero multiple of ten, which in practice is the full 10, and only when
	/// CommunityMgr.RewardCheck also agrees.
	/// </summary>
	bool RewardCheck()
	{
		if (!bUpdateInviteCnt) {
			return false;
		}
				
		bUpdateInviteCnt = false;
		if (((mCurGauge%mMaxGauge)==0) && mCurGauge!=0 && Singleton<CommunityMgr>.Instance.RewardCheck()) {
			return true;
		}
		return false;
	}
}

/// <summary>
/// A reward-complete popup centred on its parent, sized to its background texture. It shows a title
/// and a caption formatted with the reward message, and it adds its own OK button.
/// </summary>
public class UI_FriendInviteEventPopup : GuiControl
{

	private TexInfo mBGImg;
	private string mMsg;

	public UI_FriendInviteEventPopup( GuiControl parent, string msg)
	{
		mBGImg = TaiManager.Instance.GetInfo( "ios_img_popup_result_bg" );
		OriginalInfo info = TextureMgr.AdjRect( parent , TextureMgr.AlignOPT.CENTER_MID , 0 , 0 , mBGImg.Width , mBGImg.Height );
		Init( parent , info );

		mMsg = msg;
		new UI_FriendInviteEventPopupOK (this);
	}

	public override void Draw( UnityEngine.Material mat )
	{
		TextureMgr.Instance.DrawInfo( mBGImg , mRect.x , mRect.y , TextureMgr.AlignOPT.LEFT_TOP );
		
		// event complete
		TextureMgr.Instance.DrawFont( "font30", mRect.x + ( mRect.width * 0.5f ), mRect.y + ( 55 * TextureMgr.Instance.SCALE ), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_868")/*리워드 완료*/, Color.white,
		                             TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true );

		// profile caption
		TextureMgr.Instance.DrawFont( "font20" , mRect.x + ( mRect.width * 0.5f ) , mRect.y + ( ( 190 ) * TextureMgr.Instance.SCALE ) , string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_873") , mMsg ), Color.white ,TextureMgr.AlignOPT.CENTER_TOP,0,1f , true , -1 , true);

		base.Draw( mat );
	}

	public void Destroy()
	{
		GuiManager.Instance.Destroy(this);
	}
}

public class UI_FriendInviteEventPopupOK : Gui2ImgBtn2
{
	GuiControl _parent;
	public UI_FriendInviteEventPopupOK(GuiControl parent)
		: base(parent,
		"ios_btn_popup_01_normal",
		"ios_btn_popup_01_click",
		TextureMgr.AlignOPT.CENTER_BOT, 0f, 30f, "OK",
		Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_792")
		, Color.black, 1f, "font30")
	{}

	/// <summary>
	/// Closes the popup by destroying the parent control, which is the popup this button was
	/// created in.
	/// </summary>
	public override void ClickAction()
	{
		mParentControl.Destroy(false);
	}

}
