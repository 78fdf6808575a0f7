using UnityEngine;

/// <summary>
/// The touch area of the shot button: each press moves the local player's swing on, from aiming
/// to the power gauge, then to the accuracy gauge, then to the shot.
/// </summary>
public class UI_ShotButtonClickArea : GuiControl
{
	private bool mMouseDown = false;

	public UI_ShotButtonClickArea(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
	{
		mUseGesture = true;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey));
	}

	public bool IsMouseDown
	{
		get { return mMouseDown; }
	}

	public override bool onTap_1(Vector2 position)
	{
		mMouseDown = true;
		CPlayer myPlayer = CPlayerManager.MyPlayerInstance();
		if (myPlayer != null)
			myPlayer.ShotButtonAction(true);
		return true;
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		mMouseDown = false;
		CPlayer myPlayer = CPlayerManager.MyPlayerInstance();
		if (myPlayer != null)
			myPlayer.ShotButtonAction(false);
		return true;
	}

	public override bool OnKeyEvent(KeyEvent e)
	{
		// The pad's shot key is a whole press of the button.
		if (e.keyType == KeyEventType.GamepadButton0_Up)
		{
			onTap_1(mRect.center);
			return onTouchUp_1(mRect.center);
		}
		return false;
	}
}
