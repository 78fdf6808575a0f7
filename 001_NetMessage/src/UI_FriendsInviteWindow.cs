/*
 * Opens a full-screen friends-invite window on the canvas, with a bordered 850x640 panel and a
 * close button at the top. While the window exists, the main menu scene, if it is the current
 * scene, is kept in UI capture mode. Closing runs the border's close animation, then
 * ActionCloseAni resets RoomManager and destroys the window.
 */
using UnityEngine;
using NetMessage;

public class UI_FriendsInviteWindow : GuiControl
{
    UI_FriendsInviteWindowUpBorder m_sUIWindowUpBorder;
    
    public UI_FriendsInviteWindow()
    {
        SceneMainMenu mainScene = (CSceneMgr.Instance.CurrentScene as SceneMainMenu);
        if (mainScene != null)
        {
            mainScene.StartUICaptureMode();
        }
        var rt = TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, rt);

        m_sUIWindowUpBorder = new UI_FriendsInviteWindowUpBorder(this);
        new UI_FriendsInviteWindowClose(this, TextureMgr.AlignOPT.CENTER_TOP, 420, 0);
    }

    /// <summary>
    /// Starts the border's close path and ends capture mode immediately.
    /// </summary>
    public void CloseBoarder()
    {
        if (null != m_sUIWindowUpBorder)
        {
            m_sUIWindowUpBorder.CloseBoarder();
        }

        SceneMainMenu mainScene = (CSceneMgr.Instance.CurrentScene as SceneMainMenu);
        if (mainScene != null)
        {
            mainScene.EndUICaptureMode();
        }
    }

    /// <summary>
    /// Capture mode is ended here too, so a destroy that skips CloseBoarder still leaves capture
    /// mode.
    /// </summary>
    public override void onDestroy()
    {
        base.onDestroy();

        SceneMainMenu mainScene = (CSceneMgr.Instance.CurrentScene as SceneMainMenu);
        if (mainScene != null)
        {
            mainScene.EndUICaptureMode();
        }
    }
}
/// 상위 테두리
public class UI_FriendsInviteWindowUpBorder : UI_UpBorder1
{
    public UI_FriendsInviteWindowUpBorder(GuiControl parent) :
        base(parent, TextureMgr.AlignOPT.CENTER_TOP, 0, -16f, 850f, 640f)
    {
        new UI_FriendsInviteWindowBG(this, false, 850f, 640f);
    }

    protected override void ActionCloseAni()
    {
        base.ActionCloseAni();
        // RoomManager is reset before the parent window is destroyed, and that destroy triggers
        // the window's onDestroy.
        Singleton<RoomManager>.Instance.Reset();

        mParentControl.Destroy(false);
    }
}
