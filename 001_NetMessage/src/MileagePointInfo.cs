using System;
using System.Xml;
/// <summary>
/// One point rule read from a Point_Info element: activity type, count and points granted.
/// </summary>
public class MileagePointInfo
{
    public enum MileagePointType
    {
        eDaily = 0,
        eHeart,
        eInvitation,
        eStarShop,              // 별조각 상점
        eStarBox,               // 별조각 사용하여 운명의 수레를 돌린 경우
        eStarEnchant,           // 별조각 사용하여 강화한 경우
        /// <summary>
        /// Returned for any unrecognised Type string; such entries are rejected by Parse.
        /// </summary>
        eError,
        eCount,
    }
    
    public MileagePointType   type;
    public int                count;
    public int                mileagePoint;

    public MileagePointInfo()
    {
    }
    /// <summary>
    ///
    /// **하트, 초대(깨워라 마이펫캔디) 등은 캔디식이 전부 다르나 하나의 타입으로 간주하고 다 뭉개서 주는 포인트의 value값으로 저장
    /// **하트및 초대, 접속형의 경우 타입별 누락없이 값이 있어야함.
    /// 
    /// 포인트 ex)
    /// 하트식 선물 10개(현재 30min접속마다) 마일리지 트리거될시 마일리지 3점 지급
    /// 초대(캔디주기) 1명   -> 마일리지 3점,  5명 -> 마일리지 20점,  30명 -> 마일리지 100점  지급
    /// 
    /// 접속식일 경우 구간에 포함되는 값을 타입의 value로 저장.
    /// 가령 접속식 1분을 기준으로 30분까지 구간배치시 1분 3점 15분 10점 30분 15점 으로 지정된 경우
    /// 4분의 경우 3점, 14분의 경우 3점, 15분의 경우 10점 ... 으로 지급되야함.
    /// 
    /// </summary>
    public bool Parse(XmlElement kElement)
    {
        // Count and Mileage_Point are converted before the type check, so a bad number throws even
        // for an unknown type.
        this.type               = strToMileageType(kElement.GetAttribute("Type"));
        this.count              = Convert.ToInt32(kElement.GetAttribute("Count"));
        this.mileagePoint       = Convert.ToInt32(kElement.GetAttribute("Mileage_Point"));

        // An unknown type makes Parse return false so the manager skips the entry.
        if (this.type == MileagePointType.eError)
            return false;

        return true;
    }

    MileagePointType strToMileageType(string strType)
    {
        // Matching is exact and case-sensitive by CompareTo; "daily" maps to eError.
        if (strType.CompareTo("Daily") == 0)
			return MileagePointType.eDaily;
		if (strType.CompareTo("Heart") == 0)
            return MileagePointType.eHeart;
		if (strType.CompareTo("Invitation") == 0)
			return MileagePointType.eInvitation;
        if (strType.CompareTo("Star_Shop") == 0)
            return MileagePointType.eStarShop;
        if (strType.CompareTo("Star_Box") == 0)
            return MileagePointType.eStarBox;
        if (strType.CompareTo("Star_Enchant") == 0)
            return MileagePointType.eStarEnchant;

        return MileagePointType.eError;
    }
}
