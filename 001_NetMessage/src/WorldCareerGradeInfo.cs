/// <summary>
/// The stage groups a world-career stage index can be played with.
/// </summary>
public class WorldCareerGradeInfo
{
    public int m_nStageIndex;
    public int[] m_ArrayStageGroup = new int[0];
}
