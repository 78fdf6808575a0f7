using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player's card in a waiting room: icon, country flag and name. The hub id is kept so the card
/// can be matched to the room member it shows.
/// </summary>
public class WaitingUserInfoUI : MonoBehaviour
{
    public Image m_Icon;
    public Image m_Flag;
    public UIText m_Name;

    public long m_HubId;

    public void SetInfo(long hubid, string natinalcode, string name, int iconIndex)
    {
        m_HubId = hubid;
        if (m_Icon != null)
            m_Icon.sprite = UIManager.GetIcon(iconIndex);
        if (m_Flag != null)
            m_Flag.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName(string.IsNullOrEmpty(natinalcode) ? "A1" : natinalcode));
        if (m_Name != null)
            m_Name.text = name ?? string.Empty;
    }
}

/// <summary>
/// A slot of the grand championship waiting room: WAIT shows the empty frame, JOIN the member's
/// card. PreUid keeps the last member's unique id so the room can drop that member's emotion
/// resources when it closes (0 means the slot never held anyone).
/// </summary>
public class WaitingInfoUI_GrandChampionShip : MonoBehaviour
{
    public enum eUIState
    {
        WAIT,
        JOIN,
    }

    public GameObject m_WaitObj;
    public GameObject m_JoinObj;
    public WaitingUserInfoUI m_UserInfo;
    public UIText m_Level;

    public eUIState State { get; private set; }
    public NetMessage.JOIN_INFO Info { get; private set; }
    public ushort PreUid { get; private set; }

    public void SetUI(eUIState state, string name, byte level, int grade, ushort uid, long hubid, string natinalcode, NetMessage.JOIN_INFO info)
    {
        State = state;
        if (m_WaitObj != null) m_WaitObj.SetActive(state == eUIState.WAIT);
        if (m_JoinObj != null) m_JoinObj.SetActive(state == eUIState.JOIN);

        if (state == eUIState.WAIT)
            return;

        Info = info;
        PreUid = uid;
        if (m_UserInfo != null)
            m_UserInfo.SetInfo(hubid, natinalcode, name, info != null ? info.iconId : 0);
        if (m_Level != null)
            m_Level.text = string.Format("Lv.{0}", level);
    }
}
