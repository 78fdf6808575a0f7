using UnityEngine;

/// <summary>
/// The gamepad's key map: while its key is held (IsShowKeyMap) the paused screens draw the
/// picture of which button does what over themselves.
/// </summary>
public class GamePadKeyMapManager : Singleton<GamePadKeyMapManager>
{
    private bool m_bShowKeyMap = false;
    private TexInfo m_texKeyMap = null;

    public bool IsShowKeyMap
    {
        get { return m_bShowKeyMap; }
        set { m_bShowKeyMap = value; }
    }

    public void DrawKeyMapInGamePause()
    {
        if (m_texKeyMap == null)
        {
            m_texKeyMap = TaiManager.Instance.GetInfo("ios_img_gamepad_keymap");
        }

        TextureMgr.Instance.DrawInfo(m_texKeyMap, Screen.width * 0.5f, Screen.height * 0.5f, TextureMgr.AlignOPT.CENTER_MID);
    }
}
