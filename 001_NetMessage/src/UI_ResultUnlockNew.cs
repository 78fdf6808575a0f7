using UnityEngine;

/// <summary>
/// Last page of the result board: the player's level, exp and money after the round (as the
/// finish answer set them), and Next, which takes the player back to the lobby.
/// </summary>
public class UI_ResultUnlockNew : UI_RightBorder4
{
	public UI_ResultUnlockNew(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
		: base(parent, alignOpt, marginx, marginy, loopCount)
	{
		new UI_NextBtn(this, "ios_btn_01_normal", "ios_btn_01_click", TextureMgr.AlignOPT.RIGHT_BOT, 225f, 7f, ConstEHeader.EHTYPE._HEADER_Etc, "UnLock");
	}

	// The page has slid in.
	public bool IsOpened()
	{
		return mAniEnd && !mCloseAni;
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		float scale = TextureMgr.Instance.SCALE;
		NetMessage.CHAR_INFO_ info = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
		float y = mRect.y + 80f * scale;
		TextureMgr.Instance.DrawFont("font30", mRect.center.x, y, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_136") + info.level, Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, y + 50f * scale, string.Format("EXP {0} / {1}", info.exp, CLevelData.Instance.NeedExp), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, y + 90f * scale, string.Format("GP {0}", info.gpMoney), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
	}
}
