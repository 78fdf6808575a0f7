/// <summary>
/// Old GUI: the box with a friend's details that the friend manager keeps open.
/// </summary>
public class UI_FriendInfoMsgBox : GuiControl
{
}
