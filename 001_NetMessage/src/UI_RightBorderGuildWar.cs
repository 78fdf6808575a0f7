/// <summary>
/// Board of the guild war screen; it slides in like UI_RightBorder1.
/// </summary>
public class UI_RightBorderGuildWar : UI_RightBorder1
{
    public UI_RightBorderGuildWar(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        mInfo1 = TaiManager.Instance.GetInfo("ios_guild_war_bg");
    }
}
