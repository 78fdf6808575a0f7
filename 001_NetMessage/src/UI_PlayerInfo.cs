/// <summary>
/// The popup with another player's profile, opened over the post box.
/// </summary>
public class UI_PlayerInfo : UIBase
{
    public override bool IsPopup
    {
        get { return true; }
    }
}
