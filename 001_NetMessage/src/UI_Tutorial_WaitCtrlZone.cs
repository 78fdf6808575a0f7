/// <summary>
/// Old GUI tutorial step that waits for the player to drag the control zone and let go.
/// </summary>
public class UI_Tutorial_WaitCtrlZone : UI_Tutorial_ControlZone_End
{
	public UI_Tutorial_WaitCtrlZone(TutorialDataInfo data, bool bStart, bool bWait)
		: base(data, bStart)
	{
	}
}
