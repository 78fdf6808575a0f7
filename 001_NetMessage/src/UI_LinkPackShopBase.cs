using UnityEngine;

/// <summary>
/// The screen behind the link package popup (UI_LinkPackShopPopup): it dims the canvas and holds the popup. The open screen is kept in
/// Instance, so the package answers rebuild the popup's list only while it shows.
/// </summary>
public class UI_LinkPackShopBase : GuiControl
{
    public static UI_LinkPackShopBase Instance;

    public UI_LinkPackShopBase(GuiControl parent)
    {
        Init(parent, TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height)));
        SetLayer(2);
        Instance = this;
        new UI_LinkPackShopPopup(this);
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
