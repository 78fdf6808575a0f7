/// <summary>
/// Where the in-app gift button can appear.
/// </summary>
public class InAppGiftData
{
	public enum ButtonType
	{
		MAIN_MENU,
		POST_BOX,
		FRIEDN_INFO_POPUP,
	}
}
