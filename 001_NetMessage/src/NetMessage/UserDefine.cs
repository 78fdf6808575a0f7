namespace NetMessage {
    /// <summary>
    /// Success categories numbered from 0 upward; eSUCCESS_CATEGORY_NONE comes last, so it equals
    /// the number of real categories, which is 13.
    /// </summary>
    public enum eSUCCESS_CATEGORY
    {
        eENCHANT = 0,
        eCHANCE_PREMIUM_LEGEND_CLUB,
        eCHANCE_PREMIUM_UNIQUE_CLUB,
        eCHANCE_LUCKY_ADVANCE_CLOTHES,
        eCHANCE_LUCKY_RARE_CLOTHES,
        eCHANCE_LUCKY_UNIQUE_CLOTHES,
        eCHANCE_LUCKY_UNIQUE_CLUB,
        eMATCH_MODE_WIN,
        eHOLEINONE,
        eALBATROSS,
        eACHIEVE_POINT,
        eACHIEVE_CLEAR,
        eCLASS_UP,
        eSUCCESS_CATEGORY_NONE
    }

    /// <summary>
    /// TROPHY_MAX equals the number of trophy kinds, which is 3, and can size per-trophy arrays.
    /// </summary>
    public enum eTROPHY_TYPE
    {
        TROPHY_GOLD = 0,
        TROPHY_SILVER,
        TROPHY_BRONZE,
        TROPHY_MAX
    }

    /// <summary>
    /// Item use types are numbered from 0 upward; their order fixes each value.
    /// </summary>
    public enum eUSEITEM_TYPE
    {
        USE_PIN = 0,
        USE_BALL,
        USE_QUEST,
        USE_ETC,
        USE_PACKAGE,
        USE_ENCHANT,
        USE_FUNCTION,
        USE_ROUND,
        // This should be the amount of item types that can equip
        USE_EQUIPMAX = USE_QUEST
    }
    
    public enum eUSER_STATE
    {
        LOBBY,
        SINGLE_GAME,
        MULTI_GAME,
        SINGLE_RESULT,
        MULTI_RESULT
    };
}
