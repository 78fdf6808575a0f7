using UnityEngine;

/// <summary>
/// Dimmed full-screen background of a tour round's entry popup (UI_TourInfo). The popup's close
/// button destroys this background.
/// </summary>
public class UI_TourInfoBG : GuiControl
{
    public UI_TourInfoBG(TourRound round)
    {
        Init(GuiManager.Instance.Canvas, TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height)));
        new UI_TourInfo(this, round);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(0f, 0f, Screen.width, Screen.height, new Color(0f, 0f, 0f, 0.5f));
        base.Draw(mat);
    }
}
