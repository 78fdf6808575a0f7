/// <summary>
/// Old GUI: the friend screen; the friend manager puts the right panel of the chosen list on it.
/// </summary>
public class UI_Friend : GuiControl
{
}
