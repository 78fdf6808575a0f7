/// <summary>
/// Land on the fairway this many times in the game; the count kept by the game record is judged.
/// </summary>
public class QuestTypeOnfairwayCount : QuestTypeBase
{
    public QuestTypeOnfairwayCount(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    // The progress shown is the game's fairway count.
    public override int CheckQuestProgress(int nValue)
    {
        return Singleton<GameHistoryManager>.Instance.m_sGameRecord.fairwayCnt;
    }

    public override int CheckQuestClear(int nFairwayCount)
    {
        return (nFairwayCount >= m_fValue) ? 1 : 0;
    }
}
