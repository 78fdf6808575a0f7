/// <summary>
/// Total this score over the game or under.
/// </summary>
public class QuestTypeTotalScore : QuestTypeBase
{
    public QuestTypeTotalScore(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(int nValue)
    {
        return nValue <= m_fValue;
    }
}
