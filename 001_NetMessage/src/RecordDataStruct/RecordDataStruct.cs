/*
 * Numbers golf record kinds and grades. Each enum counts up implicitly from 0 and ends with a _MAX
 * member equal to its number of real members, so _MAX can size an array indexed by the enum.
 */
namespace RecordDataStruct
{
    public enum eCourseRecord
    {
        BestScore = 0,
        ScoringAverage,
        FairwayHitInRegulation,
        GIR,
        NearPinAverage,
        PuttingAverage,
        BestLongPuttingTime,
        BestNearPinDistance,
        eCourseRecord_MAX,
    }

    public enum ePersonalRecord
    {
        PerfectShot = 0,
        HoleInOneCount,
        AlbatrossCount,
        EagleCount,
        BirdieCount,
        MaxDistanceDriving,
        MaxDistanceChipIn,
        MaxDistancePutting,
        ePersonalRecord_MAX,
    }

    /// <summary>
    /// S is 0 and C is 3, so ordering by value puts S before A, B and C; eRecordScore_MAX is 4.
    /// </summary>
    public enum eRecordScore
    {
        eRecordScore_S = 0,
        eRecordScore_A,
        eRecordScore_B,
        eRecordScore_C,
        eRecordScore_MAX,
    }

    public enum eTotalRecord
    {
        Total = 0,
        Average,
        Driving,
        Approach,
        Put,
        Trouble,
        eTotalRecord_MAX,
    }

    /// <summary>
    /// NONE is 0, so a field of this type left at its default reads as NONE; _MAX is 3.
    /// </summary>
    public enum eTotalRecordDescType
    {
        eTotalRecordDescType_NONE = 0,
        eTotalRecordDescType_BEST,
        eTotalRecordDescType_WORST,
        eTotalRecordDescType_MAX,
    }
}
