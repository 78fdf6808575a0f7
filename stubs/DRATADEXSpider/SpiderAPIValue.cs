// Stand-in for the referral ("spider") plugin's script side: the request numbers its answers carry, and the error
// codes of its server (the same numbers as the constants of ISpiderPlugin; the reward limit takes the next free one).
public enum SpiderAPIValue
{
    SPIDER_REGISTER = 0,
    SPIDER_CAN_INPUT_I_CODE = 1,
    SPIDER_SKIP_I_CODE = 2,
    SPIDER_INPUT_I_CODE = 3,
    SPIDER_INVITE_FRIEND = 4,
    SPIDER_REQUEST_REWARD = 5,
    SPIDER_CONFIRM_REWARD = 6,

    SPIDER_E_UNKNOWN = 1,
    SPIDER_E_DB_CONNECT_FAIL = 100,
    SPIDER_E_INVALID_REQUEST = 101,
    SPIDER_E_AUTH_FAIL = 102,
    SPIDER_E_INVALID_USER = 105,
    SPIDER_E_INVALID_DEVICE = 106,
    SPIDER_E_UNREGISTERED_APPINFO = 107,
    SPIDER_E_SYSTEM_ERROR = 108,
    SPIDER_E_SERVER_REWARD_LIMIT = 109,
}
