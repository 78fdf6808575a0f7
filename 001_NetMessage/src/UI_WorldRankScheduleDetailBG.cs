/*
 * Full-screen backdrop on the GUI canvas that dims the screen with 50% black. It adds the detail
 * popup, passing bShowBtn through, only when a current competition exists.
 */
using UnityEngine;

public class UI_WorldRankScheduleDetailBG : GuiControl
{
    public UI_WorldRankScheduleDetailBG(bool bShowBtn = true)
    {
        OriginalInfo pInfo = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, pInfo);

        if (Singleton<WorldRankManager>.Instance.CurrentConpetition != null)
            new UI_WorldRankScheduleDetail(this, bShowBtn);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.5f));
        base.Draw(mat);
    }
}
