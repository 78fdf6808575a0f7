/*
 * Numbers gamble fee kinds 0 to 4, the same numbers as FRIENDLY_MATCH_REMAKE_FEE_TYPE.
 */
namespace gs
{
    public enum GAMBLE_FEE_TYPE
    {
        FEE_TYPE_ITEM = 0,
        FEE_TYPE_GP = 1,
        FEE_TYPE_STAR = 2,
        FEE_TYPE_CHIP = 3,
        FEE_TYPE_HEART = 4,
        FEE_TYPE_MAX = 5,
    }
}
