/*
 * Full-screen host for the attendance popup: it dims the screen with 30% black, builds the normal
 * or beginner content as its child, and takes over as DailyManager's registered window.
 */
using UnityEngine;
using NetMessage;

/// <summary>
/// 매일매일 체크하는 이벤트 팝업
/// </summary>
public class UI_Daily : GuiControl
{
    public UI_Daily(eDAILY_EVENT_TYPE type = eDAILY_EVENT_TYPE.NORMAL)
    {
        OriginalInfo rt = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, rt);
        SetLayer(2);

        if (type == eDAILY_EVENT_TYPE.NORMAL)
        {
            new UI_DailyBase(this);
        }
        else
        {
            new UI_BegginerDailyBase(this);
        }

        // Destroy clears UIDailyControl, so it must run before this window registers itself.
        // Setting DailyWindowOpen false keeps IsOpenDailyEvent from reopening the popup.
        Singleton<DailyManager>.Instance.Destroy();
        Singleton<DailyManager>.Instance.UIDailyControl = this;
        Singleton<DailyManager>.Instance.DailyWindowOpen = false;
        UIManager.Instance.UGUIPrefabShow<UI_LobbyBanner>(false);        
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));

        base.Draw(mat);
    }

    public override void onDestroy()
    {
        UIManager.Instance.OnSubInvoke();

        base.onDestroy();
    }
}
