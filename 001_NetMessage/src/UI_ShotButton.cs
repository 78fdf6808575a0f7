/*
 * Shows a 160-unit shot button inset 20 units from the parent's bottom right, hidden at first.
 * Update shows it only while the current player is the local one, may shoot and shows the gauge
 * UI. Draw picks the pressed or normal image from the click area's touch state and labels it by
 * the local player's swing state.
 */
using UnityEngine;

/// <summary>
/// The in-round shot button at the bottom right: shown while the local player may swing, with the
/// state of the swing (ready, power, accuracy) on it.
/// </summary>
public class UI_ShotButton : GuiControl
{
	public UI_ShotButtonClickArea m_CUI_ShotButtonClickArea;

	private TexInfo mNormalInfo;
	private TexInfo mClickInfo;

	public UI_ShotButton(GuiControl parent)
	{
		mNormalInfo = TaiManager.Instance.GetInfo("ios_btn_ingame_shot_normal");
		mClickInfo = TaiManager.Instance.GetInfo("ios_btn_ingame_shot_click");

		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.RIGHT_BOT, 20f, 20f, 160f, 160f));
		m_CUI_ShotButtonClickArea = new UI_ShotButtonClickArea(this, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, 160f, 160f);

		Hide();
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		CPlayer curPlayer = CPlayerManager.CurPlayerInstance();
		bool bShow = curPlayer != null && curPlayer.IsMyPlayer() && curPlayer.IsAllowShot() && curPlayer.IsShowGaugeUI();
		// Show and Hide run only when visibility has to change, not on every frame.
		if (mIsShow && !bShow)
			Hide();
		else if (!mIsShow && bShow)
			Show();
	}

	public override void Draw(Material mat)
	{
		TexInfo info = m_CUI_ShotButtonClickArea.IsMouseDown ? mClickInfo : mNormalInfo;
		TextureMgr.Instance.DrawInfo(info, new Vector2(mRect.center.x, mRect.center.y), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);

		CPlayer myPlayer = CPlayerManager.MyPlayerInstance();
		if (myPlayer != null)
		{
			// PS_POWER reads SHOT_POWER, PS_ACCURACY reads SHOT_ACCURACY, and any other state
			// reads SHOT_READY.
			string key = myPlayer.GetState() == gs.PLAYERSTATE.PS_POWER ? "SHOT_POWER" : (myPlayer.GetState() == gs.PLAYERSTATE.PS_ACCURACY ? "SHOT_ACCURACY" : "SHOT_READY");
			TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, Singleton<LocalizedMgr>.Instance.GetLocalText(key, true),
				Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}

		base.Draw(mat);
	}
}
