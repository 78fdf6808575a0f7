/// <summary>
/// Tells the player that a practice tee opened; OK closes it.
/// </summary>
public class UI_FreeRoundingOpenMsg : UI_MessageBoxOK
{
	public UI_FreeRoundingOpenMsg(string msg)
		: base(msg, ConstEHeader.EHTYPE.EH_NULL)
	{
	}
}
