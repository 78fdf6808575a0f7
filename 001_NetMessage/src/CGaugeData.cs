/*
 * Loads per-lie gauge timing and impact-zone distance limits from the GaugeInfo XML table into
 * fixed arrays, on first use of the lazily created Instance. Each GaugeInfo row names a gauge
 * state, which GAUGEFACTORTYPEPARSER turns into the column index used by every array. The row's
 * Cool, Ok and Miss bounds fill the zone limit arrays, and its Cool<number> attributes fill one
 * factor per club. The NICE and GOOD bounds come from a midpoint rather than from their own
 * attributes. Parse runs once, from the Instance getter, and nothing is reloaded after that.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.Globalization;

public class CGaugeData
{
    /// <summary>
    /// Indexed by gauge factor type and holding that row's CoolTime value.
    /// </summary>
    public float[] fNiceZoneTime = new float[0x10];
    /// <summary>
    /// The first index is the impact zone enum value (5 slots) and the second is the gauge factor
    /// type (16 slots); it is filled alongside fImpactZoneMinDistPercent in Parse.
    /// </summary>
    public float[,] fImpactZoneMaxDistPercent = new float[5, 0x10];
    public float[,] fImpactZoneMinDistPercent = new float[5, 0x10];
    /// <summary>
    /// Indexed as [gauge factor type, club enum value] and holding the row's Cool&lt;number&gt;
    /// factor for that club.
    /// </summary>
    public float[,] fNiceZoneTimeClubFactor = new float[0x10, 0x10];
    /// <summary>
    /// Turns the GaugeState attribute text into the array column; a value that is not listed throws
    /// KeyNotFoundException, which ends Parse.
    /// </summary>
    private static Dictionary<string, gs.GAUGEFACTORTYPE> GAUGEFACTORTYPEPARSER = new Dictionary<string, gs.GAUGEFACTORTYPE>
    {
        { "TSHOT", gs.GAUGEFACTORTYPE.GF_TGREEN },
        { "FAIRWAY", gs.GAUGEFACTORTYPE.GF_FAIRWAY },
        { "GREEN", gs.GAUGEFACTORTYPE.GF_GREEN },
        { "HOLE", gs.GAUGEFACTORTYPE.GF_HOLE },
        { "CARA", gs.GAUGEFACTORTYPE.GF_CARA },
        { "SEMIROUGH", gs.GAUGEFACTORTYPE.GF_SEMIROUGH },
        { "HEAVYROUGH", gs.GAUGEFACTORTYPE.GF_HEAVYROUGH },
        { "BUNKER", gs.GAUGEFACTORTYPE.GF_BUNKER },
        { "STONEROAD_AND_OTHER", gs.GAUGEFACTORTYPE.GF_ROAD },
        { "SEMIROUGHFLOAT", gs.GAUGEFACTORTYPE.GF_SEMIROUGHFLOAT },
        { "BUNKEREGG", gs.GAUGEFACTORTYPE.GF_BUNKEREGG },
        { "BUNKERSHOT", gs.GAUGEFACTORTYPE.GF_BUNKERSHOT },
        { "SEMIROUGHSHOT", gs.GAUGEFACTORTYPE.GF_SEMIROUGHSHOT },
        { "HEAVYROUGHSHOT", gs.GAUGEFACTORTYPE.GF_HEAVYROUGHSHOT },
        { "CARTROADSHOT", gs.GAUGEFACTORTYPE.GF_CARTROADSHOT },
        { "SEMIROUGHFLOATSHOT", gs.GAUGEFACTORTYPE.GF_SEMIROUGHFLOATSHOT }
    };
    /// <summary>
    /// Gives the number appended to "Cool" to form each club's attribute name, so CT_3I reads the
    /// attribute Cool6.
    /// </summary>
    private static Dictionary<gs.CLUBTYPE, string> CLUBTYPEPARSER = new Dictionary<gs.CLUBTYPE, string>
    {
        { gs.CLUBTYPE.CT_1W, "1" },
        { gs.CLUBTYPE.CT_3W, "3" },
        { gs.CLUBTYPE.CT_5W, "5" },
        { gs.CLUBTYPE.CT_3I, "6" },
        { gs.CLUBTYPE.CT_4I, "7" },
        { gs.CLUBTYPE.CT_5I, "8" },
        { gs.CLUBTYPE.CT_6I, "9" },
        { gs.CLUBTYPE.CT_7I, "10" },
        { gs.CLUBTYPE.CT_8I, "11" },
        { gs.CLUBTYPE.CT_9I, "12" },
        { gs.CLUBTYPE.CT_PW, "13" },
        { gs.CLUBTYPE.CT_AW, "14" },
        { gs.CLUBTYPE.CT_SW, "15" },
        { gs.CLUBTYPE.CT_LP, "16" },
        { gs.CLUBTYPE.CT_MP, "17" },
        { gs.CLUBTYPE.CT_SP, "18" }
    };
    private static CGaugeData s_Instance = null;
    public static CGaugeData Instance
    {
        get
        {
            // The first access creates the instance and parses it. Parse's result is ignored, so
            // after a failed load the arrays keep the rows read before the error and zeros
            // everywhere else.
            if (s_Instance == null) 
            {
                s_Instance = new CGaugeData();
                s_Instance.Parse("GAMEDATA/GaugeInfo");
            }
            return s_Instance;
        }
    }
    private bool Parse(String strFile)
    {
        XMLDoc doc = new XMLDoc(strFile, false);

        XmlNodeList nodeList = doc.SelectNodes("/db/GaugeInfoSet/GaugeInfo");
        try
        {
            foreach (XmlNode node in nodeList)
            {
                // Every attribute below is read with Attributes[...].Value, so a missing one
                // throws and ends the loop at this row.
                int nGFType = (int)GAUGEFACTORTYPEPARSER[node.Attributes["GaugeState"].Value];
                fNiceZoneTime[nGFType] = float.Parse(node.Attributes["CoolTime"].Value, CultureInfo.InvariantCulture);
                fImpactZoneMaxDistPercent[(int)gs.IMPACTZONE.IZ_NICE, nGFType] = float.Parse(node.Attributes["CoolMax"].Value, CultureInfo.InvariantCulture);
                // PERFECT gets CoolMax as both its upper and lower bound, and NICE shares that
                // upper bound.
                fImpactZoneMaxDistPercent[(int)gs.IMPACTZONE.IZ_PERFECT, nGFType] = fImpactZoneMaxDistPercent[(int)gs.IMPACTZONE.IZ_NICE, nGFType];
                fImpactZoneMinDistPercent[(int)gs.IMPACTZONE.IZ_PERFECT, nGFType] = fImpactZoneMaxDistPercent[(int)gs.IMPACTZONE.IZ_NICE, nGFType];
                fImpactZoneMinDistPercent[(int)gs.IMPACTZONE.IZ_GOOD, nGFType] = float.Parse(node.Attributes["CoolMin"].Value, CultureInfo.InvariantCulture);
                // NICE and GOOD split CoolMin..CoolMax at the midpoint: CoolMax 90 and CoolMin 70
                // give NICE 80..90 and GOOD 70..80.
                fImpactZoneMinDistPercent[(int)gs.IMPACTZONE.IZ_NICE, nGFType] = (fImpactZoneMaxDistPercent[(int)gs.IMPACTZONE.IZ_NICE, nGFType] + fImpactZoneMinDistPercent[(int)gs.IMPACTZONE.IZ_GOOD, nGFType]) * 0.5f;
                fImpactZoneMaxDistPercent[(int)gs.IMPACTZONE.IZ_GOOD, nGFType] = (fImpactZoneMaxDistPercent[(int)gs.IMPACTZONE.IZ_NICE, nGFType] + fImpactZoneMinDistPercent[(int)gs.IMPACTZONE.IZ_GOOD, nGFType]) * 0.5f;
                fImpactZoneMaxDistPercent[(int)gs.IMPACTZONE.IZ_NORMAL, nGFType] = float.Parse(node.Attributes["OkMax"].Value, CultureInfo.InvariantCulture);
                fImpactZoneMinDistPercent[(int)gs.IMPACTZONE.IZ_NORMAL, nGFType] = float.Parse(node.Attributes["OkMin"].Value, CultureInfo.InvariantCulture);
                fImpactZoneMaxDistPercent[(int)gs.IMPACTZONE.IZ_MISS, nGFType] = float.Parse(node.Attributes["MissMax"].Value, CultureInfo.InvariantCulture);
                fImpactZoneMinDistPercent[(int)gs.IMPACTZONE.IZ_MISS, nGFType] = float.Parse(node.Attributes["MissMin"].Value, CultureInfo.InvariantCulture);
                // Casts each i from 0 to 15 to a club enum value; a value with no CLUBTYPEPARSER
                // entry throws and stops the parse.
                for (int i = 0; i < 16; ++i)
                {
                    fNiceZoneTimeClubFactor[nGFType, i] = float.Parse(node.Attributes["Cool" + CLUBTYPEPARSER[(gs.CLUBTYPE)i]].Value, CultureInfo.InvariantCulture);
                }
            }
        }
        catch (Exception ex)
        {
            // Rows parsed before the failing one keep their values, and the failing row may be
            // partly written.
            LogManager.Instance.LogUnity("GaugeInfo Exception : " + ex);
            return false;
        }

        return true;
    }
}
