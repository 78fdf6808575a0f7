/// <summary>
/// Hole out at this score or under on consecutive holes: a hole over it starts the run again.
/// </summary>
public class QuestTypeContinueHoleOut : QuestTypeBase
{
    public QuestTypeContinueHoleOut(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    public override int CheckQuestProgress(int nValue)
    {
        return (nValue <= m_fValue) ? m_nProgressCount + 1 : 0;
    }
}
