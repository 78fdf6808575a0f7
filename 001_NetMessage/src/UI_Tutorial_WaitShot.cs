using UnityEngine;

/// <summary>
/// Old GUI tutorial step that waits for the player's shot to end; its text shows again each time a
/// shot is cancelled (AddFailCount). Touches go on to the round.
/// </summary>
public class UI_Tutorial_WaitShot : UI_Tutorial_Click
{
	protected int m_nFailCount;

	public UI_Tutorial_WaitShot(TutorialDataInfo data, bool bStart, bool bWait)
		: base(data, bStart)
	{
	}

	public void AddFailCount(int nCount)
	{
		m_nFailCount += nCount;
		m_bShow = true;
	}

	// a tap puts the text away and goes on to the round
	public override bool onTap_1(Vector2 position)
	{
		m_bShow = false;
		GuiManager.Instance.Canvas.onTap_1(position);
		return true;
	}

	protected virtual bool IsWaitEnd(CPlayer player)
	{
		return player.IsShotEnd();
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		CPlayer player = CPlayerManager.MyPlayerInstance();
		if (player != null && IsWaitEnd(player))
			Next();
	}
}
