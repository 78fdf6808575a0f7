/*
 * Four enums give categories, trophy tiers, item types and user states as integer codes. Several
 * names share one value, and some lists mix implicit counting with explicit numbers, so a member's
 * integer comes from its position unless one is assigned. Inserting a member into an implicitly
 * numbered run shifts every value after it.
 */
namespace NetMessage {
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
        eSUCCESS_CATEGORY_NONE,
        /// <summary>
        /// The implicit run above ends at eSUCCESS_CATEGORY_NONE = 13, so the explicit numbers
        /// carry on from it without a gap up to 32.
        /// </summary>
        SUCCESS_CATEGORY_CHANCESHOP_BESTPAR = 14,
        SUCCESS_CATEGORY_CHANCESHOP_COUNTRY = 15,
        SUCCESS_CATEGORY_CHANCESHOP_DIS = 16,
        SUCCESS_CATEGORY_CHANCESHOP_EAGLE = 17,
        SUCCESS_CATEGORY_CHANCESHOP_HOLECUP = 18,
        SUCCESS_CATEGORY_CHANCESHOP_HOLEINONE = 19,
        SUCCESS_CATEGORY_CHANCESHOP_LUCKYSHOT = 20,
        SUCCESS_CATEGORY_CHANCESHOP_WINNINGSTREAK = 21,
        SUCCESS_CATEGORY_CHANCESHOP_WINNINGSTREAK2 = 22,
        SUCCESS_CATEGORY_COMBINE = 23,
        SUCCESS_CATEGORY_FITTING_COMPOSE = 24,
        SUCCESS_CATEGORY_HOLEINONE_ALBA = 25,
        SUCCESS_CATEGORY_HOLEINONE_LEGEND = 26,
        SUCCESS_CATEGORY_HOLEINONE_UNIQUE = 27,
        /// <summary>
        /// SUCCESS_CATEGORY_MAX is 28, but four members (29 to 32) follow it, so a bound of
        /// SUCCESS_CATEGORY_MAX covers 0 to 27 and leaves them out.
        /// </summary>
        SUCCESS_CATEGORY_MAX = 28,
        SUCCESS_CATEGORY_SPECIALBALL_ALBA = 29,
        SUCCESS_CATEGORY_VSBATTLE_WIN = 30,
        SUCCESS_CATEGORY_WAREHOUSE_ENCHANT = 31,
        SUCCESS_CATEGORY_WAREHOUSE_OVERFLOW = 32,
    }

    public enum eTROPHY_TYPE
    {
        TROPHY_GOLD = 0,
        TROPHY_SILVER,
        TROPHY_BRONZE,
        /// <summary>
        /// TROPHY_MAX is 3, the number of tiers before it.
        /// </summary>
        TROPHY_MAX
    }

    public enum eUSEITEM_TYPE
    {
        /// <summary>
        /// Value 0 also carries the names PIN, USEITEM_TYPE_BOOST and USEITEM_TYPE_PIN. ToString on
        /// such a value may return any of these names, so compare values, not names.
        /// </summary>
        USE_PIN = 0,
        USE_BALL,
        USE_QUEST,
        USE_ETC,
        USE_PACKAGE,
        USE_ENCHANT,
        USE_FUNCTION,
        USE_ROUND,
        // This should be the amount of item types that can equip
        USE_EQUIPMAX = USE_QUEST,
        BALL = USE_BALL,
        CLUB = 8,
        DRIVERDISTANCE_CHAR = 9,
        DRIVERDISTANCE_CLUB = 10,
        EQ_USE_GOLFBALL = 11,
        GOLF_BALL = 12,
        GOLF_TEEPIN = 13,
        ITEM_TYPE_BALL = 14,
        ITEM_TYPE_BODY = 15,
        ITEM_TYPE_UPPER_PART = 16,
        MARKER = 17,
        PIN = USE_PIN,
        PLAYER = 18,
        USEITEM_TYPE_BALL = USE_BALL,
        USEITEM_TYPE_BOOST = USE_PIN,
        /// <summary>
        /// No member has the value 19, and numbering resumes at 20.
        /// </summary>
        USEITEM_TYPE_DRIVER = 20,
        USEITEM_TYPE_DRIVER1 = 21,
        USEITEM_TYPE_EXCHANGE_BALL = 22,
        USEITEM_TYPE_NONE = 23,
        USEITEM_TYPE_PIN = USE_PIN,
        eBallRecoverItem = 24,
        eCaddieVoice = 25,
        eCongraturation = 26,
        eGoodsClub = 27,
        eManner = 28,
        ePracticeBall = 29,
        eShowTime = 30,
        eUSEITEM_TYPE_ARMLET = 31,
        eUSEITEM_TYPE_GLOVE = 32,
    }
    
    public enum eUSER_STATE
    {
        LOBBY,
        SINGLE_GAME,
        MULTI_GAME,
        SINGLE_RESULT,
        MULTI_RESULT,
        JOIN = 5,
        STATE_NONE = 6,
        STATE_RESULT = 7,
        USER_RECONNECT_PREACTICE = 8,
        eUSER_STATE_END_TOURNAMENT = 9,
        eUSER_STATE_END_TRY = 10,
        eUSER_STATE_LEAVE = 11,
        /// <summary>
        /// These two names reuse MULTI_GAME (2) and MULTI_RESULT (4) and add no new states.
        /// </summary>
        eUSER_STATE_MULTI_GAME = MULTI_GAME,
        eUSER_STATE_MULTI_RESULT = MULTI_RESULT,
        eUSER_STATE_OBSERVER = 12,
        eUSER_STATE_RESULT_ONHOLE = 13,
    };
}
