/// <summary>
/// Old GUI: the background of the chat popup; the chat manager knows it while it is open.
/// </summary>
public class UI_ChatPopupBG : GuiControl
{
}
