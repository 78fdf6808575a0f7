/// <summary>
/// Scrollable container that adds two children for the current competition in its constructor:
/// first the bonus-reward chart, then the rank-reward chart. It passes 100f to the base scroller,
/// and Draw simply defers to the base.
/// </summary>
public class UI_SelectWorldRankBoardDescScrollY : GuiScrollY_EX2
{
    public UI_SelectWorldRankBoardDescScrollY(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        float sizex, float sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, 100f)
    {
        // 1등상금
        var desc = new SelectWorldRankBoardBonusRewardDesc(this, Singleton<WorldRankManager>.Instance.CurrentConpetition);

        // 순위보상 
        var desc2 = new SelectWorldRankBoardRewardDesc(this, Singleton<WorldRankManager>.Instance.CurrentConpetition);
    }

    public override void Draw(UnityEngine.Material mat)
    {
        base.Draw(mat);
    }
}
