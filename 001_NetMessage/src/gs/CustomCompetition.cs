/*
 * Numbers custom competitions and custom-match channel moves and room states. Every value is
 * explicit, and the ranges differ by enum: host types and system conditions start at 1, scales at
 * 0 and competition types at 16. A _MAX member therefore equals the member count only where
 * numbering starts at 0.
 */
namespace gs
{
    /// <summary>
    /// MAX is 3 and the two members are 1 and 2, so a field left at its default 0 matches no named
    /// host type.
    /// </summary>
    public enum CUSTOMCONPETITION_HOST_TYPE
    {
        CUSTOMCONPETITION_HOST_TYPE_SYSTEM = 1,
        CUSTOMCONPETITION_HOST_TYPE_USER = 2,
        CUSTOMCONPETITION_HOST_TYPE_MAX = 3,
    }

    /// <summary>
    /// SYSTEM is 0, and the four named scales follow from SUPER at 1 to BRONZE at 4.
    /// </summary>
    public enum CUSTOMCONPETITION_SCALE
    {
        CUSTOMCONPETITION_SCALE_SYSTEM = 0,
        CUSTOMCONPETITION_SCALE_SUPER = 1,
        CUSTOMCONPETITION_SCALE_GOLD = 2,
        CUSTOMCONPETITION_SCALE_SILVER = 3,
        CUSTOMCONPETITION_SCALE_BRONZE = 4,
        CUSTOMCONPETITION_SCALE_MAX = 5,
    }

    /// <summary>
    /// Conditions take 1 to 7, so an array sized by MAX, which is 8, leaves index 0 unused.
    /// </summary>
    public enum CUSTOMCONPETITION_SYSTEM_CONDITION
    {
        CUSTOMCONPETITION_SYSTEM_CONDITION_GUILD = 1,
        CUSTOMCONPETITION_SYSTEM_CONDITION_GRADEUP_CHAR_NATIONAL_PRO_B = 2,
        CUSTOMCONPETITION_SYSTEM_CONDITION_GRADEDOWN_CHAR_PRO = 3,
        CUSTOMCONPETITION_SYSTEM_CONDITION_FREEROUND_ALL = 4,
        CUSTOMCONPETITION_SYSTEM_CONDITION_HOLEINONE_1 = 5,
        CUSTOMCONPETITION_SYSTEM_CONDITION_NEARPIN_2 = 6,
        CUSTOMCONPETITION_SYSTEM_CONDITION_LONGPUTTING_5 = 7,
        CUSTOMCONPETITION_SYSTEM_CONDITION_MAX = 8,
    }

    public enum CUSTOMCONPETITION_TYPE
    {
        CUSTOMCONPETITION_TYPE_SOLO_STROKE = 16,
        CUSTOMCONPETITION_TYPE_TEAM_STROKE = 17,
        CUSTOMCONPETITION_TYPE_SOLO_NEARPIN = 18,
        CUSTOMCONPETITION_TYPE_TEAM_NEARPIN = 19,
        CUSTOMCONPETITION_TYPE_SOLO_LONGPUTTING = 20,
        CUSTOMCONPETITION_TYPE_TEAM_LONGPUTTING = 21,
        CUSTOMCONPETITION_TYPE_FOURSOME = 22,
        // the easy single and match strokes and the happy-hour stroke and match, types of their own
        // that the competition list shows without a tee
        CUSTOMCONPETITION_TYPE_1P_EASY = 23,
        CUSTOMCONPETITION_TYPE_MS_EASY = 24,
        CUSTOMCONPETITION_TYPE_HAPPYHOURSTROKE = 25,
        CUSTOMCONPETITION_TYPE_HAPPYHOURMATCH = 26,
        /// <summary>
        /// MAX is 27, one past the last type, not a count of types (there are eleven).
        /// </summary>
        CUSTOMCONPETITION_TYPE_MAX = 27,
    }

    /// <summary>
    /// NONE and MATCHING have the same numbers, 0 and 2, as in CUSTOMMATCH_ROOM_STATE, but 1 means
    /// ENTER here and WAITING there.
    /// </summary>
    public enum CUSTOMMATCH_CHANNEL_MOVE
    {
        CUSTOMMATCH_CHANNEL_MOVE_NONE = 0,
        CUSTOMMATCH_CHANNEL_MOVE_ENTER = 1,
        CUSTOMMATCH_CHANNEL_MOVE_MATCHING = 2,
        CUSTOMMATCH_CHANNEL_MOVE_MAX = 3,
    }

    public enum CUSTOMMATCH_ROOM_STATE
    {
        CUSTOMMATCH_ROOM_STATE_NONE = 0,
        CUSTOMMATCH_ROOM_STATE_WAITING = 1,
        CUSTOMMATCH_ROOM_STATE_MATCHING = 2,
        CUSTOMMATCH_ROOM_STATE_MAX = 3,
    }
}
