using UnityEngine;

/// <summary>
/// Dimmed layer over the whole screen that holds the quit prompt (UI_QuitOK) and takes the touches
/// meant for what is under it; it goes away with the prompt.
/// </summary>
public class UI_QuitBase : GuiControl
{
    public UI_QuitBase(GuiControl parent)
    {
        OriginalInfo info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(parent, info);
        mUseGesture = true;

        new UI_QuitOK(this);
    }

    // The prompt gone, the layer goes at the next frame (a Destroy asked while GuiManager removes the
    // prompt would be dropped with its list).
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (mChildren.Count == 0)
            Destroy(false);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(mRect, new Color(0f, 0f, 0f, 0.5f));
        base.Draw(mat);
    }
}
