using UnityEngine;

/// <summary>
/// Tells the player that the game data on the server is newer than the client's; its button ends
/// the game so that it is started again with the new data.
/// </summary>
public class UI_PatchFail : UI_MessageBoxOK
{
    public UI_PatchFail(GuiControl parent, string msg)
        : base(msg, ConstEHeader.EHTYPE.EH_EXIT, false, true)
    {
    }
}
