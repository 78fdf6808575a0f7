/*
 * Full-screen host for the friend-game settings panel. The constructor registers itself as the
 * static instance and starts UI capture mode on the main-menu scene. It then sizes itself to the
 * screen and adds the settings panel and a close button. onDestroy undoes the instance and the
 * capture mode.
 */
using UnityEngine;

public class UI_FriendsInviteRoomSettingWindow : GuiControl
{
    private static UI_FriendsInviteRoomSettingWindow s_Instance = null;
    public static UI_FriendsInviteRoomSettingWindow Instance
    {
        get { return s_Instance; }
    }

    public UI_FriendsInviteRoomSettingWindow() 
    {
        // The instance is set before the children are built, because their click handlers close
        // the window through Instance.
        s_Instance = this;
     

        SceneMainMenu scene = CSceneMgr.Instance.CurrentScene as SceneMainMenu;
        if (scene != null)
            scene.StartUICaptureMode();

        OriginalInfo m_InfoOri = TextureMgr.AdjRect(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height));
        Init(GuiManager.Instance.Canvas, m_InfoOri);


        new UI_FriendsInviteWindowBG(this, true, 625, 589); 

        new UI_FriendsInviteRoomSettingWindowClose(this, TextureMgr.AlignOPT.CENTER_MID, 307, -269);
    }

    public override void onDestroy()
    {
        base.onDestroy();

        // Cleared so that Instance is null once the window is gone.
        s_Instance = null;

        SceneMainMenu scene = CSceneMgr.Instance.CurrentScene as SceneMainMenu;
        if (scene != null)
            scene.EndUICaptureMode();
    }
    
}
