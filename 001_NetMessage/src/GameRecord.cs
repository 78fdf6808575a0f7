using System.Xml;
using System.Globalization;

/// <summary>
/// The local player's record of the whole round, added up shot by shot; it is sent with the
/// single game result and saved with the local game history.
/// </summary>
public class GameRecord
{
    public int powerShotCnt;
    public int perfectShotCnt;
    public int niceShotCnt;
    public int goodShotCnt;
    public int perfectShotDoubleCnt;
    public int niceShotDoubleCnt;
    public int goodShotDoubleCnt;
    public int obShotCnt;
    public int unplayableCnt;
    public int fairwayCnt;
    public int onGreenCnt;
    public int approachCnt;
    public int approach1Cnt;
    public int approach3Cnt;
    public int approach5Cnt;
    public int chipinCnt;
    public int longPuttingCnt;
    public int longPutting5Cnt;
    public int longPutting12Cnt;
    public int passholeCnt;
    public float maxDistanceDriving;
    public float maxDistanceChipIn;
    public float maxDistancePutting;
    public float HoleDistancePutting;   // 이번 홀 퍼팅 거리 합

    public void Clear()
    {
        powerShotCnt = perfectShotCnt = niceShotCnt = goodShotCnt = 0;
        perfectShotDoubleCnt = niceShotDoubleCnt = goodShotDoubleCnt = 0;
        obShotCnt = unplayableCnt = fairwayCnt = onGreenCnt = 0;
        approachCnt = approach1Cnt = approach3Cnt = approach5Cnt = 0;
        chipinCnt = longPuttingCnt = longPutting5Cnt = longPutting12Cnt = passholeCnt = 0;
        maxDistanceDriving = maxDistanceChipIn = maxDistancePutting = HoleDistancePutting = 0f;
    }

    public GameRecord Clone()
    {
        return (GameRecord)MemberwiseClone();
    }

    // Every field is kept as an attribute of its own name.
    public void Save(XmlElement kElement)
    {
        foreach (System.Reflection.FieldInfo f in typeof(GameRecord).GetFields())
            kElement.SetAttribute(f.Name, System.Convert.ToString(f.GetValue(this), CultureInfo.InvariantCulture));
    }

    public void Load(XmlElement kElement)
    {
        Clear();
        if (kElement == null)
            return;
        foreach (System.Reflection.FieldInfo f in typeof(GameRecord).GetFields())
        {
            string s = kElement.GetAttribute(f.Name);
            if (string.IsNullOrEmpty(s))
                continue;
            try
            {
                f.SetValue(this, System.Convert.ChangeType(s, f.FieldType, CultureInfo.InvariantCulture));
            }
            catch (System.FormatException)
            {
            }
        }
    }
}
