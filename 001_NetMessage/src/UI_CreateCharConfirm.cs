using UnityEngine;

/// <summary>
/// A window of the character purchase (a storage item of the shop). The open window is kept in
/// Instance; a storage item purchase answer refreshes it (Refresh rebuilds its children).
/// </summary>
public class UI_CreateCharConfirm : GuiControl
{
    public static UI_CreateCharConfirm Instance;

    public UI_CreateCharConfirm(GuiControl parent)
    {
        Init(parent, TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height)));
        Instance = this;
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
