/// <summary>
/// Distances, heights and temperatures as the player reads them: metres and degrees Celsius, or
/// yards, feet and degrees Fahrenheit for the English locale. The game keeps metres and Celsius.
/// </summary>
public class CUnitManager : Singleton<CUnitManager>
{
    private const float METER_TO_YARD = 1.0936133f;
    private const float METER_TO_FEET = 3.2808399f;

    private bool m_bImperial = false;

    public bool IsImperial { get { return m_bImperial; } }

    public void SetOption(NetMessage.eLANGUAGE_CODE eLocale)
    {
        m_bImperial = eLocale == NetMessage.eLANGUAGE_CODE.LOCALE_ENG;
    }

    public float GetDistanceValue(float fMeter)
    {
        return m_bImperial ? fMeter * METER_TO_YARD : fMeter;
    }

    /// <summary>
    /// The unit after a distance; bShort false gives the unit's full name.
    /// </summary>
    public string GetDistanceUnitString(bool bShort = true)
    {
        if (m_bImperial)
            return bShort ? "y" : "yd";
        return "m";
    }

    public string GetDistanceString(float fMeter, string strFormat = null)
    {
        return GetDistanceValue(fMeter).ToString(strFormat ?? "n0") + GetDistanceUnitString();
    }

    public float GetHeightValue(float fMeter)
    {
        return m_bImperial ? fMeter * METER_TO_FEET : fMeter;
    }

    public string GetHeightString(float fMeter, string strFormat = null)
    {
        return GetHeightValue(fMeter).ToString(strFormat ?? "n1") + (m_bImperial ? "ft" : "m");
    }

    /// <summary>
    /// The number only; the texts put the degree sign after it.
    /// </summary>
    public int GetTemperatureValue(float fCelsius)
    {
        if (m_bImperial)
            return UnityEngine.Mathf.RoundToInt(fCelsius * 9f / 5f + 32f);
        return UnityEngine.Mathf.RoundToInt(fCelsius);
    }
}
