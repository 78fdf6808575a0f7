/// <summary>
/// Old GUI tutorial step at the end of a shot: it waits for the ball to stop, or for the hole out.
/// </summary>
public class UI_Tutorial_ShotEnd : UI_Tutorial_WaitShot
{
	public UI_Tutorial_ShotEnd(TutorialDataInfo data, bool bStart, bool bWait)
		: base(data, bStart, bWait)
	{
	}

	protected override bool IsWaitEnd(CPlayer player)
	{
		return player.IsShotEnd() || player.IsHoleOut();
	}
}
