using UnityEngine;

/// <summary>
/// The chance screen's board (UI_Chance): the chance board's box list, arrows, tips and coin
/// count. The open board is kept in Instance, so a purchase answer can ask for the free VIP box
/// time while it shows.
/// </summary>
public class UI_Chance2Border : UI_ChanceBorder
{
    public static UI_Chance2Border Instance;

    public UI_Chance2Border(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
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
