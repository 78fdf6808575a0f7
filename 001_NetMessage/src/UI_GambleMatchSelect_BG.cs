using UnityEngine;

/// <summary>
/// Dimmed full-screen background of the skins-match entry popup. The popup's start and close
/// buttons destroy this background (and so the popup) through mParentControl.Parent.
/// </summary>
public class UI_GambleMatchSelect_BG : GuiControl
{
    public UI_GambleMatchSelect_BG(GambleMatchRoundData data)
    {
        Init(GuiManager.Instance.Canvas, TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height)));
        new UI_GambleMatchSelect(this, data);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(0f, 0f, Screen.width, Screen.height, new Color(0f, 0f, 0f, 0.5f));
        base.Draw(mat);
    }
}
