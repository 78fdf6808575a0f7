/// <summary>
/// The result board's offer to post a new course record (the board drops it when the score page
/// is left).
/// </summary>
public class UI_NewRecordBoastButton : GuiButton
{
	public UI_NewRecordBoastButton(GuiControl parent)
		: base(parent)
	{
	}

	public override void ClickAction()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_BOAST(NetMessage.eBOAST_TYPE.BOAST_NEWRECORD);
	}
}
