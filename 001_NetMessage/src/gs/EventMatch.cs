/*
 * Numbers event-match grades, modes, fees, game and limit kinds, play states, reward status, rank
 * and reward kinds, schedule filters and title kinds. Every value is explicit. The enums follow no
 * single pattern: some end with MAX, some with NONE, and one has both NONE and MAX.
 */
namespace gs
{
    public enum EVENTMATCH_EVENT_GRADE
    {
        EVENT_GRADE_NONE = 0,
        EVENT_GRADE_BRONZE = 1,
        EVENT_GRADE_SILVER = 2,
        EVENT_GRADE_GOLD = 3,
        /// <summary>
        /// TOUR jumps to 9 and leaves 4 to 8 unnamed, so MAX at 10 is one past TOUR, not the count
        /// of five grades.
        /// </summary>
        EVENT_GRADE_TOUR = 9,
        EVENT_GRADE_MAX = 10,
    }

    public enum EVENTMATCH_EVENT_MODE
    {
        EVENT_MODE_DISTANCE = 0,
        EVENT_MODE_FIXDISTANCE = 1,
        EVENT_MODE_NOITEM = 2,
        EVENT_MODE_NOSKILL = 3,
        EVENT_MODE_WORLDCAREER = 4,
        EVENT_MODE_FRIENDLYMATCH = 5,
        EVENT_MODE_FREEITEM = 6,
        EVENT_MODE_NOLIMITITEM = 7,
        EVENT_MODE_DISTANCETEE = 8,
        EVENT_MODE_CHARACTER = 9,
        /// <summary>
        /// NONE is the last member at 10 and there is no MAX; a field left at its default 0 reads
        /// as DISTANCE, not NONE.
        /// </summary>
        EVENT_MODE_NONE = 10,
    }

    /// <summary>
    /// Member names match GAMBLE_FEE_TYPE but the numbers differ: ITEM is 1 here and 0 there, and
    /// GP is 3 here and 1 there, so casting between the two changes the fee kind.
    /// </summary>
    public enum EVENTMATCH_FEE_TYPE
    {
        FEE_TYPE_PR = 0,
        FEE_TYPE_ITEM = 1,
        FEE_TYPE_STAR = 2,
        FEE_TYPE_GP = 3,
        FEE_TYPE_HEART = 4,
        FEE_TYPE_NONE = 5,
        FEE_TYPE_MAX = 6,
    }

    public enum EVENTMATCH_GAME_TYPE
    {
        GAME_TYPE_SINGLE = 0,
        GAME_TYPE_MULTI = 1,
        GAME_TYPE_NONE = 2,
    }

    public enum EVENTMATCH_LIMIT_TYPE
    {
        LIMIT_TYPE_ALL = 0,
        LIMIT_TYPE_EACH = 1,
    }

    public enum EVENTMATCH_PLAY_STATE
    {
        PLAY_STATE_NONE = 0,
        PLAY_STATE_RESULT = 1,
        PLAY_STATE_SELECTMODE = 2,
        PLAY_STATE_GAMEFINISH = 3,
        PLAY_STATE_MAINMODE = 4,
        PLAY_STATE_ALRAM = 5,
        PLAY_STATE_MAX = 6,
    }

    public enum EVENTMATCH_RECEIVE_REWARD_STATUS
    {
        RECEIVE_REWARD_STATUS_READY = 0,
        RECEIVE_REWARD_STATUS_COMPELETE = 1,
        RECEIVE_REWARD_STATUS_NONE = 2,
        REWARD_BONUS_TYPE_MAX = 3,
    }

    public enum EVENTMATCH_REWARD_RANK_TYPE
    {
        REWARD_RANK_TYPE_RANK = 0,
        REWARD_RANK_TYPE_PERCENT = 1,
        REWARD_RANK_TYPE_MAX = 2,
        /// <summary>
        /// NUM is a second name for 0, so a switch cannot have RANK and NUM as separate case
        /// labels.
        /// </summary>
        REWARD_RANK_TYPE_NUM = REWARD_RANK_TYPE_RANK,
    }

    public enum EVENTMATCH_REWARD_TYPE
    {
        REWARD_TYPE_STAR = 0,
        REWARD_TYPE_GP = 1,
        REWARD_TYPE_CHIP = 2,
        REWARD_TYPE_HEART = 3,
        REWARD_TYPE_FASHION = 4,
        REWARD_TYPE_USE = 5,
        REWARD_TYPE_ETC = 6,
        REWARD_TYPE_PACKAGE = 7,
        REWARD_TYPE_ITEM = 8,
        REWARD_TYPE_TROPHY = 9,
        REWARD_TYPE_MAX = 10,
    }

    public enum EVENTMATCH_SCHEDULE_FILTER
    {
        SCHEDULE_FILTER_TOTAL = 0,
        SCHEDULE_FILTER_AVAILABLE = 1,
        SCHEDULE_FILTER_ONGOING = 2,
        SCHEDULE_FILTER_END = 3,
        SCHEDULE_FILTERE_NONE = 4,
    }

    public enum EVENTMATCH_TITLE_TYPE
    {
        TITLE_TYPE_MAIN = 0,
        TITLE_TYPE_EVENT = 1,
        TITLE_TYPE_MAX = 2,
    }
}
