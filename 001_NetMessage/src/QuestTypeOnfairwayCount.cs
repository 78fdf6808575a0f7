/// <summary>
/// Hit the fairway the value times in the round: cleared by the round's fairway count.
/// </summary>
public class QuestTypeOnfairwayCount : QuestTypeBase
{
    public QuestTypeOnfairwayCount(int value, int round, int count)
        : base(value, round, count)
    {
    }

    // the value itself is reported; the count comes from the round's record
    public override int CheckQuestProgress(int value)
    {
        return Singleton<GameHistoryManager>.Instance.m_sGameRecord.fairwayCnt;
    }

    public override int CheckQuestClear(int fairwayCount)
    {
        return fairwayCount >= m_nValue ? 1 : 0;
    }
}
