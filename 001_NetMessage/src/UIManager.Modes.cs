using UnityEngine;

/// <summary>
/// Factories of the mode screens' popups.
/// </summary>
public partial class UIManager
{
    /// <summary>
    /// Licence of a world rank title just earned: the licence screen with the player's grade and
    /// name (the title is the world rank manager's current title).
    /// </summary>
    public void CreateWCLicense()
    {
        UILicense license = Push<UILicense>("License/License", false, false);
        if (license != null)
            license.Initalize((int)Singleton<RoomManager>.Instance.MyPlayer.GetGrade(), Singleton<RoomManager>.Instance.MyPlayer.LoginID);
    }
}
