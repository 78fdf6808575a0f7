/*
 * Covers the canvas with a dark debug overlay. While it is open, LogManager is told to show all
 * logs, and the log text is refreshed and drawn every frame.
 */
using UnityEngine;

/// <summary>
/// Debug window over the whole canvas that shows the kept log lines; a tap closes it.
/// </summary>
public class UI_DebugWindow : GuiControl
{
    public UI_DebugWindow(GuiCanvas canvas)
    {
        OriginalInfo info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(canvas, info);
        mUseGesture = true;

        // Paired with ShowAllLog(false) in onDestroy.
        Singleton<LogManager>.Instance.ShowAllLog(true);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(mRect, new Color(0f, 0f, 0f, 0.7f));

        Singleton<LogManager>.Instance.RefreshLogPrint();
        TextureMgr.Instance.DrawFont("font20", mRect.x + 10f * SCALE, mRect.y + 10f * SCALE, Singleton<LogManager>.Instance.GetPrintMessage(),
            Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        base.Draw(mat);
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        // Any touch-up closes the window.
        Destroy(false);
        return true;
    }

    public override void onDestroy()
    {
        Singleton<LogManager>.Instance.ShowAllLog(false);
        // Clears the manager's open flag.
        GuiManager.Instance.mIsOpenDebugWin = false;
        base.onDestroy();
    }
}
