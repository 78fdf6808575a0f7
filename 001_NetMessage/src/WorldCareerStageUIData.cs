/// <summary>
/// A stage button of the world-career screen.
/// </summary>
public class WorldCareerStageUIData
{
    public int m_nStageNumber;
    public bool m_bClear;
    public bool m_bLock;
}
