/*
 * Numbers fee, filter, reward and remake kinds for friendly-match remakes, with every value
 * explicit.
 */
namespace gs
{
    public enum FRIENDLY_MATCH_REMAKE_FEE_TYPE
    {
        FEE_TYPE_ITEM = 0,
        FEE_TYPE_GP = 1,
        FEE_TYPE_STAR = 2,
        FEE_TYPE_CHIP = 3,
        FEE_TYPE_HEART = 4,
        FEE_TYPE_MAX = 5,
    }

    public enum FRIENDLY_MATCH_REMAKE_FILTER_TYPE
    {
        /// <summary>
        /// SINGLE and TEAM reuse 13 and 14 from FRIENDLY_MATCH_REMAKE_TYPE, so a remake type casts
        /// to the matching filter; ALL is 26, not 13 | 14, which is 15.
        /// </summary>
        FRIENDLY_MATCH_REMAKE_FILTER_TYPE_SINGLE = 13,
        FRIENDLY_MATCH_REMAKE_FILTER_TYPE_TEAM = 14,
        FRIENDLY_MATCH_REMAKE_FILTER_TYPE_ALL = 26,
        FRIENDLY_MATCH_REMAKE_TYPE_MAX = 27,
    }

    public enum FRIENDLY_MATCH_REMAKE_SINGLE_REWARD_TYPE
    {
        /// <summary>
        /// The reward order differs from the fee enum above: HEART is 2 here but 4 there, and ITEM
        /// is 4 here but 0 there.
        /// </summary>
        FRIENDLY_MATCH_REMAKE_SINGLE_REWARD_TYPE_STAR = 0,
        FRIENDLY_MATCH_REMAKE_SINGLE_REWARD_TYPE_GP = 1,
        FRIENDLY_MATCH_REMAKE_SINGLE_REWARD_TYPE_HEART = 2,
        FRIENDLY_MATCH_REMAKE_SINGLE_REWARD_TYPE_CHIP = 3,
        FRIENDLY_MATCH_REMAKE_SINGLE_REWARD_TYPE_ITEM = 4,
        FRIENDLY_MATCH_REMAKE_SINGLE_REWARD_TYPE_MAX = 5,
    }

    public enum FRIENDLY_MATCH_REMAKE_TYPE
    {
        FRIENDLY_MATCH_REMAKE_TYPE_STROKE = 13,
        FRIENDLY_MATCH_REMAKE_TYPE_TEAM = 14,
        FRIENDLY_MATCH_REMAKE_TYPE_MAX = 15,
    }
}
