using UnityEngine;

public class UI_Status : GuiControl
{
    /// <summary>
    /// Covers the whole screen, then hosts the my-info top menu with the MYINFO tab and the status
    /// left border.
    /// </summary>
    public UI_Status(GuiControl parent)
    {
        OriginalInfo rtInfo = TextureMgr.AdjRect(
            new Rect(
                    0,
                    0,
                    Screen.width,
                    Screen.height));

        Init(parent, rtInfo);

        new UI_MyInfoMenuTop(this, MyInfoActionMgr.MYINFO_MENU.eMYINFO_MENU_MYINFO);
        new UI_StatusLeftBorder(this, TextureMgr.AlignOPT.CENTER_TOP, -312.0f, 82, 28);
    }
}
