using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Popup of the waiting room that lists who watches the room (the gallery).
/// </summary>
public class UI_FriendlyMatch_GallaryAdd_Popup : UIBase
{
    public UIText m_txtCount;

    public override bool IsPopup { get { return true; } }

    public void Init()
    {
        int iCount = 0;
        for (NetPlayerBase p = Singleton<CustomConpetitionRoomManager>.Instance.GetFirstGallery(); p != null; p = Singleton<CustomConpetitionRoomManager>.Instance.GetNextGallery())
            ++iCount;
        if (m_txtCount != null)
            m_txtCount.text = iCount.ToString();
    }

    public void OnClose()
    {
        Pop(false);
    }
}
