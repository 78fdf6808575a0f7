/// <summary>
/// A Guild_Tier_Info row: the ladder point range of one tier.
/// </summary>
public class GuildWarTierRange
{
    public int m_nMin;
    public int m_nMax;
}
