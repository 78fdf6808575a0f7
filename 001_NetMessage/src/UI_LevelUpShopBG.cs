using UnityEngine;

/// <summary>
/// The level-up shop's screen after a level-up (UI_LevelUp): it dims the canvas and holds the
/// shop's offer (UI_LevelUpShop); it goes when the offer closes.
/// </summary>
public class UI_LevelUpShopBG : GuiControl
{
    public UI_LevelUpShopBG(LevelUpShopData data)
    {
        Init(GuiManager.Instance.Canvas, TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height)));
        SetLayer(2);
        Singleton<LevelUpShopManager>.Instance.ResetLevelUpShop();
        new UI_LevelUpShop(this, data);
    }

    // The offer closed: its Destroy runs while GuiManager's deletions run, which drop one queued then.
    public override void Update(int timeElapsed)
    {
        if (GetAllChildren().Count == 0)
            Destroy(false);
        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(0f, 0f, Screen.width, Screen.height, new Color(0f, 0f, 0f, 0.5f));
        base.Draw(mat);
    }
}
