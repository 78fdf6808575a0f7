/*
 * Numbers tabs and statuses with explicit values from 0, and each _MAX equals its member count.
 */
namespace gs
{
    public enum BOOST_TAP
    {
        BOOST_TAP_TICKETBOX = 0,
        BOOST_TAP_STATUS = 1,
        BOOST_TAP_LIST = 2,
        BOOST_TAP_MAX = 3,
    }

    public enum BOOST_STATUS
    {
        BOOST_STATUS_BOOST = 0,
        BOOST_STATUS_PATRON = 1,
        BOOST_STATUS_MAX = 2,
    }
}
