/*
 * Full-screen backdrop for the entry popup. It registers itself in the static Instance, covers the
 * screen with 50% black before drawing its children, and creates the popup only when the manager
 * has a current competition. onDestroy clears Instance.
 */
using UnityEngine;

public class UI_EventMatchEntryPopupBG : GuiControl
{
    public static UI_EventMatchEntryPopupBG Instance = null;

    #region Contractor & OnDestroy
    // 생성자
    public UI_EventMatchEntryPopupBG(bool bShowBtn = true)
    {
        Instance = this;

        OriginalInfo bgInfo = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, bgInfo);

        if (Singleton<EventMatchManager>.Instance.CurrentCompetition != null)
            new UI_EventMatchEntryPopup(this, bShowBtn);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(0f, 0f, Screen.width, Screen.height,
            new Color(0f, 0f, 0f, 0.5f));
        base.Draw(mat);
    }

    public override void onDestroy()
    {
        base.onDestroy();
        Instance = null;
    }
    #endregion
}
