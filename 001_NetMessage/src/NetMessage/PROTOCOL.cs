/*
 * Collects the game protocol's message codes as int constants in three ranges: literal requests
 * from 21467 to 21592, literal answers from 22463 to 22610, and notices from 23400 to 23412, plus
 * a nested enum of error codes. Checked pair by pair, the 1014 offset holds for every literal
 * request here, and each number skipped among the requests is skipped at the matching place among
 * the answers. Because these are const, each value is copied into the code that reads it when that
 * code is compiled, so a renumbered code only reaches assemblies rebuilt against this class.
 */
namespace NetMessage
{
    /// <summary>
    /// Game server message codes of the newer protocol that the 002 message classes and the
    /// network code name (also written PROTOCOL_CODE, Protocol, ENUM.NET_MESSAGE_TYPE, GAMEPROTOCOL).
    /// Codes the 001 enums already hold are taken from them; the newer codes follow the numbering of
    /// the 002 classes, where an answer is its request plus 1014 and the client's block reservations
    /// name the answers it waits for.
    /// </summary>
    public static class PROTOCOL
    {
        // requests
        public const int GAME_REQ_ROOM_START                          = (int)eSERVER_GAME_REQ.GAME_REQ_ROOM_START;
        /// <summary>
        /// Bound to an eSERVER_GAME_REQ member rather than a literal, so its value moves with that
        /// enum. Nothing here ties it to GAME_ANS_GAME_SHOT_TIMEOVER by the 1014 offset.
        /// </summary>
        public const int GAME_REQ_GAME_SHOT_TIMEOVER                  = (int)eSERVER_GAME_REQ.GAME_REQ_GAME_SHOT_TIMEOVER;
        /// <summary>
        /// First literal request. Its answer is 21467 + 1014 = 22481, GAME_ANS_PVP_BEFORE_RANKING,
        /// and every literal request below keeps that offset to the answer of the same name.
        /// </summary>
        public const int GAME_REQ_PVP_BEFORE_RANKING                  = 21467;
        public const int GAME_REQ_GRAND_CHAMPION_INFO                 = 21468;
        public const int GAME_REQ_GRAND_CHAMPION_STATE_INFO           = 21469;
        public const int GAME_REQ_GRAND_CHAMPION_ROOM_INFO            = 21470;
        public const int GAME_REQ_GRAND_CHAMPION_RESERVE_RANK_INFO    = 21471;
        public const int GAME_REQ_GRAND_CHAMPION_FINAL_RANK_INFO      = 21472;
        public const int GAME_REQ_GRAND_CHAMPION_REWARD               = 21473;
        public const int GAME_REQ_CLOVER_INFO                         = 21474;
        public const int GAME_REQ_CLOVER_BOX_OPEN                     = 21475;
        public const int GAME_REQ_CLOVER_BOX_SELECT                   = 21476;
        public const int GAME_REQ_CLOVER_BOX_TIME_RESET               = 21477;
        public const int GAME_REQ_SKINS_MATCH_INFO                    = 21478;
        public const int GAME_REQ_SKINS_ROOM_INFO                     = 21479;
        /// <summary>
        /// The FRIENDLY_MATCH lobby pair takes 21480 and 21481. 21482 is skipped after them, and
        /// 22496 is skipped to match among the answers.
        /// </summary>
        public const int GAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER          = 21480;
        public const int GAME_REQ_FRIENDLY_MATCH_LOBBY_LEAVE          = 21481;
        /// <summary>
        /// Resumes at 21483, and 21483 + 1014 = 22497 lines up with
        /// GAME_ANS_FRIENDLY_MATCH_ROOM_LIST.
        /// </summary>
        public const int GAME_REQ_FRIENDLY_MATCH_ROOM_LIST            = 21483;
        public const int GAME_REQ_FRIENDLY_MATCH_ROOM_CREATE          = 21484;
        public const int GAME_REQ_FRIENDLY_MATCH_ROOM_JOIN            = 21485;
        public const int GAME_REQ_GAME_HOLE_READY                     = 21486;
        public const int GAME_REQ_ICON_INFO                           = 21487;
        public const int GAME_REQ_ICON_EQUIP                          = 21488;
        public const int GAME_REQ_GUILD_SCOUT                         = 21489;
        public const int GAME_REQ_GUILD_SCOUT_DENY                    = 21490;
        public const int GAME_REQ_RECOMMEND_GUILD_LIST                = 21491;
        /// <summary>
        /// HOLE_OF_RECORD takes 21492 to 21495, while HOLE_OF_FAME takes 21555 to 21558. The two
        /// families share suffixes but not numbers, so each needs its own constant.
        /// </summary>
        public const int GAME_REQ_HOLE_OF_RECORD_MY_DATA              = 21492;
        public const int GAME_REQ_HOLE_OF_RECORD_MEMBER_LIST          = 21493;
        public const int GAME_REQ_HOLE_OF_RECORD_MEMBER_DETAIL        = 21494;
        public const int GAME_REQ_HOLE_OF_RECORD_REWARD               = 21495;
        public const int GAME_REQ_PVPTOURNAMENT_INFO                  = 21496;
        public const int GAME_REQ_PVPTOURNAMENT_SCHEDULE              = 21497;
        public const int GAME_REQ_PVPTOURNAMENT_ENTRY                 = 21498;
        public const int GAME_REQ_PVPTOURNAMENT_ROOM_INFO             = 21499;
        public const int GAME_REQ_PVP_RANKING_REWARD                  = 21500;
        /// <summary>
        /// 21501 ends an unbroken run. 21502 is skipped here, and 22516 is skipped among the
        /// answers.
        /// </summary>
        public const int GAME_REQ_TOUR_FIRST_REWARD                   = 21501;
        public const int GAME_REQ_ITEM_LOCK                           = 21503;
        public const int GAME_REQ_ITEM_SELECTED_SELL                  = 21504;
        /// <summary>
        /// After 21504 the requests jump to 21511, leaving 21505 to 21510 unused in this class. The
        /// answers jump from 22518 to 22525 in step, so 21511 + 1014 = 22525.
        /// </summary>
        public const int GAME_REQ_GUILD_WAR_MEMBER_IN                 = 21511;
        public const int GAME_REQ_GUILD_WAR_MEMBER_OUT                = 21512;
        /// <summary>
        /// 21513 and 21514 are skipped, and 21515 + 1014 = 22529 gives this request's answer.
        /// </summary>
        public const int GAME_REQ_ROOM_LEAVE_DURING_GAME              = 21515;
        /// <summary>
        /// The MYGUILD and OPPONENT forms are separate requests, 21516 and 21517, with answers at
        /// 22530 and 22531. The answer list also holds a plain GAME_ANS_GUILD_WAR_FIGHT_INFO at
        /// 22463, which has no request of that name in this class.
        /// </summary>
        public const int GAME_REQ_GUILD_WAR_FIGHT_INFO_MYGUILD        = 21516;
        public const int GAME_REQ_GUILD_WAR_FIGHT_INFO_OPPONENT       = 21517;
        public const int GAME_REQ_MISSION_INFO                        = 21518;
        public const int GAME_REQ_GUILDWAR_MATCHING_LIST              = 21519;
        public const int GAME_REQ_GUILDWAR_MATCHING_SELECT            = 21520;
        public const int GAME_REQ_GUILD_WAR_RECORD                    = 21521;
        public const int GAME_REQ_GUILD_WAR_FIGHT_RECORD_MYGUILD      = 21522;
        public const int GAME_REQ_GUILD_WAR_FIGHT_RECORD_OPPONENT     = 21523;
        public const int GAME_REQ_MISSION_STATUS                      = 21524;
        public const int GAME_REQ_MISSION_REWARD                      = 21525;
        public const int GAME_REQ_MISSION_FREE_REWARD                 = 21526;
        /// <summary>
        /// 21527 closes a run, and requests resume at 21535. That leaves 21528 to 21534 unused
        /// here, and answers 22542 to 22548 likewise.
        /// </summary>
        public const int GAME_REQ_CHANCESHOP_LIMIT_CHECK              = 21527;
        public const int GAME_REQ_GUILD_WAR_LEAGUE_ROUND_INFO         = 21535;
        public const int GAME_REQ_GUILD_WAR_LEAGUE_RANK               = 21536;
        public const int GAME_REQ_GUILD_WAR_LEAGUE_REWARD             = 21537;
        public const int GAME_REQ_DAILY_BONUS_INFO                    = 21538;
        public const int GAME_REQ_DAILY_TIME_BONUS_REWARD             = 21539;
        /// <summary>
        /// CUSTOM_MATCH requests span 21540 to 21554 with 21551 skipped, and their answers span
        /// 22554 to 22568 with 22565 skipped.
        /// </summary>
        public const int GAME_REQ_CUSTOM_MATCH_LIST                   = 21540;
        public const int GAME_REQ_CUSTOM_MATCH_HOSTING                = 21541;
        public const int GAME_REQ_CUSTOM_MATCH_JOIN_ENTRY             = 21542;
        public const int GAME_REQ_CUSTOM_MATCH_ANTEROOM_CREATE        = 21543;
        public const int GAME_REQ_CUSTOM_MATCH_ANTEROOM_JOIN          = 21544;
        public const int GAME_REQ_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN = 21545;
        public const int GAME_REQ_CUSTOM_MATCH_START_MATCHING         = 21546;
        public const int GAME_REQ_CUSTOM_MATCH_RANKING                = 21547;
        public const int GAME_REQ_CUSTOM_MATCH_RANKING_GUILD          = 21548;
        public const int GAME_REQ_CUSTOM_MATCH_ROOM_JOIN              = 21549;
        public const int GAME_REQ_CUSTOM_MATCH_FINISH_LIST            = 21550;
        /// <summary>
        /// Resumes after the skipped 21551, and 21552 + 1014 = 22566.
        /// </summary>
        public const int GAME_REQ_CUSTOM_MATCH_LOBBY_ENTER            = 21552;
        public const int GAME_REQ_CUSTOM_MATCH_LOBBY_LEAVE            = 21553;
        public const int GAME_REQ_CUSTOM_MATCH_LOBBY_USER             = 21554;
        public const int GAME_REQ_HOLE_OF_FAME_MY_DATA                = 21555;
        public const int GAME_REQ_HOLE_OF_FAME_MEMBER_LIST            = 21556;
        public const int GAME_REQ_HOLE_OF_FAME_MEMBER_DETAIL          = 21557;
        public const int GAME_REQ_HOLE_OF_FAME_REWARD                 = 21558;
        public const int GAME_REQ_ITEM_COMBINE                        = 21559;
        public const int GAME_REQ_LEVEL_REWARD_INFO                   = 21560;
        public const int GAME_REQ_TEAM_EVENT_INFO                     = 21561;
        public const int GAME_REQ_TEAM_EVENT_JOIN_TEAM                = 21562;
        public const int GAME_REQ_TEAM_EVENT_BEFORE_MISSION           = 21563;
        public const int GAME_REQ_TEAM_EVENT_INDIVIDUAL_REWARD        = 21564;
        /// <summary>
        /// Requests jump from 21564 to 21588, and the answers jump from 22578 to 22602 by the same
        /// 24, so 21588 + 1014 = 22602 still holds.
        /// </summary>
        public const int GAME_REQ_LEVEL_REWARD_GAIN                   = 21588;
        public const int GAME_REQ_KEEPALIVE_ROUNDING                  = 21589;
        public const int GAME_REQ_PVP_MATCH_INFO                      = 21590;
        public const int GAME_REQ_PVP_PLAY_RESULT                     = 21591;
        /// <summary>
        /// Highest request code. 21592 + 1014 = 22606 is the last answer that pairs with a request.
        /// </summary>
        public const int GAME_REQ_FACEBOOK_FRIEND_REWARD              = 21592;

