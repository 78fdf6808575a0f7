using UnityEngine;

#region Exception
/// <summary>
/// Shown when the server says the player entered the hall of fame; confirming takes the reward.
/// </summary>
public class UI_HallofFame_FameRewardPopup : UIBase
{
    #region Data
    public UIText m_txtMessage;
    #endregion

    #region Init
    public override bool IsPopup { get { return true; } }

    public void Init()
    {
        m_txtMessage.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Fame_Reward_Info");
    }
    #endregion

    #region Logic
    public void OnOK()
    {
        Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_FAME_REWARD();
        Pop(false);
    }

    public override bool OnBackButton()
    {
        OnOK();
        return true;
    }
    #endregion
}
#endregion
