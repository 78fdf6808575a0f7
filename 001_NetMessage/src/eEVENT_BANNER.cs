/// <summary>
/// The kinds of time-limited event shown on banners (the data's Type, with the eEVENT_BANNER_
/// prefix): hearts, and the locker's enchant and compose events.
/// </summary>
public enum eEVENT_BANNER
{
    eEVENT_BANNER_NONE = 0,
    eEVENT_BANNER_HEART,
    eEVENT_BANNER_LOCKER_ENCHANT_SALE,
    eEVENT_BANNER_LOCKER_ENCHANT_UP,
    eEVENT_BANNER_LOCKER_COMPOSE_UP,
    eEVENT_BANNER_LOCKER_COMPOSE_S,
    eEVENT_BANNER_MAX,
}
