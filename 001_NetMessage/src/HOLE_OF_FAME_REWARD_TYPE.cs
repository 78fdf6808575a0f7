/// <summary>
/// What a hall-of-record rank pays; NONE and MAX mark an empty reward slot.
/// </summary>
public enum HOLE_OF_FAME_REWARD_TYPE
{
    NONE = 0,
    GP = 1,
    CASH = 2,
    ITEM = 3,
    ICON = 4,
    MAX = 5,
}
