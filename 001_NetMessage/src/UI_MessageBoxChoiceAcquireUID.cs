/*
 * Asks the user to choose between two accounts. The left panel shows an older account's name,
 * level, star count and profile image from static fields, and the right panel shows the current
 * login ID. The parameterised constructor stores those values in the statics and keeps the two
 * buttons as leftButton and rightButton. The parameterless constructor creates the same two
 * buttons but reuses whatever the statics already hold. Each button raises the cancel or OK choice
 * event.
 */
using UnityEngine;

public class UI_MessageBoxChoiceAcquireUID : UI_MessageBox
{
	TexInfo m_kUserBG;
	/// <summary>
	/// These fields are static, so their values outlive the instance and DrawMsg in any later box
	/// reads the last values stored.
	/// </summary>
	public static string ms_strOldName;
	public static int ms_iOldLevel;
	public static int ms_iOldStar;
	public static long ms_lOldUID;

	public UI_MessageBoxChoiceAcquireUID(string oldname, int oldlevel, int oldstar, long uid)
	: base(string.Empty, true, eMsgBoxAlign.CENTER)
	{
		ms_strOldName = oldname;
		ms_iOldLevel = oldlevel;
		ms_iOldStar = oldstar;
		ms_lOldUID = uid;

		// The buttons sit at offsets from centre: cancel at (-165, 46) and OK at (165, 46).
		float x = 0;
		float y = 0;
		x = 165;
		y = 46;
		m_kUserBG = TaiManager.Instance.GetInfo("ios_img_userdatabg");
		leftButton = new UI_MessageBoxBigBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_613"), "font20", Color.white, TextureMgr.AlignOPT.CENTER_MID, -x, y, ConstEHeader.EHTYPE.Event_UIDCHOICEACQUIRE_MB_CANCEL, 0.8f);
		rightButton = new UI_MessageBoxBigBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_614"), "font20", Color.white, TextureMgr.AlignOPT.CENTER_MID, x, y, ConstEHeader.EHTYPE.Event_UIDCHOICEACQUIRE_MB_OK, 0.8f);
	}

	public UI_MessageBoxChoiceAcquireUID()
		: base(string.Empty, true, eMsgBoxAlign.CENTER)
	{
		float x = 0;
		float y = 0;
		x = 165;
		y = 46;
		m_kUserBG = TaiManager.Instance.GetInfo("ios_img_userdatabg");
		new UI_MessageBoxBigBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_613"), "font20", Color.white, TextureMgr.AlignOPT.CENTER_MID, -x, y, ConstEHeader.EHTYPE.Event_UIDCHOICEACQUIRE_MB_CANCEL, 0.8f);
		new UI_MessageBoxBigBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_614"), "font20", Color.white, TextureMgr.AlignOPT.CENTER_MID, x, y, ConstEHeader.EHTYPE.Event_UIDCHOICEACQUIRE_MB_OK, 0.8f);
	}

	public override void DrawMsg()
	{
		float scale = TextureMgr.Instance.SCALE;
	    // Two identical user panels sit 160 scaled pixels left and right of centre, 48 above it.
	    // The text below is placed inside them.
	    TextureMgr.Instance.DrawInfo(m_kUserBG, mRect.center.x - (160 * scale), mRect.center.y - (48 * scale), TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(m_kUserBG, mRect.center.x + (160 * scale), mRect.center.y - (48 * scale), TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font30_Main", mRect.center.x - (155 * scale), mRect.center.y - (170 * scale), ms_strOldName, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.2f);
		TextureMgr.Instance.DrawFont("font20_Main", mRect.center.x - (145 * scale), mRect.center.y - (40 * scale), ms_iOldStar.ToString(), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		string lvstring = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_136") + ms_iOldLevel;
		TextureMgr.Instance.DrawFont("font55_Main", mRect.center.x - (175 * scale), mRect.center.y - (119 * scale), lvstring, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.2f);
		// The old account's image is requested from HUB2 by the stored UID each time DrawMsg runs,
		// and drawn at 0.88 scale.
		TextureMgr.Instance.DrawInfo(HUB2.GetUserInfoFromWWW(ms_lOldUID), new Vector2(mRect.center.x - (288 * scale), mRect.center.y - (106 * scale)), new Vector2(0.88f, 0.88f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

		// The right panel shows only the current login ID, without level or stars.
		TextureMgr.Instance.DrawFont("font30_Main", mRect.center.x + (155 * scale), mRect.center.y - (170 * scale), Singleton<LoginData>.Instance.GetLoginID(), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.2f);

		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + (97 * scale), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_612"), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
	}

	/// <summary>
	/// Returns false for every key, so back and gamepad keys are not consumed here.
	/// </summary>
	public override bool OnKeyEvent(KeyEvent e)
	{
		return false;
	}
}
