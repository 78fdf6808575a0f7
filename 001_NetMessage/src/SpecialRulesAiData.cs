/// <summary>
/// How an AI player plays a long putting or near pin hole: the time it takes to hole out.
/// </summary>
public class SpecialRulesAiData
{
    public int m_nLongPuttingHoleInMinTime = 0;
    public int m_nLongPuttingHoleInMaxTime = 0;
}