        // answers
        public const int GAME_ANS_ROOM_LEAVE                          = (int)eSERVER_GAME_ANS.GAME_ANS_ROOM_LEAVE;
        /// <summary>
        /// Bound to eSERVER_GAME_ANS, like the ROOM_LEAVE answer above it, so both change if that
        /// enum is renumbered.
        /// </summary>
        public const int GAME_ANS_GAME_SHOT_TIMEOVER                  = (int)eSERVER_GAME_ANS.GAME_ANS_GAME_SHOT_TIMEOVER;
        /// <summary>
        /// Lowest literal answer. 22463 − 1014 = 21449, which is not a request in this class, so
        /// this answer has no paired request constant here.
        /// </summary>
        public const int GAME_ANS_GUILD_WAR_FIGHT_INFO                = 22463;
        public const int GAME_ANS_PVP_BEFORE_RANKING                  = 22481;
        public const int GAME_ANS_GRAND_CHAMPION_INFO                 = 22482;
        public const int GAME_ANS_GRAND_CHAMPION_STATE_INFO           = 22483;
        public const int GAME_ANS_GRAND_CHAMPION_ROOM_INFO            = 22484;
        public const int GAME_ANS_GRAND_CHAMPION_RESERVE_RANK_INFO    = 22485;
        public const int GAME_ANS_GRAND_CHAMPION_FINAL_RANK_INFO      = 22486;
        public const int GAME_ANS_GRAND_CHAMPION_REWARD               = 22487;
        public const int GAME_ANS_CLOVER_INFO                         = 22488;
        public const int GAME_ANS_CLOVER_BOX_OPEN                     = 22489;
        public const int GAME_ANS_CLOVER_BOX_SELECT                   = 22490;
        public const int GAME_ANS_CLOVER_BOX_TIME_RESET               = 22491;
        public const int GAME_ANS_SKINS_MATCH_INFO                    = 22492;
        public const int GAME_ANS_SKINS_ROOM_INFO                     = 22493;
        public const int GAME_ANS_FRIENDLY_MATCH_LOBBY_ENTER          = 22494;
        public const int GAME_ANS_FRIENDLY_MATCH_LOBBY_LEAVE          = 22495;
        /// <summary>
        /// 22496 is skipped, matching the skipped request 21482.
        /// </summary>
        public const int GAME_ANS_FRIENDLY_MATCH_ROOM_LIST            = 22497;
        public const int GAME_ANS_FRIENDLY_MATCH_ROOM_CREATE          = 22498;
        public const int GAME_ANS_FRIENDLY_MATCH_ROOM_JOIN            = 22499;
        public const int GAME_ANS_GAME_HOLE_READY                     = 22500;
        public const int GAME_ANS_ICON_INFO                           = 22501;
        public const int GAME_ANS_ICON_EQUIP                          = 22502;
        public const int GAME_ANS_GUILD_SCOUT                         = 22503;
        public const int GAME_ANS_GUILD_SCOUT_DENY                    = 22504;
        public const int GAME_ANS_RECOMMEND_GUILD_LIST                = 22505;
        public const int GAME_ANS_HOLE_OF_RECORD_MY_DATA              = 22506;
        public const int GAME_ANS_HOLE_OF_RECORD_MEMBER_LIST          = 22507;
        public const int GAME_ANS_HOLE_OF_RECORD_MEMBER_DETAIL        = 22508;
        public const int GAME_ANS_HOLE_OF_RECORD_REWARD               = 22509;
        public const int GAME_ANS_PVPTOURNAMENT_INFO                  = 22510;
        public const int GAME_ANS_PVPTOURNAMENT_SCHEDULE              = 22511;
        public const int GAME_ANS_PVPTOURNAMENT_ENTRY                 = 22512;
        public const int GAME_ANS_PVPTOURNAMENT_ROOM_INFO             = 22513;
        public const int GAME_ANS_PVP_RANKING_REWARD                  = 22514;
        public const int GAME_ANS_TOUR_FIRST_REWARD                   = 22515;
        /// <summary>
        /// 22516 is skipped, matching the skipped request 21502.
        /// </summary>
        public const int GAME_ANS_ITEM_LOCK                           = 22517;
        public const int GAME_ANS_ITEM_SELECTED_SELL                  = 22518;
        /// <summary>
        /// 22519 to 22524 are unused here, and 22525 pairs with request 21511.
        /// </summary>
        public const int GAME_ANS_GUILD_WAR_MEMBER_IN                 = 22525;
        public const int GAME_ANS_GUILD_WAR_MEMBER_OUT                = 22526;
        public const int GAME_ANS_ROOM_LEAVE_DURING_GAME              = 22529;
        public const int GAME_ANS_GUILD_WAR_FIGHT_INFO_MYGUILD        = 22530;
        public const int GAME_ANS_GUILD_WAR_FIGHT_INFO_OPPONENT       = 22531;
        public const int GAME_ANS_MISSION_INFO                        = 22532;
        public const int GAME_ANS_GUILDWAR_MATCHING_LIST              = 22533;
        public const int GAME_ANS_GUILDWAR_MATCHING_SELECT            = 22534;
        public const int GAME_ANS_GUILD_WAR_RECORD                    = 22535;
        public const int GAME_ANS_GUILD_WAR_FIGHT_RECORD_MYGUILD      = 22536;
        public const int GAME_ANS_GUILD_WAR_FIGHT_RECORD_OPPONENT     = 22537;
        public const int GAME_ANS_MISSION_STATUS                      = 22538;
        public const int GAME_ANS_MISSION_REWARD                      = 22539;
        public const int GAME_ANS_MISSION_FREE_REWARD                 = 22540;
        public const int GAME_ANS_CHANCESHOP_LIMIT_CHECK              = 22541;
        /// <summary>
        /// Resumes at 22549 after 22541, the same gap of eight as the requests have from 21527 to
        /// 21535.
        /// </summary>
        public const int GAME_ANS_GUILD_WAR_LEAGUE_ROUND_INFO         = 22549;
        public const int GAME_ANS_GUILD_WAR_LEAGUE_RANK               = 22550;
        public const int GAME_ANS_GUILD_WAR_LEAGUE_REWARD             = 22551;
        public const int GAME_ANS_DAILY_BONUS_INFO                    = 22552;
        public const int GAME_ANS_DAILY_TIME_BONUS_REWARD             = 22553;
        public const int GAME_ANS_CUSTOM_MATCH_LIST                   = 22554;
        public const int GAME_ANS_CUSTOM_MATCH_HOSTING                = 22555;
        public const int GAME_ANS_CUSTOM_MATCH_JOIN_ENTRY             = 22556;
        public const int GAME_ANS_CUSTOM_MATCH_ANTEROOM_CREATE        = 22557;
        public const int GAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN          = 22558;
        public const int GAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN = 22559;
        public const int GAME_ANS_CUSTOM_MATCH_START_MATCHING         = 22560;
        public const int GAME_ANS_CUSTOM_MATCH_RANKING                = 22561;
        public const int GAME_ANS_CUSTOM_MATCH_RANKING_GUILD          = 22562;
        public const int GAME_ANS_CUSTOM_MATCH_ROOM_JOIN              = 22563;
        public const int GAME_ANS_CUSTOM_MATCH_FINISH_LIST            = 22564;
        /// <summary>
        /// Follows the skipped 22565, matching the skipped request 21551.
        /// </summary>
        public const int GAME_ANS_CUSTOM_MATCH_LOBBY_ENTER            = 22566;
        public const int GAME_ANS_CUSTOM_MATCH_LOBBY_LEAVE            = 22567;
        public const int GAME_ANS_CUSTOM_MATCH_LOBBY_USER             = 22568;
        public const int GAME_ANS_HOLE_OF_FAME_MY_DATA                = 22569;
        public const int GAME_ANS_HOLE_OF_FAME_MEMBER_LIST            = 22570;
        public const int GAME_ANS_HOLE_OF_FAME_MEMBER_DETAIL          = 22571;
        public const int GAME_ANS_HOLE_OF_FAME_REWARD                 = 22572;
        public const int GAME_ANS_ITEM_COMBINE                        = 22573;
        public const int GAME_ANS_LEVEL_REWARD_INFO                   = 22574;
        public const int GAME_ANS_TEAM_EVENT_INFO                     = 22575;
        public const int GAME_ANS_TEAM_EVENT_JOIN_TEAM                = 22576;
        public const int GAME_ANS_TEAM_EVENT_BEFORE_MISSION           = 22577;
        public const int GAME_ANS_TEAM_EVENT_INDIVIDUAL_REWARD        = 22578;
        public const int GAME_ANS_LEVEL_REWARD_GAIN                   = 22602;
        public const int GAME_ANS_KEEPALIVE_ROUNDING                  = 22603;
        public const int GAME_ANS_PVP_MATCH_INFO                      = 22604;
        public const int GAME_ANS_PVP_PLAY_RESULT                     = 22605;
        /// <summary>
        /// Last paired answer: 22606 − 1014 = 21592.
        /// </summary>
        public const int GAME_ANS_FACEBOOK_FRIEND_REWARD              = 22606;
        /// <summary>
        /// 22607 and 22608 are skipped. This code and the next have no request partner, since 22609
        /// − 1014 = 21595 and 22610 − 1014 = 21596 are not request codes in this class.
        /// </summary>
        public const int GAME_ANS_ROOM_OBSERVER_TRESPASS              = 22609;
        public const int GAME_ANS_FRIENDLY_MATCH_ROOM_WAITPLAYERJOIN  = 22610;

