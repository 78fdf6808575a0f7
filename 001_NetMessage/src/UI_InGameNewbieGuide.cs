/*
 * Draws a looping guide animation at the left middle of its parent and picks the clip by camera
 * mode: the expand clip in quarter view, the move clip for first-person or fixed cameras. Update
 * advances only the expand clip.
 */
using UnityEngine;

public class UI_InGameNewbieGuide : GuiControl {

	IKAniState mNormalViewAni;
	IKAniState mTopViewAni;

	public UI_InGameNewbieGuide(GuiControl parent) {
		
		var org = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_MID, 150.0f, -170.0f, 0.0f, 0.0f );
		Init(parent, org);

		mNormalViewAni = new IKAniState("TinyAni/move", true);
		mTopViewAni = new IKAniState("TinyAni/expand", true);
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		mTopViewAni.ToNext(timeElapsed);
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		CPlayer player = CPlayerManager.CurPlayerInstance();
		if (player != null) {

			// If any one of these conditions fails, the guide is hidden. With no current player
			// these checks are skipped and drawing goes on.
			if (player.IsAllowShot() == false || player.IsPutting() || player.IsTShot() == false || Singleton<NewcomerManager>.Instance.GetNewComerGreenGuide().CheckLevel(player.GetPlayerLevel()) == false)
				return;
		}

		if (CameraManager.Instance.IsQuarterViewCam()) {
			
			mTopViewAni.Draw(mRect.x, mRect.y);
		}

		if (CameraManager.Instance.IsFirstCam() || CameraManager.Instance.IsFixedCam()) {

			mNormalViewAni.Draw(mRect.x, mRect.y);
		}
	}
}
