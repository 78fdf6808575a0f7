/*
 * Holds six numbers for one hole and round-trips them through the attributes of one XmlElement.
 * Load starts from Clear, so a null element or a missing attribute reads back as false or zero.
 */
using System.Xml;
using System.Globalization;

/// <summary>
/// The local player's record of one hole (fairway and green hit, putts, bunker shots,
/// penalties), saved with the local game history.
/// </summary>
public class HoleRecord
{
    public bool m_bFairwayOn;
    public bool m_bGreenOn;
    public float m_fOnGreenRemainDist;   // 그린 온 했을 때 홀까지 거리
    public int m_nPuttingCount;
    public int m_nBunkerShotCount;
    public int m_nPenaltyStrokeCount;

    public void Clear()
    {
        m_bFairwayOn = false;
        m_bGreenOn = false;
        m_fOnGreenRemainDist = 0f;
        m_nPuttingCount = 0;
        m_nBunkerShotCount = 0;
        m_nPenaltyStrokeCount = 0;
    }

    public HoleRecord Clone()
    {
        // Every field is a value type, so the shallow MemberwiseClone gives a fully separate copy.
        return (HoleRecord)MemberwiseClone();
    }

    public void Save(XmlElement kElement)
    {
        kElement.SetAttribute("fairwayOn", m_bFairwayOn ? "1" : "0");
        kElement.SetAttribute("greenOn", m_bGreenOn ? "1" : "0");
        // Invariant culture keeps a point as the decimal mark, so a record saved under a comma
        // locale loads the same anywhere.
        kElement.SetAttribute("onGreenRemainDist", m_fOnGreenRemainDist.ToString(CultureInfo.InvariantCulture));
        kElement.SetAttribute("puttingCount", m_nPuttingCount.ToString());
        kElement.SetAttribute("bunkerShotCount", m_nBunkerShotCount.ToString());
        kElement.SetAttribute("penaltyStrokeCount", m_nPenaltyStrokeCount.ToString());
    }

    public void Load(XmlElement kElement)
    {
        Clear();
        if (kElement == null)
            return;
        // Anything other than "1" reads as false.
        m_bFairwayOn = kElement.GetAttribute("fairwayOn") == "1";
        m_bGreenOn = kElement.GetAttribute("greenOn") == "1";
        float.TryParse(kElement.GetAttribute("onGreenRemainDist"), NumberStyles.Float, CultureInfo.InvariantCulture, out m_fOnGreenRemainDist);
        // A failed TryParse sets its out value to 0, so a bad or missing number reads as zero.
        int.TryParse(kElement.GetAttribute("puttingCount"), out m_nPuttingCount);
        int.TryParse(kElement.GetAttribute("bunkerShotCount"), out m_nBunkerShotCount);
        int.TryParse(kElement.GetAttribute("penaltyStrokeCount"), out m_nPenaltyStrokeCount);
    }
}
