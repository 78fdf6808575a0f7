/// <summary>
/// Hole out at the value or fewer strokes against par on holes in a row: a worse hole starts the
/// run again.
/// </summary>
public class QuestTypeContinueHoleOut : QuestTypeBase
{
    public QuestTypeContinueHoleOut(int value, int round, int count)
        : base(value, round, count)
    {
    }

    public override int CheckQuestProgress(int value)
    {
        return value <= m_nValue ? ProgressCount + 1 : 0;
    }
}
