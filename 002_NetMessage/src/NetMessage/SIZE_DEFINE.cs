/*
 * Collects fixed limits as public const ints, read as SIZE_DEFINE.NAME without an instance; the
 * constructor is empty and no member holds state. A const value is copied at compile time into
 * each assembly that uses it, so after a change every dependent assembly must be rebuilt to see
 * it. Several names share a value but stay independent: editing one leaves the others as they are.
 */
namespace NetMessage {
    public class SIZE_DEFINE {
        /// <summary>
        /// 10240 is 10 × 1024, the length CPacket's empty constructor allocates, and it fits in
        /// CPacket's short LEN, whose maximum is 32767.
        /// </summary>
        public const int MAX_PACKET_SIZE = 10240;
        /// <summary>
        /// 4, twice MAX_SEQUENCE_SIZE, is the byte size of two shorts.
        /// </summary>
        public const int MAX_HEADER_SIZE = 4;
        public const int MAX_SEQUENCE_SIZE = 2;
        /// <summary>
        /// 32 is the length of a 16-byte MD5 digest written in hexadecimal, two characters per
        /// byte.
        /// </summary>
        public const int MAX_MD5HASH_SIZE = 32;
        /// <summary>
        /// 65535 equals ushort.MaxValue, the largest value a 16-bit unsigned length can hold, and
        /// is more than six times MAX_PACKET_SIZE.
        /// </summary>
        public const int MAX_BUF_SIZE = 65535;
        /// <summary>
        /// Same value as MAX_LOGINID_SIZE.
        /// </summary>
        public const int MAX_ID_SIZE = 18;
        /// <summary>
        /// MAX_NICKNAME and MAX_ROOM_NAME are both 30.
        /// </summary>
        public const int MAX_NICKNAME = 30;
        public const int MAX_ROOM_NAME = 30;
        public const int MAX_ROOM_PASSWORD = 4;
        public const int MAX_ROOMLIST_SLOT = 10;
        public const int MAX_PLAYERS = 10;
        /// <summary>
        /// 9 is one less than MAX_PLAYERS.
        /// </summary>
        public const int MAX_AI_PLAYERS = 9;
        public const int MAX_OBSERVERS = 10;
        /// <summary>
        /// MAX_SHOT_X and MAX_SHOT_TIME are both 10, while MAX_SHOT_XYZ is 3.
        /// </summary>
        public const int MAX_SHOT_X = 10;
        public const int MAX_SHOT_XYZ = 3;
        public const int MAX_SHOT_TIME = 10;
        public const int MAX_IP_SIZE = 32;
        public const int MAX_FASHION_SLOT_COUNT = 5;
        public const int MAX_FASHION_COUNT = 360;
        public const int MAX_CLUB_COUNT = 80;
        public const int MAX_USE_COUNT = 60;
        public const int MAX_USE_FUNCTION_COUNT = 80;
        public const int MAX_GOLFBAG_COUNT = 32;
        public const int MAX_CORVER_COUNT = 32;
        public const int MAX_ETC_COUNT = 60;
        public const int MAX_LOGINID_SIZE = 18;
        public const int MAX_AUTH_SIZE = 32;
        /// <summary>
        /// 64, shared with MAX_APPID_SIZE, MAX_SINGLE_GAME_KEY_LEN, MAX_BUFFINFO_COUNT,
        /// MAX_BUFFNAME_SIZE and MAX_GUILD_EMBLEM_BINARY_SIZE.
        /// </summary>
        public const int MAX_SESSIONKEY_SIZE = 64;
        public const int MAX_APPID_SIZE = 64;
        public const int MAX_PERIOD_QUEST_SLOT_COUNT = 20;
        public const int MAX_COURSE_COUNT = 15;
        public const int MAX_HOLE_COUNT = 18;
        public const int MAX_PVP_ROUND_CNT = 3;
        public const int MAX_NOTICE_SIZE = 512;
        public const int MAX_QUEST_BINARY_SIZE = 250;
        public const int MAX_PACKAGE_COUNT = 10;
        public const int MAX_MASTER_SKILL = 50;
        /// <summary>
        /// 999999999 is below int.MaxValue (2147483647), so the sum of two capped values,
        /// 1999999998, still fits in an int, but a third would overflow.
        /// </summary>
        public const int MAX_GP = 999999999;
        /// <summary>
        /// Six nines; MAX_HEART and MAX_USEITEM_COUNT use four, 9999.
        /// </summary>
        public const int MAX_STAR = 999999;
        public const int MAX_HEART = 9999;
        public const int MAX_SINGLE_GAME_KEY_LEN = 64;
        public const int MAX_ACHIEVE_COMPLETE_BINARY_SIZE = 28;
        public const int MAX_ACHIEVE_PROGRESS_BINARY_SIZE = 600;
        public const int MAX_COURCE_INDEX_SIZE = 20;
        public const int MAX_TEE_INDEX_SIZE = 5;
        public const int MAX_HOLECOMPLETE_SIZE = 3;
        /// <summary>
        /// The _VARIABLE_ sizes 1, 1 and 5 are separate from the fixed sizes above them, which are
        /// 20, 5 and 3.
        /// </summary>
        public const int MAX_COURCE_INDEX_VARIABLE_SIZE = 1;
        public const int MAX_TEE_INDEX_VARIABLE_SIZE = 1;
        public const int MAX_HOLECOMPLETE_VARIABLE_SIZE = 5;
        public const int MAX_FREE_ROUNDING_ONE_SIZE = 31;
        public const int MAX_FREE_ROUNDING_BINARY_SIZE = 624;
        public const int MAX_FRIEND_COUNT = 99;
        public const int MAX_FRIEND_RECOMMEND_COUNT = 3;
        /// <summary>
        /// 49 is also the value of MAX_FRIEND_AI_COUNT and MAX_TOURNEY_PLAYER_COUNT, while
        /// MAX_FRIEND_COUNT is 99.
        /// </summary>
        public const int MAX_FRIEND_REQUEST_COUNT = 49;
        public const int MAX_FRIEND_AI_COUNT = 49;
        public const int MAX_FRIEND_BENEFIT_GROUP_COUNT = 2;
        public const int MAX_FRIEND_AI_REWARD_COUNT = 5;
        public const int MAX_CONTENT_SIZE = 200;
        public const int MAX_MAIL_COUNT = 70;
        /// <summary>
        /// 128 is shared by MAX_PRODUCTID_SIZE, MAX_TXID_SIZE and several MAX_PLASMA_ sizes.
        /// </summary>
        public const int MAX_RECEIPTDATA_SIZE = 128;
        public const int MAX_PRODUCTID_SIZE = 128;
        public const int MAX_TRANSACTIONID_SIZE = 16;
        public const int MAX_TXID_SIZE = 128;
        public const int MAX_PURCHASETIME_SIZE = 32;
        public const int MAX_TRID_SIZE = 32;
        public const int MAX_PLASMA_ITEMID = 32;
        public const int MAX_PLASMA_PAYMENTID_SIZE = 32;
        public const int MAX_PLASMA_PURCHASEID_SIZE = 128;
        public const int MAX_PLASMA_PURCHASETIME_SIZE = 32;
        public const int MAX_PLASMA_PURCHASE_URL_SIZE = 128;
        public const int MAX_PLASMA_PARAM_SIZE = 128;
        /// <summary>
        /// MAX_ENCHANT_TRY, 20, is twice MAX_ENCHANT_RANK.
        /// </summary>
        public const int MAX_ENCHANT_RANK = 10;
        public const int MAX_ENCHANT_TRY = 20;
        public const int MAX_USEITEM_COUNT = 9999;
        public const int MAX_ROUND_USEITEM_EXPENDCOUNT = 10;
        public const int MAX_BUFFINFO_COUNT = 64;
        public const int MAX_BUFFNAME_SIZE = 64;
        /// <summary>
        /// Start and end sizes are both 8.
        /// </summary>
        public const int MAX_BUFF_STIME_SIZE = 8;
        public const int MAX_BUFF_ETIME_SIZE = 8;
        public const int MAX_EVNETBARTYPE_SIZE = 32;
        public const int MAX_MACADDRESS_SIZE = 40;
        public const int MAX_TERMINALMODEL_SIZE = 40;
        public const int MAX_OS_VERSION_SIZE = 40;
        public const int MAX_APP_VERSION_SIZE = 40;
        public const int MAX_PVP_RANK_SIZE = 50;
        public const int MAX_SHOP_LIMIT_ITEM_COUNT = 30;
        public const int MAX_CHANCE_GET_ITEM = 6;
        public const int MAX_CHANCE_LEGEND_GAIN_INFO = 10;
        public const int MAX_TOURNEY_ROUND_COUNT = 4;
        public const int MAX_TOURNEY_PLAYER_COUNT = 49;
        public const int MAX_TOUR_RANK_COUNT = 50;
        public const int MAX_TROPHY_COUNT = 50;
        public const int MAX_SPIDER_CODE_SIZE = 11;
        public const int MAX_SPIDER_REWARDID_SIZE = 7;
        public const int MAX_SPIDER_REWARD_COUNT = 20;
        public const int MAX_FRIEND_BLOCK_LIST_COUNT = 50;
        public const int MAX_FRIEND_DEVIDED_COUNT = 50;
        public const int MAX_COUPON_EVENT = 10;
        public const int MAX_INAPPBONUS_SIZE = 200;
        public const int MAX_INAPP_PLUS_COUNT = 5;
        public const int MAX_CHAT_SIZE = 150;
        public const int MAX_TITLE_SIZE = 50;
        public const int MAX_WORLDRANK_ROUND_COUNT = 70;
        /// <summary>
        /// 25 divides MAX_WORLDRANK_RANK_COUNT evenly: 100 / 25 = 4.
        /// </summary>
        public const int MAX_WORLDRANK_RANK_SEND_COUNT = 25;
        public const int MAX_WORLDRANK_RANK_COUNT = 100;
        public const int MAX_WORLDRANK_RANK_STANDARD_COUNT = 10;
        public const int MAX_WORLDRANK_LAST_WEEK_WINNER_COUNT = 3;
        public const int MAX_MISSION_COUNT = 10;
        public const int MAX_GUILD_NAME = 13;
        public const int MAX_GUILD_EMBLEM_BINARY_SIZE = 64;
        public const int MAX_GUILD_RANK_HISTORY_COUNT = 7;
        public const int MAX_GUILD_MISSION_HISTORY_COUNT = 7;
        /// <summary>
        /// 100 matches MAX_WORLDRANK_RANK_COUNT, MAX_GUILDWAR_HISTORY_COUNT and
        /// MAX_EVENTMATCH_RANK_COUNT.
        /// </summary>
        public const int MAX_GUILD_MEMBER = 100;
        public const int MAX_GUILDLIST_COUNT = 10;
        public const int MAX_GUILD_MESSAGE_TEXT_SIZE = 100;
        public const int MAX_GUILD_MESSAGE_BOARD_SIZE = 200;
        public const int MAX_GUILD_MESSAGE_PAGE_COUNT = 10;
        public const int MAX_GUILD_WAIT_MEMBER_COUNT = 50;
        public const int MAX_GUILD_REGISTERED_MEMBER_COUNT = 50;
        public const int MAX_GUILD_MATCH_LEAGUE_COUNT = 3;
        public const int MAX_GUILD_MATCH_RANKER_COUNT = 10;
        public const int MAX_GUILDWAR_HISTORY_COUNT = 100;
        public const int MAX_ITEMSKILLUP_MAT_COUNT = 10;
        public const int MAX_SPONSOR2_MISSION_COUNT = 7;
        public const int MAX_SPONSOR2_LIST = 11;
        public const int MAX_CDN_URL_SIZE = 100;
        public const int MAX_CDN_FILENAME_SIZE = 32;
        public const int MAX_CDN_CLIENTTYPE_SIZE = 16;
        public const int MAX_CDN_ASSET_COUNT = 4;
        public const int MAX_EVENTMATCH_RANK_COUNT = 100;
        public const int MAX_EVENTMATCH_INFO_COUNT = 30;
        /// <summary>
        /// At 100000 this is the largest count in the class; only MAX_GP and MAX_STAR are bigger
        /// values.
        /// </summary>
        public const int MAX_EVENTMATCH_PERSONAL_COUNT = 100000;
        public const int MAX_NOTICE_TEXT_SIZE = 500;
        public const int MAX_NOTICE_LIST_SIZE = 4;
        public const int MAX_LUCKYPACK_GROUP = 10;
        /// <summary>
        /// Nothing to initialise, since every member is a const.
        /// </summary>
        public SIZE_DEFINE() {
        }
    }
}
