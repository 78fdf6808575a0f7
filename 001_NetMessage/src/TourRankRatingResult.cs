/// <summary>
/// A band of the tour season ranking as a share of the field (0..1), e.g. 0.02..0.05.
/// </summary>
public class TourRankRatingResult
{
    public float m_fMinRate;
    public float m_fMaxRate;
}
