/// <summary>
/// Tab set for the waiting room top bar: it adds a game-mode button, then marks the child at index
/// p_tap clicked if that index exists and the child is a UI_MainMenuTopBtn.
/// </summary>
public class UI_FriendlyMatchRemake_WaitingRoomMainMenuTopBtnSet : UI_MenuTopBtnSet
{
	public enum eTap
	{
		GAME_MODE,
		MAX
	}

	public UI_FriendlyMatchRemake_WaitingRoomMainMenuTopBtnSet(GuiControl parent, eTap p_tap)
		: base(parent)
	{
		new UI_GoToTheSelectGameMode(this, "SOURCECODE_1886", ConstEHeader.EHTYPE.UI_FRIENDLYMATCH_WAITOPENTYPE, 90f);
		if (p_tap < (eTap)mChildren.Count)
		{
			UI_MainMenuTopBtn uI_MainMenuTopBtn = mChildren[(int)p_tap] as UI_MainMenuTopBtn;
			if (uI_MainMenuTopBtn != null)
			{
				uI_MainMenuTopBtn.Clicked = true;
			}
		}
	}
}
