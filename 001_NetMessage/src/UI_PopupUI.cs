/*
 * Three modal pieces for guild screens: a message box that restores the guild top menu's button
 * state when closed, a confirmation popup that deletes a guild message only on OK, and a popup for
 * users without a Hub account that can open the Hub join window. Both popups claim every touch and
 * dim the whole screen behind their background. They map button event strings to actions in
 * RunEvent and close on the back key or gamepad button 0.
 */
using UnityEngine;
using NetMessage;

#region UI_MessageBoxOK

/// <summary>
/// ギルドメッセージボックス
/// </summary>
public class UI_MessageBoxOK_Guild : UI_MessageBoxOK
{
	/// <summary>
	/// メッセージボックス
	/// </summary>
	public UI_MessageBoxOK_Guild(string msg, ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.EHTYPE_PUSH_GUILD_COMPLETE_APPROVAL, bool bigSize = false, bool backbtnignore = false)
		: base(msg, eType, bigSize, backbtnignore, 100f)
	{
	}

	/// <summary>
	/// 削除
	/// </summary>
	public override void onDestroy()
	{
		// The guild main screen and its top menu may each be absent when the box closes, so both
		// are checked before the menu is re-applied with its own stored mGuildState.
		if (UI_GuildMain.Instance != null 
		    && UI_GuildMain.Instance.GuildMenuTop != null)
		{
			UI_GuildMain.Instance.GuildMenuTop.SetButtonState(UI_GuildMain.Instance.GuildMenuTop.mGuildState);
		}
	}
}

#endregion
#region UI_MessageDelPopup

/// <summary>
/// ギルドメッセージ削除最適化用
/// </summary>
public class UI_GuildMessageDelPopup : GuiControl
{
	/// <summary>
	/// 背景画像
	/// </summary>
	private TexInfo mBGImg = null;

	/// <summary>
	/// Set at the end of the constructor and cleared in onDestroy, so it is non-null only while a
	/// delete popup is open; a second popup replaces the reference, and closing either one clears
	/// it.
	/// </summary>
	public static UI_GuildMessageDelPopup Instance = null;
	/// <summary>
	/// ギルド一意
	/// </summary>
	private int mGuildUniqueID;

	/// <summary>
	/// メッセージ一意
	/// </summary>
	private long mMsgID;

	/// <summary>
	/// ギルド最適化用
	/// </summary>
	/// <param name="parent"></param>
	/// <param name="guildUniqueID"></param>
	/// <param name="msgID"></param>
	public UI_GuildMessageDelPopup(GuiControl parent, int guildUniqueID, long msgID)
	{
		mGuildUniqueID = guildUniqueID;
		mMsgID = msgID;
		mBGImg = TaiManager.Instance.GetInfo("ios_img_popup_01");
		// Centred in the parent at the background image's size.
		OriginalInfo mRect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 0.0f, mBGImg.Width, mBGImg.Height);
		Init(parent, mRect);

		// The fifth argument of each button is the event name RunEvent switches on: OK, Cancel and
		// Close.
		new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_792"), "OK", TextureMgr.AlignOPT.LEFT_BOT, 80.0f, 67.0f, false);
		new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_816"), "Cancel", TextureMgr.AlignOPT.RIGHT_BOT, 80.0f, 67.0f, false);
		new UI_TextBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", string.Empty, "Close", TextureMgr.AlignOPT.RIGHT_TOP, -15f, -30f, false);
		Instance = this;
	}

	/// <summary>
	/// Returning true for every position makes the popup take all input, so controls underneath
	/// cannot be touched while it is open.
	/// </summary>
	public override bool IsContains(Vector2 pos)
	{
		return true;
	}

	/// <summary>
	/// 描画
	/// </summary>
	/// <param name="mat"></param>
	public override void Draw(Material mat)
	{
		// A 30% black rectangle over the full screen dims everything behind the popup.
		TextureMgr.Instance.DrawSolidRect(0.0f, 0.0f, (float)Screen.width, (float)Screen.height, new Color(0.0f, 0.0f, 0.0f, 0.3f));
		TextureMgr.Instance.DrawInfo(mBGImg, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y - 60.0f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1662", true), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
		base.Draw(mat);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		switch (args)
		{
			// Only OK sends the delete request, using the guild and message ids captured in the
			// constructor; Cancel and Close just close.
			case "OK":
				Singleton<CNetwork>.Instance.GAME_REQ_GUILD_MESSAGE_DELETE(mGuildUniqueID, mMsgID);
				Destroy(false);
			break;
			case "Cancel":
				Destroy(false);
			break;
			case "Close":
				Destroy(false);
			break;
		}
	}

	/// <summary>
	/// キー押下
	/// </summary>
	/// <param name="e"></param>
	/// <returns></returns>
	public override bool OnKeyEvent(KeyEvent e)
	{
		// Releasing the back key or gamepad button 0 closes the popup and returns true so the key
		// counts as handled; any other key returns false.
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			Destroy(false);
			return true;
		}

		return false;
	}

	/// <summary>
	/// 削除
	/// </summary>
	public override void onDestroy()
	{
		// Clearing the static reference tells later code that no delete popup is open.
		Instance = null;
	}
}

#endregion


#region UI_GuildGuestPopup

/// <summary>
/// Hubユーザーじゃ無い用
/// </summary>
public class UI_GuildGuestPopup : GuiControl
{
	/// <summary>
	/// 背景画像
	/// </summary>
	private TexInfo mBGImg = null;

	/// <summary>
	/// Takes no parent; it attaches itself to the GUI canvas, centred at its background image's
	/// size.
	/// </summary>
	public UI_GuildGuestPopup()
	{
		// サイズはメッセージボックス
		mBGImg = TaiManager.Instance.GetInfo("ios_img_popup_02");

		OriginalInfo mRect = TextureMgr.AdjRect(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 0.0f, mBGImg.Width, mBGImg.Height);
		Init(GuiManager.Instance.Canvas, mRect);

		new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1378"), "OK", TextureMgr.AlignOPT.CENTER_BOT, -130f, 65.0f, false);
		new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_816"), "Cancel", TextureMgr.AlignOPT.CENTER_BOT, 130f, 65.0f, false);

        // バナーを非表示にする
		UIManager.Instance.UGUIPrefabShow<UI_LobbyBanner>(false);
    }

	/// <summary>
	/// As in the delete popup, every touch is claimed so the popup stays modal.
	/// </summary>
	public override bool IsContains(Vector2 pos)
	{
		return true;
	}

	/// <summary>
	/// 描画
	/// </summary>
	/// <param name="mat"></param>
	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(0.0f, 0.0f, (float)Screen.width, (float)Screen.height, new Color(0.0f, 0.0f, 0.0f, 0.3f));
		TextureMgr.Instance.DrawInfo(mBGImg, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y - 60.0f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1628", true), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
		base.Draw(mat);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		switch (args)
		{
			// OK opens the Hub join window and then closes; Cancel only closes.
			case "OK":
				// ＨＵＢクライアントのを呼ぶ（ログイン画面みたいなやつ）
				Singleton<HubJoinInductionManager>.Instance.OpenHubJoinWindow();
				Destroy(false);
				break;
			case "Cancel":
				Destroy(false);
				break;
		}
	}

	/// <summary>
	/// キー押下
	/// </summary>
	/// <param name="e"></param>
	/// <returns></returns>
	public override bool OnKeyEvent(KeyEvent e)
	{
		// The back key and gamepad button 0 both act like Cancel.
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			Destroy(false);
			return true;
		}

		return false;
	}

}

#endregion
