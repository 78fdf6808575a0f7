using UnityEngine;

/// <summary>
/// The gamepad key map shown over a paused screen while the key-map button is held.
/// </summary>
public class GamePadKeyMapManager : Singleton<GamePadKeyMapManager>
{
    public bool IsShowKeyMap = false;
    private TexInfo m_texKeyMap = null;

    public void DrawKeyMapInGamePause()
    {
        if (m_texKeyMap == null)
            m_texKeyMap = TaiManager.Instance.GetInfo("gamepad_keymap_pause");
        if (m_texKeyMap != null)
            TextureMgr.Instance.DrawInfo(m_texKeyMap, Screen.width * 0.5f, Screen.height * 0.5f, TextureMgr.AlignOPT.CENTER_MID);
    }
}
