/// <summary>
/// Next button of a skins leaderboard; it closes the board.
/// </summary>
public class UI_LeaderBoardNextButton : Gui2ImgBtn
{
    public UI_LeaderBoardNextButton(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        if (mParentControl != null)
            mParentControl.Destroy(false);
    }
}
