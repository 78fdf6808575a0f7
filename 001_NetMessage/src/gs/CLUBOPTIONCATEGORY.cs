namespace gs
{
    /// <summary>
    /// Category of a compose option (ComposeScript OptionType's Option_Category, read as "COC_" +
    /// the upper-cased name). The bare names are CComposeScript's, the e* names the ones
    /// CClubOptionTypeEntity asks for the same categories with.
    /// </summary>
    public enum CLUBOPTIONCATEGORY
    {
        COC_CLUBABILITY,         // club ability (+value on Option_Type ABT_*)
        COC_CLUBBAG_ABILITY,     // golf bag ability
        COC_MINIGOLF,            // mini-golf club ability
        COC_CLUBSET,             // distance of a club set (Option_Type CT_*)
        COC_CLUBTYPE,            // use of a club kind
        COC_CLUBCOVER,           // cover: distance ratio of a club kind
        COC_TERRAIN_SPEED,       // terrain penalty (Option_Type TG_*)
        COC_SKILL,               // skill count (Option_Type: skill number)
        COC_INFI_POUCH,          // storage pouch count (Option_Type ETC_INFI_*)
        COC_GROUPSKILL,          // courses (Option_Type: course ids)
        COC_TUTORIAL_SKIP,       // tutorial courses skipped
        COC_CLUB_UPGRADE_POINT,  // club enchant growth (Option_Type: shot result)
        COC_CLUBBAG_UPGRADE_POINT,
        COC_CLUBSKIP,            // courses skipped
        COC_STAT_RATE,           // ability ratio
        COC_STAT_BGSHOTGAUGE,    // shot gauge ratio
        COC_MAX,

        CLUBABILITY = COC_CLUBABILITY,
        CLUBBAG_ABILITY = COC_CLUBBAG_ABILITY,
        MINIGOLF = COC_MINIGOLF,
        CLUBSET = COC_CLUBSET,
        CLUBTYPE = COC_CLUBTYPE,
        CLUBCOVER = COC_CLUBCOVER,
        TERRAIN_SPEED = COC_TERRAIN_SPEED,
        SKILL = COC_SKILL,
        INFI_POUCH = COC_INFI_POUCH,
        GROUPSKILL = COC_GROUPSKILL,
        TUTORIAL_SKIP = COC_TUTORIAL_SKIP,
        CLUB_UPGRADE_POINT = COC_CLUB_UPGRADE_POINT,
        CLUBBAG_UPGRADE_POINT = COC_CLUBBAG_UPGRADE_POINT,
        CLUBSKIP = COC_CLUBSKIP,

        eSTAT_ADDITIVE = COC_CLUBABILITY,
        eSTAT_RATE = COC_STAT_RATE,
        eSTAT_BGSHOTGAUGE = COC_STAT_BGSHOTGAUGE,
        ePOUCH_COUNT = COC_INFI_POUCH,
        eCLUB_USE = COC_CLUBTYPE,
        eSKILL_COUNT = COC_SKILL,
        eCLUB_PRECISION = COC_CLUBSET,
        eCLUB_CONTROL = COC_CLUBCOVER,
        eTERRAIN_NULLIFY = COC_TERRAIN_SPEED,
        eMAXCOUNT = COC_MAX,
    }
}
