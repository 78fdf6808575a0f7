using UnityEngine;

/// <summary>
/// The screen behind the limited package popup (UI_LimitedShopPopup): it dims the canvas and holds the popup. The open screen is kept in
/// Instance, so the package answers rebuild the popup's list only while it shows.
/// </summary>
public class UI_LimitedShopBase : GuiControl
{
    public static UI_LimitedShopBase Instance;

    public UI_LimitedShopBase(GuiControl parent)
    {
        Init(parent, TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height)));
        SetLayer(2);
        Instance = this;
        new UI_LimitedShopPopup(this);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(new Rect(0, 0, Screen.width, Screen.height), new Color(0f, 0f, 0f, 0.5f));
        base.Draw(mat);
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
