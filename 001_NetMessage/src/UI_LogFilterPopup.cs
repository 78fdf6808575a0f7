/*
 * Three buttons carry a LogManager type's name as their event argument. RunEvent matches that text
 * against the type names, applies the match and shows the log, then destroys the popup whether or
 * not a type matched.
 */
using UnityEngine;

/// <summary>
/// Popup that picks which log lines are kept for display (normal, error or all) and turns the
/// log printer on; the filter text is shown as its title.
/// </summary>
public class UI_LogFilterPopup : GuiControl
{
    private string mFilter;

    public UI_LogFilterPopup(GuiCanvas canvas, string filter)
    {
        // The popup covers the whole screen, so the dim rect in Draw does too.
        OriginalInfo info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(canvas, info);
        mUseGesture = true;
        mFilter = filter;

        new UI_TextBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", "NORMAL", LogManager.eLOG_TYPE.LOG_NORMAL.ToString(), TextureMgr.AlignOPT.CENTER_MID, -220f, 0f);
        new UI_TextBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", "ERROR", LogManager.eLOG_TYPE.LOG_ERROR.ToString(), TextureMgr.AlignOPT.CENTER_MID, 0f, 0f);
        new UI_TextBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", "ALL", LogManager.eLOG_TYPE.LOG_ALL.ToString(), TextureMgr.AlignOPT.CENTER_MID, 220f, 0f);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        // The loop tests every type from LOG_NORMAL up to LOG_MAX, so the argument "LOG_ERROR"
        // selects eLOG_TYPE.LOG_ERROR.
        for (LogManager.eLOG_TYPE type = LogManager.eLOG_TYPE.LOG_NORMAL; type < LogManager.eLOG_TYPE.LOG_MAX; ++type)
        {
            if (type.ToString() == args)
            {
                Singleton<LogManager>.Instance.SetLogType(type);
                Singleton<LogManager>.Instance.Show(true);
            }
        }
        Destroy(false);
    }

    public override void Draw(Material mat)
    {
        // The dim layer is drawn before base.Draw, so the buttons appear over it.
        TextureMgr.Instance.DrawSolidRect(mRect, new Color(0f, 0f, 0f, 0.5f));
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y - 80f * SCALE, mFilter, Color.white, TextureMgr.AlignOPT.CENTER_MID);

        base.Draw(mat);
    }
}
