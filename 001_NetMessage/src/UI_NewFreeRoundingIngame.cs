using UnityEngine;

/// <summary>
/// The practice round's in-round panel (newer practice): the practice mode and the last shot's
/// setting (where it was played from), with a touch to play from there again.
/// </summary>
public class UI_NewFreeRoundingIngame : GuiControl
{
	public static UI_NewFreeRoundingIngame Instance = null;

	private bool mHasLastSetting = false;
	private Vector3 mLastPos;

	public UI_NewFreeRoundingIngame(GuiControl parent)
	{
		mUseGesture = true;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_MID, 10f, 0f, 200f, 80f));
		Instance = this;
	}

	/// <summary>
	/// Keeps the setting of the shot being played.
	/// </summary>
	public void SetLastSetting()
	{
		CPlayer myPlayer = CPlayerManager.MyPlayerInstance();
		if (myPlayer == null)
			return;
		mLastPos = myPlayer.GetBallPos();
		mHasLastSetting = true;
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		CPlayer myPlayer = CPlayerManager.MyPlayerInstance();
		if (mHasLastSetting && myPlayer != null && myPlayer.IsAllowInput())
		{
			myPlayer.GAME_NOT_GAME_UNPLAYABLE(mLastPos);
			myPlayer.SetShotCount(1);
		}
		return true;
	}

	public override void onDestroy()
	{
		base.onDestroy();
		if (Instance == this)
			Instance = null;
	}

	public override void Draw(Material mat)
	{
		CPlayer curPlayer = CPlayerManager.CurPlayerInstance();
		if (curPlayer == null || !curPlayer.IsShowGameUI())
			return;

		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawSolidRect(mRect, gs.gsColor.FadeBlack);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 20f * scale, Singleton<FreeRoundingMgr>.Instance.mMode.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		if (mHasLastSetting)
			TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 56f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_RETRY", true), gs.gsColor.Lemon, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}
}