        // notices
        public const int GAME_NOT_ICON_GAIN                           = 23400;
        /// <summary>
        /// Notices fill one unbroken run of thirteen codes, 23400 to 23412. None pairs with a
        /// request by the 1014 offset, because 23400 − 1014 = 22386 lies outside the request range.
        /// </summary>
        public const int GAME_NOT_HOLE_OF_FAME_REWARD                 = 23401;
        public const int GAME_NOT_MATCH_START_MATCHING                = 23402;
        public const int GAME_NOT_MATCH_MATCHING_COMPLETE             = 23403;
        /// <summary>
        /// The same suffix also names a request and an answer taken from the enums. This notice is
        /// a third code, separate from both.
        /// </summary>
        public const int GAME_NOT_GAME_SHOT_TIMEOVER                  = 23404;
        public const int GAME_NOT_TEAM_INFO                           = 23405;
        public const int GAME_NOT_FRIEND_REQUEST                      = 23406;
        public const int GAME_NOT_RECV_MAIL                           = 23407;
        public const int GAME_NOT_LEVEL_REWARD_INFO                   = 23408;
        public const int GAME_NOT_MISSION_COMPLETE                    = 23409;
        public const int GAME_NOT_ROOM_KICKOUT_OBSERVER               = 23410;
        public const int GAME_NOT_USER_BLOCK_INFO                     = 23411;
        public const int GAME_NOT_PVP_LAST_CHANCE                     = 23412;

        // error codes carried in an answer's err field
        public enum ERR_HUD_ID_LIST
        {
            /// <summary>
            /// The only member, set explicitly to 1001. A member added after it without an
            /// initializer would take 1002. Comparing it with an int err field needs a cast,
            /// because C# enums do not convert to int implicitly.
            /// </summary>
            ERR_GUILD_NO_GUILDWAR_RESULT = 1001,
        }
    }
}
