public class WCKeySet
{
    // 월드커리어 ID
    public int m_iWCID = 0;

    // 월드커리어 LV
    public int m_iWCLV = 0;

    /// <summary>
    /// This pairs a world career ID with a level.
    /// </summary>
    public WCKeySet(int WCID, int LV)
    {
        m_iWCID = WCID;
        m_iWCLV = LV;
    }
}

// 난이도 정보
public class WorldCareerDiffSet
{
    // 난이도 인덱스
    public int m_Idx = 0;
    // 난이도 이름 : 쉬움/보통/어려움
    public string m_strName = string.Empty;
    // 별 갯수
    public int m_iStar = 0;

    // 디폴트 생성자
    public WorldCareerDiffSet()
    {
        // Defaults are index 0, an empty name and 0 stars.
        m_Idx = 0;
        m_strName = string.Empty;

        m_iStar = 0;
    }

    // 지정 생성자
    public WorldCareerDiffSet(int IDX, string Name, int Star)
    {
        m_Idx = IDX;
        m_strName = Name;

        m_iStar = Star;
    }
}
