/// <summary>
/// Old GUI tutorial step that waits for the player's putt to end.
/// </summary>
public class UI_Tutorial_WaitPut : UI_Tutorial_WaitShot
{
	public UI_Tutorial_WaitPut(TutorialDataInfo data, bool bStart, bool bWait)
		: base(data, bStart, bWait)
	{
	}

	protected override bool IsWaitEnd(CPlayer player)
	{
		return player.IsPutting() && player.IsShotEnd();
	}
}
