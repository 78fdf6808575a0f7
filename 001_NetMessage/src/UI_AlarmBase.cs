using UnityEngine;

/// <summary>
/// An announcement bar at the top of the old GUI screen: who did it, the category's text and, for
/// others' announcements, a go button. It stays for the category's view time (or mViewTime set by
/// the alarm) and then goes. ServerAlarmMgr shows one at a time; alarms with their own buttons
/// (invites) draw them themselves.
/// </summary>
public class UI_AlarmBase : GuiControl
{
	protected const int VIEWTIME = 5;

	protected NetMessage.ANNOUNCE_INFO mAnnounceInfo;
	protected bool mMyInfo;
	protected string mNick = string.Empty;
	protected string mLevel = string.Empty;
	// milliseconds
	protected int mViewTime = VIEWTIME * 1000;
	protected TexInfo mBGImg;
	// the category's text, filled in by SetData
	protected string mInfoText = string.Empty;

	private bool mOwnButton;
	private int mElapsed = 0;
	private UI_TextBtnMiddle mGoBtn = null;

	public UI_AlarmBase(GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo, bool bOwnButton)
	{
		mBGImg = TaiManager.Instance.GetInfo("ios_img_toppush_bg");
		OriginalInfo rt = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_TOP, 0f, 0f, (float)mBGImg.Width, (float)mBGImg.Height);
		Init(parent, rt);
		SetLayer(3);

		mAnnounceInfo = announceinfo;
		mMyInfo = myinfo;
		mOwnButton = bOwnButton;
		mNick = CUtilPlugin.Instance.MakeString(announceinfo.loginId);
		mLevel = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2406"), announceinfo.level);

		AlarmData data = Singleton<ServerAlarmMgr>.Instance.GetData((NetMessage.eSUCCESS_CATEGORY)announceinfo.type);
		if (data != null)
			mViewTime = (int)(data.viewTime * 1000);

		if (!mOwnButton && !mMyInfo)
		{
			string strBtn = (data != null && data.guideActive) ? LocalizedMgr.Instance.GetLocalText(data.btnText) : LocalizedMgr.Instance.GetLocalText("SOURCECODE_72");
			mGoBtn = new UI_TextBtnMiddle(this, "ios_btn_toppush2_normal", "ios_btn_toppush2_click", strBtn, "ok", TextureMgr.AlignOPT.RIGHT_TOP, 62.0f, 24.0f, 0.85f);
		}

		Singleton<ServerAlarmMgr>.Instance.UIControl = this;

		SetData();
	}

	/// <summary>
	/// The alarm's own text from the announcement.
	/// </summary>
	protected virtual void SetData()
	{
	}

	/// <summary>
	/// The category's first (idx 1) or second text.
	/// </summary>
	protected string GetAlarmText(int idx = 1)
	{
		AlarmData data = Singleton<ServerAlarmMgr>.Instance.GetData((NetMessage.eSUCCESS_CATEGORY)mAnnounceInfo.type);
		if (data == null)
			return string.Empty;
		return LocalizedMgr.Instance.GetLocalText(idx == 1 ? data.text1 : data.text2);
	}

	protected string GetItemName(int itemId)
	{
		ItemBase item = Singleton<ItemManager>.Instance.GetItem(itemId);
		return item != null ? LocalizedMgr.Instance.GetLocalText(item.m_strName) : string.Empty;
	}

	/// <summary>
	/// The go button: where the announcement leads.
	/// </summary>
	protected virtual void OKClicked()
	{
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		mElapsed += timeElapsed;
		if (mElapsed >= mViewTime)
			Destroy(false);
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(mBGImg, new Vector2(mRect.x, mRect.y), Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 66.0f * GuiControl.SCALE, mRect.y + 22.0f * GuiControl.SCALE, mLevel + " " + mNick, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f);
		if (!string.IsNullOrEmpty(mInfoText))
			TextureMgr.Instance.DrawFont("font20", mRect.x + 220.0f * GuiControl.SCALE, mRect.y + 40.0f * GuiControl.SCALE, mInfoText, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f);
		if (mGoBtn != null)
			mGoBtn.Draw(mat);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		base.RunEvent(sender, args);

		if (args == "ok")
		{
			OKClicked();
			Destroy(false);
		}
	}

	public override void onDestroy()
	{
		if (Singleton<ServerAlarmMgr>.Instance.UIControl == this)
			Singleton<ServerAlarmMgr>.Instance.UIControl = null;
		base.onDestroy();
	}
}
