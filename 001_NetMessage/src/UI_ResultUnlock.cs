using UnityEngine;

/// <summary>
/// The list of what the last round unlocked, shown over the shop after a result: the open list is
/// kept in Instance and goes when a shop row is tapped (onShopBtnClick), so the row's item board
/// shows.
/// </summary>
public class UI_ResultUnlock : GuiControl
{
    public static UI_ResultUnlock Instance;

    public UI_ResultUnlock(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
    {
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey));
        Instance = this;
    }

    public static void onShopBtnClick()
    {
        if (Instance != null)
        {
            Instance.Destroy(false);
            Instance = null;
        }
    }

    public override void onDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
        base.onDestroy();
    }
}
