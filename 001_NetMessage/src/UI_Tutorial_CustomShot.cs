using UnityEngine;

/// <summary>
/// Old GUI tutorial step of a shot the player plays as they like: touches go to the round, the step
/// hides after each one until the game starts it again, and it ends when the ball is struck.
/// </summary>
public class UI_Tutorial_CustomShot : UI_Tutorial_Click
{
	public UI_Tutorial_CustomShot(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}

	protected override void OnAction(Vector2 position)
	{
		GuiManager.Instance.Canvas.onTap_1(position);
	}

	protected override void OnDone()
	{
		m_bShow = false;
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		CPlayer player = CPlayerManager.MyPlayerInstance();
		if (player != null && player.GetState() == gs.PLAYERSTATE.PS_SHOT)
			Next();
	}
}
