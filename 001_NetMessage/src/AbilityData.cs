/*
 * Holds one level band's ability curves read from an XML element. Parse reads the START_LEVEL and
 * END_LEVEL bounds, then appends three AbilityScriptData rows in a fixed order: distance, accuracy
 * and recovery. Because of that order the list index matches the ABILITYDATA_TYPE values, and
 * GetAbilityData looks a row up by that index. CStatData builds one instance per AbilityData
 * element and picks the band whose inclusive level range holds a given level.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

public class AbilityData
{
    /// <summary>
    /// The member order is the order in which Parse appends rows, so ABILITYDATA_DRIVING_MAX equals
    /// the row count, three.
    /// </summary>
    public enum ABILITYDATA_TYPE
    {
        ABILITYDATA_DRIVING_DISTANCE,
        ABILITYDATA_DRIVING_ACCURACY,
        ABILITYDATA_DRIVING_RECOVERY,
        ABILITYDATA_DRIVING_MAX
    };

    public int m_nStartLevel;
    public int m_nEndLevel;
    /// <summary>
    /// Filled only by Parse, and each call appends three rows without clearing the list first.
    /// </summary>
    List<AbilityScriptData> m_listAbility = new List<AbilityScriptData>();

    #region Public Methods

    /// <summary>
    /// Returns null for a negative type or one at or past the row count. Examples are type 3
    /// (ABILITYDATA_DRIVING_MAX), or any type before Parse has run.
    /// </summary>
    public AbilityScriptData GetAbilityData(int type)
    {
        if ((type >= (int)ABILITYDATA_TYPE.ABILITYDATA_DRIVING_DISTANCE) &&
            (type < m_listAbility.Count))
            return m_listAbility[type];
        return null;
    }

    #endregion

    #region Private Methods
    public bool Parse(XmlElement kElement)
    {
        // Convert.ToInt32 throws FormatException on a non-numeric value. A missing attribute comes
        // back from GetAttribute as an empty string, which also throws.
        m_nStartLevel = System.Convert.ToInt32(kElement.GetAttribute("START_LEVEL"));
        m_nEndLevel = System.Convert.ToInt32(kElement.GetAttribute("END_LEVEL"));

        AbilityScriptData cDistanceData = new AbilityScriptData();
        // The invariant culture makes a value such as "1.5" parse the same whatever the device
        // locale.
        cDistanceData.Start = System.Convert.ToSingle(kElement.GetAttribute("ABILITY_DRIVINGDISTANCE_START"), CultureInfo.InvariantCulture);
        cDistanceData.Average = System.Convert.ToSingle(kElement.GetAttribute("ABILITY_DRIVINGDISTANCE_AVERAGE"), CultureInfo.InvariantCulture);
        cDistanceData.Max = System.Convert.ToSingle(kElement.GetAttribute("ABILITY_DRIVINGDISTANCE_MAX"), CultureInfo.InvariantCulture);
        cDistanceData.End = System.Convert.ToSingle(kElement.GetAttribute("ABILITY_DRIVINGDISTANCE_END"), CultureInfo.InvariantCulture);
        m_listAbility.Add(cDistanceData);

        AbilityScriptData cAccuracyData = new AbilityScriptData();
        cAccuracyData.Start = System.Convert.ToSingle(kElement.GetAttribute("ABILITY_ACCURACY_START"), CultureInfo.InvariantCulture);
        cAccuracyData.Average = System.Convert.ToSingle(kElement.GetAttribute("ABILITY_ACCURACY_AVERAGE"), CultureInfo.InvariantCulture);
        cAccuracyData.Max = System.Convert.ToSingle(kElement.GetAttribute("ABILITY_ACCURACY_MAX"), CultureInfo.InvariantCulture);
        cAccuracyData.End = System.Convert.ToSingle(kElement.GetAttribute("ABILITY_ACCURACY_END"), CultureInfo.InvariantCulture);
        m_listAbility.Add(cAccuracyData);

        AbilityScriptData cRecoveryData = new AbilityScriptData();
        cRecoveryData.Start = System.Convert.ToSingle(kElement.GetAttribute("ABILITY_RECOVERY_START"), CultureInfo.InvariantCulture);
        cRecoveryData.Average = System.Convert.ToSingle(kElement.GetAttribute("ABILITY_RECOVERY_AVERAGE"), CultureInfo.InvariantCulture);
        cRecoveryData.Max = System.Convert.ToSingle(kElement.GetAttribute("ABILITY_RECOVERY_MAX"), CultureInfo.InvariantCulture);
        cRecoveryData.End = System.Convert.ToSingle(kElement.GetAttribute("ABILITY_RECOVERY_END"), CultureInfo.InvariantCulture);
        m_listAbility.Add(cRecoveryData);

        // Always true, so bad input shows up as an exception rather than a false return.
        return true;
    }
    #endregion
}
