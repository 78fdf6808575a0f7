/// <summary>
/// The grade reward's offer to post the new grade (the reward popup drops it when it closes).
/// </summary>
public class UI_PromotionBoastButton : GuiButton
{
	public UI_PromotionBoastButton(GuiControl parent)
		: base(parent)
	{
	}

	public override void ClickAction()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_BOAST(NetMessage.eBOAST_TYPE.BOAST_GRADE);
	}
}
