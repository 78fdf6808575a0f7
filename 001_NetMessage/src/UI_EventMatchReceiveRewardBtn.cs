/// <summary>
/// Button of the event ranking to take the event's reward (its disabled look when taken).
/// </summary>
public class UI_EventMatchReceiveRewardBtn : Gui2ImgBtn
{
    public UI_EventMatchReceiveRewardBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx)
        : base(parent, imgName, downImage, alignOpt, marginx, 0)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        EventMatchCompetitionInfo kCompetition = Singleton<EventMatchManager>.Instance.CurrentCompetition;
        if (kCompetition != null && kCompetition.m_bIsReceiveReward == 0)
            Singleton<CNetwork>.Instance.GAME_REQ_EVENTMATCH_RANK(kCompetition.m_iTournamentIndex);
    }
}
