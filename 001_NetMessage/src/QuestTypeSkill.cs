/// <summary>
/// Use this skill (0: any skill).
/// </summary>
public class QuestTypeSkill : QuestTypeBase
{
    public QuestTypeSkill(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(int nValue)
    {
        return nValue > 0 && (m_fValue == 0 || nValue == (int)m_fValue);
    }
}
