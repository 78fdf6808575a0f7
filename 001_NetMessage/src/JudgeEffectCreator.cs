/*
 * Builds one-shot text banners on the GUI canvas. Impact and landing banners are created and left
 * to run on their own. The hole banner is kept in a static field, so a new hole result or
 * EndHoleResultText destroys the old one first.
 */
using UnityEngine;
using gs;

/// <summary>
/// Shows the in-round judgement banners: the impact zone of a swing, where the ball came to rest,
/// and the score of a hole (strokes against par, or 100 lose, 101 win, 102 draw in match play),
/// shifted sideways by the given offset.
/// </summary>
public static class JudgeEffectCreator
{
    /// <summary>
    /// Display duration handed to GuiOneShotTextAni; the hole banner stays twice as long.
    /// </summary>
    const int SHOW_TICKS = 2000;

    /// <summary>
    /// Only the hole banner is tracked, so it is the only one that can be removed early.
    /// </summary>
    static GuiOneShotTextAni s_kHoleResultText = null;

    public static void PlayShotImpactText(IMPACTZONE eImpactZone)
    {
        string text;
        switch (eImpactZone)
        {
            case IMPACTZONE.IZ_PERFECT: text = "PERFECT"; break;
            case IMPACTZONE.IZ_NICE: text = "NICE SHOT"; break;
            case IMPACTZONE.IZ_GOOD: text = "GOOD"; break;
            case IMPACTZONE.IZ_NORMAL: text = "NORMAL"; break;
            // Any zone not listed, including unknown values, shows MISS.
            default: text = "MISS"; break;
        }
        new GuiOneShotTextAni(GuiManager.Instance.Canvas, string.Empty, text, new Color32(255, 255, 255, 0), SHOW_TICKS, null);
    }

    public static void PlayShotResultText(TERRAINTYPE eNextTerrainType, bool bNiceApproach, bool bNiceOn, bool bOnGreen, float fRemainHoleDistXZ)
    {
        string text;
        // The checks run in priority order: nice approach, then nice on, then on green, then
        // terrain. For example, bNiceOn and bOnGreen both true shows NICE ON.
        if (bNiceApproach)
            text = "NICE APPROACH";
        else if (bNiceOn)
            text = "NICE ON";
        else if (bOnGreen)
            text = "ON GREEN";
        else
            text = GetTerrainText(eNextTerrainType);
        // A terrain group that isn't listed and isn't OB gives null, and then no banner is shown.
        if (text == null)
            return;
        // The remaining distance appears with one decimal above the text, so 12.345 shows as
        // "12.3m".
        new GuiOneShotTextAni(GuiManager.Instance.Canvas, string.Format("{0:0.0}m", fRemainHoleDistXZ), text, new Color32(255, 255, 255, 0), SHOW_TICKS, null);
    }

    public static void PlayHoleResultText(int nResult, float fOffsetX)
    {
        // Clears a banner still on screen so two hole results never overlap.
        EndHoleResultText();
        s_kHoleResultText = new GuiOneShotTextAni(GuiManager.Instance.Canvas, string.Empty, GetHoleResultText(nResult), new Color32(255, 230, 80, 0), SHOW_TICKS * 2, null);
        s_kHoleResultText.MovePosition(new Vector2(fOffsetX, 0f));
    }

    public static void EndHoleResultText()
    {
        if (s_kHoleResultText != null)
        {
            s_kHoleResultText.Destroy(false);
            s_kHoleResultText = null;
        }
    }

    static string GetHoleResultText(int nResult)
    {
        switch (nResult)
        {
            case -4: return "HOLE IN ONE";
            case -3: return "ALBATROSS";
            case -2: return "EAGLE";
            case -1: return "BIRDIE";
            case 0: return "PAR";
            case 1: return "BOGEY";
            case 2: return "DOUBLE BOGEY";
            case 3: return "TRIPLE BOGEY";
            case 100: return "LOSE";
            case 101: return "WIN";
            case 102: return "DRAW";
        }
        // Other scores show as numbers: -5 stays "-5" and 4 becomes "+4".
        return (nResult < 0) ? nResult.ToString() : "+" + nResult;
    }

    static string GetTerrainText(TERRAINTYPE eType)
    {
        switch (CTerrain.Instance().GetTerrainGroupByTerrainType(eType))
        {
            case TERRAINGROUP.TG_FAIRWAY: return "FAIRWAY";
            case TERRAINGROUP.TG_CARA: return "FRINGE";
            case TERRAINGROUP.TG_GREEN: return "ON GREEN";
            case TERRAINGROUP.TG_SEMIROUGH: return "ROUGH";
            case TERRAINGROUP.TG_HEAVYROUGH: return "DEEP ROUGH";
            case TERRAINGROUP.TG_BUNKER: return "BUNKER";
            case TERRAINGROUP.TG_WATER: return "WATER HAZARD";
        }
        return CTerrain.Instance().IsOBTerrainType(eType) ? "OB" : null;
    }
}
