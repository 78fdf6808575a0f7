/*
 * Fills m_dicPacketHandler, the table that turns a received message id into the CNetwork method
 * that processes it, with one Add per id. Ids are given either as integer literals or as named
 * constants and enum members cast to int, so every key ends up in one integer space whatever
 * defines it. A few methods are registered under two ids, so one handler serves both messages.
 * Entries are only added, never replaced or removed: the table has to be filled before any lookup
 * can find a handler, and each id may be registered once.
 */
using Interface;
using NetMessage;

public partial class CNetwork : Singleton<CNetwork>
{
    /// <summary>
    /// The answer and notice ids and their handlers, one line per handler of the CNetwork parts;
    /// each id is the one its message class reads (the class's own code, whatever numbering its
    /// part follows).
    /// </summary>
    private void InitPacketHandler()
    {
        // CNetwork.Login.cs
        m_dicPacketHandler.Add(12001,                                             OnAuthAnsConnect);                             // sAUTH_ANS_CONNECT
        // Entries go in through Add rather than the indexer. If m_dicPacketHandler is the standard
        // generic Dictionary, a repeated key throws ArgumentException, and every Add after it in
        // this sequence is skipped. Calling InitPacketHandler a second time on the same table
        // would then fail at the very first key, 12001.
        m_dicPacketHandler.Add(12003,                                             OnAuthAnsBindAccountInfo);                     // sAUTH_ANS_BIND_ACCOUNT_INFO
        // Literal game-answer ids here sit in the 22000s (22002) and literal game-notice ids in
        // the 23000s (23096 below), while the two AUTH answers use 12001 and 12003. The trailing
        // labels follow the same ANS/NOT split, which gives a quick check when a new literal is
        // added.
        m_dicPacketHandler.Add(22002,                                             OnGameAnsLoginAuth);                           // sGAME_ANS_LOGIN_AUTH
        // Every method passed here must convert to the table's value delegate type, so all
        // handlers share one parameter list and return type. A handler with a different signature
        // fails to compile at its own Add line.
        m_dicPacketHandler.Add(22005,                                             OnGameAnsCharInfo);                            // sGAME_ANS_CHAR_INFO
        // 23096 and 23097 (the fashion notice further down) are adjacent keys bound to different
        // methods. A mistyped literal that lands on an unused id leaves the message unrouted, and
        // one that lands on a neighbour's id collides with that neighbour.
        m_dicPacketHandler.Add(23096,                                             OnGameNotFashionSlotInfo);                     // sGAME_NOT_FASHIONSLOT_INFO
        // Ids are stored exactly as given. Nothing here checks that a literal matches the id its
        // message class reads, so the two have to be kept in step by hand whenever either side
        // changes.
        m_dicPacketHandler.Add(23117,                                             OnGameNotSkillInfo);                           // sGAME_NOT_SKILL_INFO

        // CNetwork.Core.cs
        m_dicPacketHandler.Add((int)eSERVER_GAME_ANS.GAME_ANS_KEEPALIVE,          OnGameAnsKeepAlive);                           // sGAME_REQ_KEEPALIVE answer

        // CNetwork.InventoryAndEnchant.cs
        m_dicPacketHandler.Add(22130,                                             OnGameAnsUseBuy);                              // sGAME_ANS_USE_BUY
        // Buy answers are keyed per item kind, each to its own method: 22130 use items, 22137
        // here, 22116 clubs, 22126 golf bags, 22380 covers and 22136 use-function items.
        m_dicPacketHandler.Add(22137,                                             OnGameAnsEtcBuy);                              // sGAME_ANS_ETC_BUY
        // No fixed offset links a CORVER id to its CLUB counterpart. Sell is 22381 against 22117
        // and equip is 22382 against 22120, and all the cover ids in this table fall between 22380
        // and 22389. Each id therefore has to be looked up on its own, not computed from its
        // sibling.
        m_dicPacketHandler.Add(22381,                                             OnGameAnsCorverSell);                          // sGAME_ANS_CORVER_SELL
        m_dicPacketHandler.Add(22117,                                             OnGameAnsClubSell);                            // sGAME_ANS_CLUB_SELL
        m_dicPacketHandler.Add(22382,                                             OnGameAnsCorverEquip);                         // sGAME_ANS_CORVER_EQUIP
        // Equip and release are separate messages with separate handlers for every item kind:
        // 22382/22383 for covers, 22120/22121 for clubs, 22132/22133 for use items and 22128/22129
        // for golf bags.
        m_dicPacketHandler.Add(22120,                                             OnGameAnsClubEquip);                           // sGAME_ANS_CLUB_EQUIP
        m_dicPacketHandler.Add(22383,                                             OnGameAnsCorverRelease);                       // sGAME_ANS_CORVER_RELEASE
        m_dicPacketHandler.Add(22121,                                             OnGameAnsClubRelease);                         // sGAME_ANS_CLUB_RELEASE
        m_dicPacketHandler.Add(22132,                                             OnGameAnsUseEquip);                            // sGAME_ANS_USE_EQUIP
        m_dicPacketHandler.Add(22133,                                             OnGameAnsUseRelease);                          // sGAME_ANS_USE_RELEASE
        // Fee, cover and club rank enchants each have their own answer id (22193, 22384, 22194)
        // and handler. The material variants registered just below reuse these same three methods.
        m_dicPacketHandler.Add(22193,                                             OnGameAnsFeeEnchantRank);                      // sGAME_ANS_FEE_ENCHANT_RANK
        m_dicPacketHandler.Add(22384,                                             OnGameAnsCorverEnchantRank);                   // sGAME_ANS_CORVER_ENCHANT_RANK
        m_dicPacketHandler.Add(22194,                                             OnGameAnsClubEnchantRank);                     // sGAME_ANS_CLUB_ENCHANT_RANK
        // The enchants with a material item (the *_ENCHANT_RANK_MATERIAL requests) are answered in the form of the rank enchants.
        m_dicPacketHandler.Add(22376,                                             OnGameAnsFeeEnchantRank);                      // FEE_ENCHANT_RANK_MATERIAL
        // OnGameAnsCorverEnchantRank now has two keys, 22384 and 22389. Any change to how that
        // method reads its message has to suit both answers, because the table hands it either
        // one.
        m_dicPacketHandler.Add(22389,                                             OnGameAnsCorverEnchantRank);                   // CORVER_ENCHANT_RANK_MATERIAL
        // 22194 and 22377 both reach OnGameAnsClubEnchantRank. Two keys may share one value, but
        // two values may not share one key. Golf bags follow the same pattern with 22304 and
        // 22378.
        m_dicPacketHandler.Add(22377,                                             OnGameAnsClubEnchantRank);                     // CLUB_ENCHANT_RANK_MATERIAL

        // CNetwork.PvpTournamentAndPackages.cs
        m_dicPacketHandler.Add(22475,                                             OnGameAnsGmsNotice);                           // sGAME_ANS_GMS_NOTICE
        // Ids named through PktFuncInfo share the key space with the literals. A new literal has
        // to be checked against these constants' values as well, because a clash only shows up
        // when this method runs.
        m_dicPacketHandler.Add(PktFuncInfo.STH_ANS_PVPTOURNAMENT_INFO,            OnGameAnsPvptournamentInfo);                   // sGAME_ANS_PVPTOURNAMENT_INFO
        m_dicPacketHandler.Add(PktFuncInfo.STH_ANS_PVPTOURNAMENT_ENTRY,           OnGameAnsPvptournamentEntry);                  // sGAME_ANS_PVPTOURNAMENT_ENTRY
        m_dicPacketHandler.Add(PktFuncInfo.STH_ANS_PVPTOURNAMENT_SCHEDULE,        OnGameAnsPvptournamentSchedule);               // sGAME_ANS_PVPTOURNAMENT_SCHEDULE
        m_dicPacketHandler.Add(PktFuncInfo.STH_ANS_PVPTOURNAMENT_ROOM_INFO,       OnGameAnsPvptournamentRoomInfo);               // sGAME_ANS_PVPTOURNAMENT_ROOM_INFO
        // 22477, 22479 and 22478 are added out of numeric order. Lookup goes by key, so the order
        // of the Add calls does not affect which method an id reaches, and entries can be grouped
        // by feature instead of sorted.
        m_dicPacketHandler.Add(22477,                                             OnGameAnsPackageLimitInfo);                    // sGAME_ANS_PACKAGE_LIMIT_INFO
        m_dicPacketHandler.Add(22479,                                             OnGameAnsPackageLinkInfo);                     // sGAME_ANS_PACKAGE_LINK_INFO
        m_dicPacketHandler.Add(22478,                                             OnGameAnsPackageLimitStock);                   // sGAME_ANS_PACKAGE_LIMIT_STOCK
        // 23238 is a notice placed among answers. Grouping in this method follows topic, not
        // whether an id is an answer or a notice.
        m_dicPacketHandler.Add(23238,                                             OnGameNotLuckypackGain);                       // sGAME_NOT_LUCKYPACK_GAIN
        // Define supplies another set of named ids. Like the PktFuncInfo, PROTOCOL, GameErrOffset
        // and CONST_PACKITEM ids, each only has to yield an integer distinct from every other key.
        m_dicPacketHandler.Add(Define.dGAME_ANS_DAILY_BONUS_INFO,                 OnGameAnsDailyBonusInfo);                      // sGAME_ANS_DAILY_BONUS_INFO
        m_dicPacketHandler.Add(Define.dGAME_ANS_DAILY_TIME_BONUS_REWARD,          OnGameAnsDailyTimeBonusReward);                // sGAME_ANS_DAILY_TIME_BONUS_REWARD
        // The pvp choice exchange spans three ids: the start notice 23019, the choice notice 23020
        // and the answer 22035 just below. Each goes to its own handler, so this table imposes no
        // order between them.
        m_dicPacketHandler.Add(23019,                                             OnGameNotGamePvpChoiceStart);                  // sGAME_NOT_GAME_PVP_CHOICE_START
        m_dicPacketHandler.Add(23020,                                             OnGameNotGamePvpChoice);                       // sGAME_NOT_GAME_PVP_CHOICE
        m_dicPacketHandler.Add(22035,                                             OnGameAnsGamePvpChoice);                       // sGAME_ANS_GAME_PVP_CHOICE

        // CNetwork.PvpAndSponsorship.cs
        m_dicPacketHandler.Add(22476,                                             OnGameAnsPvpRoomInfo);                         // sGAME_ANS_PVP_ROOM_INFO
        // 22326 is a literal, while the previous-ranking and ranking-reward ids beside it are
        // PktFuncInfo constants. Mixing the two forms works as long as the resulting integers
        // differ.
        m_dicPacketHandler.Add(22326,                                             OnGameAnsPvPRanking);                          // sGAME_ANS_PVP_RANKING
        m_dicPacketHandler.Add(PktFuncInfo.STH_ANS_PVP_BEFORE_RANKING,            OnGameAnsPvPBeforeRanking);                    // sGAME_ANS_PVP_BEFORE_RANKING
        m_dicPacketHandler.Add(PktFuncInfo.STH_ANS_PVP_RANKING_REWARD,            OnGameAnsPvpRankingReward);                    // sGAME_ANS_PVP_RANKING_REWARD
        m_dicPacketHandler.Add(23232,                                             OnGameNotPvPInfo);                             // sGAME_NOT_PVP_INFO
        // PROTOCOL constants are passed without a cast, so they already have a type the key
        // accepts. Enum members such as GameErrOffset need the explicit (int) cast, as on the next
        // line.
        m_dicPacketHandler.Add(PROTOCOL.GAME_NOT_PVP_LAST_CHANCE,                 OnGameNotPvPLastChance);                       // GAME_NOT_PVP_LAST_CHANCE
        // The (int) cast yields the enum member's underlying value. Renumbering GameErrOffset
        // therefore changes which message reaches OnGameAnsPvpMatchInfo, even though this line
        // stays the same.
        m_dicPacketHandler.Add((int)GameErrOffset.ANS_PVP_MATCH_INFO,             OnGameAnsPvpMatchInfo);                        // sGAME_ANS_PVP_MATCH_INFO
        m_dicPacketHandler.Add((int)GameErrOffset.ANS_PVP_PLAY_RESULT,            OnGameAnsPvpPlayResult);                       // sGAME_ANS_PVP_PLAY_RESULT
        // The sponsorship answers here are 22416 to 22418 and 22429 to 22438. 22433, 22434 and
        // 22435 are taken by chance shop, in-app and item skill-up answers, so that band is not
        // reserved for one feature.
        m_dicPacketHandler.Add(22416,                                             OnGameAnsSponsorshipCurrentPeriod);            // sGAME_ANS_SPONSORSHIP_CURRENT_PERIOD
        m_dicPacketHandler.Add(22417,                                             OnGameAnsSponsorshipWaitingperiodInfo);        // sGAME_ANS_SPONSORSHIP_WAITINGPERIOD_INFO
        m_dicPacketHandler.Add(22418,                                             OnGameAnsSponsorshipSelectingperiodInfo);      // sGAME_ANS_SPONSORSHIP_SELECTINGPERIOD_INFO
        m_dicPacketHandler.Add(22429,                                             OnGameAnsSponsorshipObservationperiodInfo);    // sGAME_ANS_SPONSORSHIP_OBSERVATIONPERIOD_INFO
        m_dicPacketHandler.Add(22430,                                             OnGameAnsSponsorshipSelectSponsee);            // sGAME_ANS_SPONSORSHIP_SELECT_SPONSEE
        m_dicPacketHandler.Add(22436,                                             OnGameAnsSponsorshipRewardinfo);               // sGAME_ANS_SPONSORSHIP_REWARDINFO
        m_dicPacketHandler.Add(22437,                                             OnGameAnsSponsorshipSpecialsponsorRewardinfo); // sGAME_ANS_SPONSORSHIP_SPECIALSPONSOR_REWARDINFO
        m_dicPacketHandler.Add(22438,                                             OnGameAnsSponsorshipRankingList);              // sGAME_ANS_SPONSORSHIP_RANKING_LIST

        // CNetwork.Guild.cs
        m_dicPacketHandler.Add(22399,                                             OnGameAnsMyGuildInfo);                         // sGAME_ANS_MY_GUILD_INFO
        // Guild ids 22399 to 22405 are consecutive and each keyed to one method. 22412 (master
        // change), 22505 (recommendations) and 22543 to 22545 (missions and shop) extend the same
        // feature outside that run.
        m_dicPacketHandler.Add(22400,                                             OnGameAnsGuildCreate);                         // sGAME_ANS_GUILD_CREATE
        m_dicPacketHandler.Add(22401,                                             OnGameAnsGuildJoin);                           // sGAME_ANS_GUILD_JOIN
        m_dicPacketHandler.Add(22402,                                             OnGameAnsGuildLeave);                          // sGAME_ANS_GUILD_LEAVE
        m_dicPacketHandler.Add(22403,                                             OnGameAnsGuildMemberList);                     // sGAME_ANS_GUILD_MEMBER_LIST
        m_dicPacketHandler.Add(22404,                                             OnGameAnsGuildList);                           // sGAME_ANS_GUILD_LIST
        m_dicPacketHandler.Add(22405,                                             OnGameAnsGuildInfo);                           // sGAME_ANS_GUILD_INFO
        m_dicPacketHandler.Add(22412,                                             OnGameAnsGuildMasterChange);                   // sGAME_ANS_GUILD_MASTER_CHANGE
        m_dicPacketHandler.Add(22505,                                             OnGameAnsRecommendGuildList);                  // sGAME_ANS_RECOMMEND_GUILD_LIST
        // Shop info (22544) and shop buy (22545) are separate keys, so a purchase answer never
        // reaches the info handler.
        m_dicPacketHandler.Add(22544,                                             OnGameAnsGuildShopInfo);                       // sGAME_ANS_GUILD_SHOP_INFO
        m_dicPacketHandler.Add(22545,                                             OnGameAnsGuildShopBuy);                        // sGAME_ANS_GUILD_SHOP_BUY
        m_dicPacketHandler.Add(22543,                                             OnGameAnsGuildMissionInfo);                    // sGAME_ANS_GUILD_MISSION_INFO

        // CNetwork.MailAndCompose.cs
        m_dicPacketHandler.Add(22597,                                             OnGameAnsSendMailInfo);                        // sGAME_ANS_SEND_MAIL_INFO
        // Mail ids come in two runs here: 22206 to 22210, and 22596 to 22599 with the login-id
        // check 22600 next to them.
        m_dicPacketHandler.Add(22598,                                             OnGameAnsTinyMailinfo);                        // sGAME_ANS_TINY_MAILINFO
        m_dicPacketHandler.Add(22599,                                             OnGameAnsDeleteMailAll);                       // sGAME_ANS_DELETE_MAIL_ALL
        m_dicPacketHandler.Add(22600,                                             OnGameAnsCheckLoginid);                        // sGAME_ANS_CHECK_LOGINID
        // Single delete (22208) and delete-all (22599) are different keys with different methods.
        // So are single mail receipt (22209) and the all-mail money receipt (22596).
        m_dicPacketHandler.Add(22206,                                             OnGameAnsOpenMailbox);                         // sGAME_ANS_OPEN_MAILBOX
        m_dicPacketHandler.Add(22207,                                             OnGameAnsReadMail);                            // sGAME_ANS_READ_MAIL
        m_dicPacketHandler.Add(22208,                                             OnGameAnsDeleteMail);                          // sGAME_ANS_DELETE_MAIL
        m_dicPacketHandler.Add(22209,                                             OnGameAnsRecvMailItem);                        // sGAME_ANS_RECV_MAILITEM
        // The received-mail notice uses a PROTOCOL constant rather than a 23000s literal, so its
        // value cannot be compared with the neighbouring literals by eye.
        m_dicPacketHandler.Add(PROTOCOL.GAME_NOT_RECV_MAIL,                       OnGameNotRecvMail);                            // sGAME_NOT_RECV_MAIL
        m_dicPacketHandler.Add(22210,                                             OnGameAnsSendMail);                            // sGAME_ANS_SEND_MAIL
        m_dicPacketHandler.Add(22596,                                             OnGameAnsRecvAllMailMoney);                    // sGAME_ANS_RECV_ALL_MAIL_MONEY
        // CONST_PACKITEM members are cast to int like the other enums. The member's value, not its
        // name, becomes the key.
        m_dicPacketHandler.Add((int)CONST_PACKITEM.PM_GAME_ANS_SELECT_LANGUAGE,   OnGameAnsSelectLanguage);                      // sGAME_ANS_SELECT_LANGUAGE
        // The handler is bound by its exact name OnGAMENOTGAMESHOTCELEBRATION. Renaming the method
        // means changing this line too, or the call no longer compiles.
        m_dicPacketHandler.Add(23413,                                             OnGAMENOTGAMESHOTCELEBRATION);                 // sGAME_NOT_GAME_SHOT_CELEBRATION
        m_dicPacketHandler.Add((int)CONST_PACKITEM.PM_GAME_ANS_EVENT_BUFF_INFO,   OnGameAnsEventBuffDBInfo);                     // sGAME_ANS_EVENT_BUFF_INFO
        // 22023 is a room-list answer grouped with the mail and compose entries. Only its value
        // decides which method the table returns.
        m_dicPacketHandler.Add(22023,                                             OnGameAnsWaitConventionRoomList);              // sGAME_ANS_WAIT_CONVENTION_ROOM_LIST
        m_dicPacketHandler.Add(22317,                                             OnGameAnsReviewReward);                        // sGAME_ANS_REVIEW_REWARD
        m_dicPacketHandler.Add(22319,                                             OnGameAnsSendEMOTICON);                        // sGAME_ANS_SEND_EMOTICON
        // Emoticon traffic uses three keys: 22319 (SEND_EMOTICON answer), 23414 (SEND_EMOTICON
        // notice) and 22321 (SEND_EMOTICON_TO_USER answer), each with its own method.
        m_dicPacketHandler.Add(23414,                                             OnGameNotSendEMOTICON);                        // sGAME_NOT_SEND_EMOTICON
        m_dicPacketHandler.Add(22321,                                             OnGameAnsSendEmoticonToUser);                  // sGAME_ANS_SEND_EMOTICON_TO_USER
        m_dicPacketHandler.Add(23197,                                             OnGameNotAnnounce);                            // sGAME_NOT_ANNOUNCE
        m_dicPacketHandler.Add(22325,                                             OnGameAnsCelebServAlarm);                      // sGAME_ANS_CELEB_SERV_ALARM
        m_dicPacketHandler.Add(22335,                                             OnGameAnsEventBarInfo);                        // sGAME_ANS_EVENTBAR_INFO
        m_dicPacketHandler.Add(22336,                                             OnGameAnsEventBarRewardReceive);               // sGAME_ANS_EVENTBAR_REWARD_RECEIVE
        m_dicPacketHandler.Add(22386,                                             OnGameAnsCorverCompose);                       // sGAME_ANS_CORVER_COMPOSE
        // Compose answers exist per item kind: 22386 covers, 22355 clubs and 22356 golf bags. Each
        // kind has its own restore answer (22387, 22360, 22359); the golf bag restore is added in
        // the following group rather than beside its compose.
        m_dicPacketHandler.Add(22355,                                             OnGameAnsClubCompose);                         // sGAME_ANS_CLUB_COMPOSE
        m_dicPacketHandler.Add(22360,                                             OnGameAnsClubComposeRestore);                  // sGAME_ANS_CLUB_COMPOSE_RESTORE
        m_dicPacketHandler.Add(22356,                                             OnGameAnsGolfbagCompose);                      // sGAME_ANS_GOLFBAG_COMPOSE
        m_dicPacketHandler.Add(22387,                                             OnGameAnsCorverComposeRestore);                // sGAME_ANS_CORVER_COMPOSE_RESTORE

        // CNetwork.TrophyAndDailyMissionEvent.cs
        m_dicPacketHandler.Add(22359,                                             OnGameAnsGolfBagComposeRestore);               // sGAME_ANS_GOLFBAG_COMPOSE_RESTORE
        // Trophy ids are 22351 info, 22352 reward, 22601 reward-all, 22370 buy and the 23415 gain
        // notice. Claiming one reward and claiming all go through different methods.
        m_dicPacketHandler.Add(22351,                                             OnGameAnsTrophyInfo);                          // sGAME_ANS_TROPHY_INFO
        m_dicPacketHandler.Add(22352,                                             OnGameAnsTrophyReward);                        // sGAME_ANS_TROPHY_REWARD
        m_dicPacketHandler.Add(23415,                                             OnGameNotGainTrophy);                          // sGAME_NOT_GAIN_TROPHY
        m_dicPacketHandler.Add(22601,                                             OnGameAnsTrophyRewardAll);                     // sGAME_ANS_TROPHY_REWARD_ALL
        m_dicPacketHandler.Add(22364,                                             OnGameAnsItemExperienceCheck);                 // sGAME_ANS_ITEM_EXPERIENCE_CHECK
        m_dicPacketHandler.Add(22365,                                             OnGameAnsCouponEventInfo);                     // sGAME_ANS_COUPON_EVENT_INFO
        m_dicPacketHandler.Add(22366,                                             OnGameAnsCouponRegist);                        // sGAME_ANS_COUPON_REGIST
        m_dicPacketHandler.Add(22368,                                             OnGameAnsGameRecordUpdate);                    // sGAME_ANS_GAME_RECORD_UPDATE
        m_dicPacketHandler.Add(22369,                                             OnGameAnsGameRecordCourseUpdate);              // sGAME_ANS_GAME_RECORD_COURSE_UPDATE
        // The sponsor2 ids 22453 to 22455 are separate from the sponsorship ids between 22416 and
        // 22438, so the two sponsor features share no handlers.
        m_dicPacketHandler.Add(22453,                                             OnGameAnsSponsor2Info);                        // sGAME_ANS_SPONSOR2_INFO
        m_dicPacketHandler.Add(22454,                                             OnGameAnsSponsor2Contract);                    // sGAME_ANS_SPONSOR2_CONTRACT
        m_dicPacketHandler.Add(22455,                                             OnGameAnsSponsor2End);                         // sGAME_ANS_SPONSOR2_END
        // Daily mission ids 22393 to 22398 are added out of order, with 22396 before 22395. Any
        // order works because each Add stores its own key.
        m_dicPacketHandler.Add(22393,                                             OnGameAnsDailyMissionState);                   // sGAME_ANS_DAILY_MISSION_STATE
        m_dicPacketHandler.Add(22394,                                             OnGameAnsDailyMissionStart);                   // sGAME_ANS_DAILY_MISSION_START
        m_dicPacketHandler.Add(22396,                                             OnGameAnsDailyMissionInfo);                    // sGAME_ANS_DAILY_MISSION_INFO
        m_dicPacketHandler.Add(22395,                                             OnGameAnsDailyMissionGiveUp);                  // sGAME_ANS_DAILY_MISSION_GIVE_UP
        m_dicPacketHandler.Add(22397,                                             OnGameAnsDailyMissionGetReward);               // sGAME_ANS_DAILY_MISSION_GET_REWARD
        m_dicPacketHandler.Add(22398,                                             OnGameAnsDailyMissionGetWholeReward);          // sGAME_ANS_DAILY_MISSION_GET_WHOLE_REWARD
        m_dicPacketHandler.Add(22414,                                             OnGameAnsEventBalloonInfo);                    // sGAME_ANS_EVENT_BALLOON_INFO
        m_dicPacketHandler.Add(22415,                                             OnGameAnsEventBalloonReward);                  // sGAME_ANS_EVENT_BALLOON_REWARD
        // 22460 sits between the sponsor2 ids and the first guild war id 22461 and belongs to
        // neither. The label, not the numeric neighbourhood, tells what an id is.
        m_dicPacketHandler.Add(22460,                                             OnGameAnsAiChange);                            // sGAME_ANS_AI_CHANGE

        // CNetwork.DailyMissionAndTeamEvent.cs
        m_dicPacketHandler.Add(PROTOCOL.GAME_ANS_GAME_HOLE_READY,                 OnGameAnsGameHoleReady);                       // sGAME_ANS_GAME_HOLE_READY
        // 17001 is the only id in the 17000s here. Its CDN label puts it in a family of its own,
        // yet it shares the same table and must not equal any game, chat or auth id.
        m_dicPacketHandler.Add(17001,                                             OnCdnAnsCdnVerInfo);                           // sCDN_ANS_CDN_VER_INFO
        // Eight consecutive entries take their ids from GameErrOffset members cast to int. The
        // enum's member values therefore decide the routing of this whole block.
        m_dicPacketHandler.Add((int)GameErrOffset.MISSION_INFO_ANS,               OnGameAnsMissionInfo);                         // sGAME_ANS_MISSION_INFO
        // MISSION_SET_ANS is bound to OnGameAnsMissionStatus. The member name and the handler name
        // differ, so match them by this line rather than by name.
        m_dicPacketHandler.Add((int)GameErrOffset.MISSION_SET_ANS,                OnGameAnsMissionStatus);                       // sGAME_ANS_MISSION_STATUS
        // MISSION_COMPLETE feeds a notice handler although it comes from the same enum as the
        // answers around it. The enum's members are not split into answers and notices.
        m_dicPacketHandler.Add((int)GameErrOffset.MISSION_COMPLETE,               OnGameNotMissionComplete);                     // sGAME_NOT_MISSION_COMPLETE
        m_dicPacketHandler.Add((int)GameErrOffset.MISSION_REWARD_ANS,             OnGameAnsMissionReward);                       // sGAME_ANS_MISSION_REWARD
        m_dicPacketHandler.Add((int)GameErrOffset.FREE_MISSION_REWARD_ANS,        OnGameAnsMissionFreeReward);                   // sGAME_ANS_MISSION_FREE_REWARD
        m_dicPacketHandler.Add((int)GameErrOffset.GAME_NOT_LEVEL_REWARD_INFO,     OnGameNotLevelRewardInfo);                     // sGAME_NOT_LEVEL_REWARD_INFO
        m_dicPacketHandler.Add((int)GameErrOffset.LEVEL_REWARD_ANS,               OnGameAnsLevelRewardInfo);                     // sGAME_ANS_LEVEL_REWARD_INFO
        m_dicPacketHandler.Add((int)GameErrOffset.LEVEL_REWARD_GAIN_ANS,          OnGameAnsLevelRewardGain);                     // sGAME_ANS_LEVEL_REWARD_GAIN
        // The first three team event ids come from Define, while the individual reward id 22578 is
        // a literal. Both forms end up as plain integer keys in the same table.
        m_dicPacketHandler.Add(Define.dGAME_ANS_TEAM_EVENT_INFO,                  OnGameAnsTeamEventInfo);                       // sGAME_ANS_TEAM_EVENT_INFO
        m_dicPacketHandler.Add(Define.dGAME_ANS_TEAM_EVENT_BEFORE_MISSION,        OnGameAnsTeamEventBeforeMission);              // sGAME_ANS_TEAM_EVENT_BEFORE_MISSION
        m_dicPacketHandler.Add(Define.dGAME_ANS_TEAM_EVENT_JOIN_TEAM,             OnGameAnsTeamEventJoinTeam);                   // sGAME_ANS_TEAM_EVENT_JOIN_TEAM
        m_dicPacketHandler.Add(22578,                                             OnGameAnsTeamEventIndividualReward);           // sGAME_ANS_TEAM_EVENT_INDIVIDUAL_REWARD
        m_dicPacketHandler.Add(23246,                                             OnGameNotTermBasedMembershipInfo);             // sGAME_NOT_TERM_BASED_MEMBERSHIP_INFO
        // Boost ids run from 22581 to 22587. Ticket receipt (22587) is listed first, and patron,
        // rank and patron-reward ids (22583 to 22586) continue in the next group. Listing order
        // and grouping play no part in lookup.
        m_dicPacketHandler.Add(22587,                                             OnGameAnsBoostTicketRecv);                     // sGAME_ANS_BOOST_TICKET_RECV
        m_dicPacketHandler.Add(22581,                                             OnGameAnsBoostInfo);                           // sGAME_ANS_BOOST_INFO
        m_dicPacketHandler.Add(22582,                                             OnGameAnsBoostAttend);                         // sGAME_ANS_BOOST_ATTEND

        // CNetwork.CustomMatchAndChat.cs
        m_dicPacketHandler.Add(22583,                                             OnGameAnsBoostPatron);                         // sGAME_ANS_BOOST_PATRON
        m_dicPacketHandler.Add(22584,                                             OnGameAnsBoostRankInfo);                       // sGAME_ANS_BOOST_RANK_INFO
        m_dicPacketHandler.Add(22585,                                             OnGameAnsBoostMyPatronInfo);                   // sGAME_ANS_BOOST_MY_PATRON_INFO
        m_dicPacketHandler.Add(22586,                                             OnGameAnsBoostRecvPatronReward);               // sGAME_ANS_BOOST_RECV_PATRON_REWARD
        // Custom match answers span 22554 to 22567, plus the Define lobby-user id and the notices
        // 23402 and 23403. Lobby enter and leave (22566, 22567) are added first, and the rest of
        // the feature follows further down.
        m_dicPacketHandler.Add(22566,                                             OnGameAnsCustomMatchLobbyEnter);               // sGAME_ANS_CUSTOM_MATCH_LOBBY_ENTER
        m_dicPacketHandler.Add(22567,                                             OnGameAnsCustomMatchLobbyLeave);               // sGAME_ANS_CUSTOM_MATCH_LOBBY_LEAVE
        m_dicPacketHandler.Add(22554,                                             OnGameAnsCustomMatchList);                     // sGAME_ANS_CUSTOM_MATCH_LIST
        m_dicPacketHandler.Add(22555,                                             OnGameAnsCustomMatchHosting);                  // sGAME_ANS_CUSTOM_MATCH_HOSTING
        m_dicPacketHandler.Add(22557,                                             OnGameAnsCustomMatchAnteroomCreate);           // sGAME_ANS_CUSTOM_MATCH_ANTEROOM_CREATE
        // Chat ids come from eSERVER_CHAT_ANS and eSERVER_CHAT_NOT, and the keepalive id comes
        // from eSERVER_GAME_ANS. After the int cast they all share one key space with the
        // literals, so members of different enums must not produce the same value.
        m_dicPacketHandler.Add((int)eSERVER_CHAT_ANS.CHAT_ANS_CONNECT,            OnChatAnsConnect);                             // sCHAT_ANS_CONNECT
        m_dicPacketHandler.Add((int)eSERVER_CHAT_ANS.CHAT_ANS_CHAT_MESSAGE,       OnChatAnsChatMessage);                         // sCHAT_ANS_CHAT_MESSAGE
        m_dicPacketHandler.Add((int)eSERVER_CHAT_NOT.CHAT_NOT_NORMAL_MESSAGE,     OnChatNotNormalMessage);                       // sCHAT_NOT_CHAT_MESSAGE
        m_dicPacketHandler.Add((int)eSERVER_CHAT_ANS.CHAT_ANS_CHATROOM_MOVE,      OnChatAnsChatroomMove);                        // sCHAT_ANS_CHATROOM_MOVE
        // The cheat notices 23067, 23069, 23135 and 23068 are keyed individually, each to its own
        // method, and 22322 is the cheat-state answer.
        m_dicPacketHandler.Add(23067,                                             OnGameNotCheatMoney);                          // sGAME_NOT_CHEAT_MONEY
        m_dicPacketHandler.Add(23069,                                             OnGameNotCheatLevelUp);                        // sGAME_NOT_CHEAT_LEVELUP
        m_dicPacketHandler.Add(23135,                                             OnGameNotCheatGrade);                          // sGAME_NOT_CHEAT_GRADE
        m_dicPacketHandler.Add(23068,                                             OnGameNotCheatInitLevel);                      // sGAME_NOT_CHEAT_INITLEVEL
        m_dicPacketHandler.Add(22322,                                             OnGameAnsCheatState);                          // sGAME_ANS_CHEAT_STATE

        // CNetwork.CustomMatchRooms.cs
        m_dicPacketHandler.Add(Define.dGAME_ANS_CUSTOM_MATCH_LOBBY_USER,          OnGameAnsCustomMatchLobbyUser);                // sGAME_ANS_CUSTOM_MATCH_LOBBY_USER
        // Anteroom join (22558) and anteroom observer join (22559) are separate keys, so joining
        // as a player and joining as an observer reach different methods.
        m_dicPacketHandler.Add(22558,                                             OnGameAnsCustomMatchAnteroomJoin);             // sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN
        m_dicPacketHandler.Add(22559,                                             OnGameAnsCustomMatchAnteroomObserverJoin);     // sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN
        // In this table, start matching has both an answer (22560) and a notice (23402), while
        // matching completion has only the notice 23403. Each of the three is routed
        // independently.
        m_dicPacketHandler.Add(22560,                                             OnGameAnsCustomMatchStartMatching);            // sGAME_ANS_CUSTOM_MATCH_START_MATCHING
        m_dicPacketHandler.Add(23402,                                             OnGameNotCustomMatchStartMatching);            // sGAME_NOT_CUSTOM_MATCH_START_MATCHING
        m_dicPacketHandler.Add(23403,                                             OnGameNotCustomMatchMatchingComplete);         // sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE
        m_dicPacketHandler.Add(22563,                                             OnGameAnsCustomMatchRoomJoin);                 // sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN
        m_dicPacketHandler.Add(22564,                                             OnGameAnsCustomMatchFinishList);               // sGAME_ANS_CUSTOM_MATCH_FINISH_LIST
        m_dicPacketHandler.Add(22561,                                             OnGameAnsCustomMatchRanking);                  // sGAME_ANS_CUSTOM_MATCH_RANKING
        m_dicPacketHandler.Add(22562,                                             OnGameAnsCustomMatchRankingGuild);             // sGAME_ANS_CUSTOM_MATCH_RANKING_GUILD
        m_dicPacketHandler.Add(22565,                                             OnGameAnsCustomMatchMyEntry);                  // sGAME_ANS_CUSTOM_MATCH_MY_ENTRY
        m_dicPacketHandler.Add(22556,                                             OnGameAnsCustomMatchJoinEntry);                // sGAME_ANS_CUSTOM_MATCH_JOIN_ENTRY

        // CNetwork.GuildWarFightAndRanking.cs
        m_dicPacketHandler.Add(22461,                                             OnGameAnsGuildWarState);                       // sGAME_ANS_GUILD_WAR_STATE
        m_dicPacketHandler.Add(22462,                                             OnGameAnsGuildWarPrepareInfo);                 // sGAME_ANS_GUILD_WAR_PREPARE_INFO
        // The fight-info family has three entries: this PROTOCOL id, plus two PktFuncInfo ids for
        // the own guild and the opponent, each with its own handler.
        m_dicPacketHandler.Add(PROTOCOL.GAME_ANS_GUILD_WAR_FIGHT_INFO,            OnGameAnsGuildWarFightInfo);                   // GAME_ANS_GUILD_WAR_FIGHT_INFO
        m_dicPacketHandler.Add((int)GameErrOffset.GUILDWAR_MATCH_LIST_ANS,        OnGameAnsGuildwarMatchingList);                // sGAME_ANS_GUILDWAR_MATCHING_LIST
        // Matching select is the literal 22534, while the matching list id comes from
        // GameErrOffset. Two steps of one feature draw their ids from different sources.
        m_dicPacketHandler.Add(22534,                                             OnGameAnsGuildwarMatchingSelect);              // sGAME_ANS_GUILDWAR_MATCHING_SELECT
        m_dicPacketHandler.Add(PktFuncInfo.STH_ANS_GUILD_WAR_FIGHT_INFO_MYGUILD,  OnGameAnsGuildWarFightInfoMyguild);            // sGAME_ANS_GUILD_WAR_FIGHT_INFO_MYGUILD
        m_dicPacketHandler.Add(PktFuncInfo.STH_ANS_GUILD_WAR_FIGHT_INFO_OPPONENT, OnGameAnsGuildWarFightInfoOpponent);           // sGAME_ANS_GUILD_WAR_FIGHT_INFO_OPPONENT
        m_dicPacketHandler.Add(22464,                                             OnGameAnsGuildWarRecvReward);                  // sGAME_ANS_GUILD_WAR_RECV_REWARD
        m_dicPacketHandler.Add(22551,                                             OnGameAnsGuildWarLeagueReward);                // sGAME_ANS_GUILD_WAR_LEAGUE_REWARD
        m_dicPacketHandler.Add(22465,                                             OnGameAnsGuildWarFightRoomCreate);             // sGAME_ANS_GUILD_WAR_FIGHT_ROOM_CREATE
        m_dicPacketHandler.Add(22550,                                             OnGameAnsGuildWarLeagueRank);                  // sGAME_ANS_GUILD_WAR_LEAGUE_RANK
        m_dicPacketHandler.Add(22471,                                             OnGameAnsGuildWarRanking);                     // sGAME_ANS_GUILD_WAR_RANKING
        m_dicPacketHandler.Add(22472,                                             OnGameAnsGuildWarRankingMyGuild);              // sGAME_ANS_GUILD_WAR_RANKING_MY_GUILD

        // CNetwork.GuildWarRecordAndHallOfFame.cs
        m_dicPacketHandler.Add(22549,                                             OnGameAnsGuildWarLeagueRoundInfo);             // sGAME_ANS_GUILD_WAR_LEAGUE_ROUND_INFO
        m_dicPacketHandler.Add(22473,                                             OnGameAnsGuildWarBeforeRanking);               // sGAME_ANS_GUILD_WAR_BEFORE_RANKING
        m_dicPacketHandler.Add(22474,                                             OnGameAnsGuildWarBeforeRankingMyGuild);        // sGAME_ANS_GUILD_WAR_BEFORE_RANKING_MY_GUILD
        // Member in and member out are PktFuncInfo ids with separate handlers, so entering and
        // leaving never share a method.
        m_dicPacketHandler.Add(PktFuncInfo.STH_ANS_GUILD_WAR_MEMBER_IN,           OnGameAnsGuildWarMemberIn);                    // sGAME_ANS_GUILD_WAR_MEMBER_IN
        m_dicPacketHandler.Add(PktFuncInfo.STH_ANS_GUILD_WAR_MEMBER_OUT,          OnGameAnsGuildWarMemberOut);                   // sGAME_ANS_GUILD_WAR_MEMBER_OUT
        m_dicPacketHandler.Add(22535,                                             OnGameAnsGuildWarRecord);                      // sGAME_ANS_GUILD_WAR_RECORD
        // Fight records for the own guild (22536) and the opponent (22537) follow the same split
        // as the fight-info ids, again with one handler per side.
        m_dicPacketHandler.Add(22536,                                             OnGameAnsGuildWarFightRecordMyguild);          // sGAME_ANS_GUILD_WAR_FIGHT_RECORD_MYGUILD
        m_dicPacketHandler.Add(22537,                                             OnGameAnsGuildWarFightRecordOpponent);         // sGAME_ANS_GUILD_WAR_FIGHT_RECORD_OPPONENT
        // The HoleOfFame family is 22569 to 22572 plus the notice 23401. Its reward reaches one
        // method as an answer (22572) and another as a notice (23401).
        m_dicPacketHandler.Add(22570,                                             OnGameAnsHoleOfFameMemberList);                // sGAME_ANS_HOLE_OF_FAME_MEMBER_LIST
        m_dicPacketHandler.Add(22571,                                             OnGameAnsHoleOfFameMemberDetail);              // sGAME_ANS_HOLE_OF_FAME_MEMBER_DETAIL
        m_dicPacketHandler.Add(22569,                                             OnGameAnsHoleOfFameMyData);                    // sGAME_ANS_HOLE_OF_FAME_MY_DATA
        m_dicPacketHandler.Add(23401,                                             OnGameNotHoleOfFameReward);                    // sGAME_NOT_HOLE_OF_FAME_REWARD
        m_dicPacketHandler.Add(22572,                                             OnGameAnsHoleOfFameReward);                    // sGAME_ANS_HOLE_OF_FAME_REWARD

        // CNetwork.ItemGainAndBuy.cs
        m_dicPacketHandler.Add(22588,                                             OnGameAnsHallOfRecordInfo);                    // sGAME_ANS_HALL_OF_RECORD_INFO
        m_dicPacketHandler.Add(22589,                                             OnGameAnsHallOfRecordReward);                  // sGAME_ANS_HALL_OF_RECORD_REWARD
        m_dicPacketHandler.Add(22501,                                             OnGameAnsIconInfo);                            // sGAME_ANS_ICON_INFO
        m_dicPacketHandler.Add(22502,                                             OnGameAnsIconEquip);                           // sGAME_ANS_ICON_EQUIP
        // The icon gain notice is 23400, and the item gain notices run from 23416 to 23421 for
        // fashion, club, cover, golf bag, use and etc items. Each kind has its own method, so a
        // new kind needs both an id and a handler.
        m_dicPacketHandler.Add(23400,                                             OnGameNotIconGain);                            // sGAME_NOT_ICON_GAIN
        m_dicPacketHandler.Add(23416,                                             OnGameNotFashionGain);                         // sGAME_NOT_FASHION_GAIN
        m_dicPacketHandler.Add(23417,                                             OnGameNotClubGain);                            // sGAME_NOT_CLUB_GAIN
        m_dicPacketHandler.Add(23418,                                             OnGameNotCorverGain);                          // sGAME_NOT_CORVER_GAIN
        m_dicPacketHandler.Add(23419,                                             OnGameNotGolfBagGain);                         // sGAME_NOT_GOLFBAG_GAIN
        m_dicPacketHandler.Add(23420,                                             OnGameNotUseGain);                             // sGAME_NOT_USE_GAIN
        m_dicPacketHandler.Add(23421,                                             OnGameNotEtcGain);                             // sGAME_NOT_ETC_GAIN
        // 23422 is an expend notice placed with the gain notices. It is keyed to its own method,
        // not to OnGameNotEtcGain.
        m_dicPacketHandler.Add(23422,                                             OnGameNotEtcExpend);                           // sGAME_NOT_ETC_EXPEND
        // Package buy 22141 is keyed apart from the package limit, stock and link answers 22477 to
        // 22479, so buying and querying package limits go through different methods.
        m_dicPacketHandler.Add(22141,                                             OnGameAnsPackageBuy);                          // sGAME_ANS_PACKAGE_BUY
        // OnGAMEANSFASHIONALLEQUIP is bound by this exact name. A rename of the method must be
        // mirrored here, or the call no longer compiles.
        m_dicPacketHandler.Add(22110,                                             OnGAMEANSFASHIONALLEQUIP);                     // sGAME_ANS_FASHION_ALL_EQUIP
        m_dicPacketHandler.Add(22380,                                             OnGameAnsCorverBuy);                           // sGAME_ANS_CORVER_BUY
        m_dicPacketHandler.Add(22116,                                             OnGameAnsClubBuy);                             // sGAME_ANS_CLUB_BUY

        // CNetwork.Request.cs
        m_dicPacketHandler.Add(PROTOCOL.GAME_ANS_FRIENDLY_MATCH_ROOM_LIST,        OnGameAnsFriendlyMatchRoomList);               // sGAME_ANS_FRIENDLY_MATCH_ROOM_LIST

        // CNetwork.cs
        m_dicPacketHandler.Add(23423,                                             OnGameNotGameResult);                          // sGAME_NOT_GAME_RESULT
        // Shot time-over has an answer (STH_ANS_GAEM_SHOT_TIMEOVER) and a notice
        // (CTH_NOT_GAEM_SHOT_TIMEOVER) routed to two methods. Both PktFuncInfo values must differ
        // from each other and from every literal.
        m_dicPacketHandler.Add(PktFuncInfo.STH_ANS_GAEM_SHOT_TIMEOVER,            OnGameAnsGameShotTimeOver);                    // sGAME_ANS_GAME_SHOT_TIMEOVER
        m_dicPacketHandler.Add(PktFuncInfo.CTH_NOT_GAEM_SHOT_TIMEOVER,            OnGameNotGameShotTimeOver);                    // sGAME_NOT_GAME_SHOT_TIMEOVER
        m_dicPacketHandler.Add(23424,                                             OnGameNotGameNextPlayer);                      // sGAME_NOT_GAME_NEXT_PLAYER
        m_dicPacketHandler.Add(23425,                                             OnGameNotGameDoublePar);                       // sGAME_NOT_GAME_DOUBLEPAR
        m_dicPacketHandler.Add(23426,                                             OnGameNotGameUnplayable);                      // sGAME_NOT_GAME_UNPLAYABLE
        m_dicPacketHandler.Add(PROTOCOL.GAME_NOT_USER_BLOCK_INFO,                 OnGameNotUserBlockInfo);                       // sGAME_NOT_USER_BLOCK_INFO
        // The item-info notices 23097, 23427, 23100, 23103, 23107, 23108 and 23110 each feed one
        // item kind's handler. Use items and use-function items are kept apart (23103, 23107).
        m_dicPacketHandler.Add(23097,                                             OnGameNotFashionInfo);                         // sGAME_NOT_FASHION_ITEM
        m_dicPacketHandler.Add(23427,                                             OnGameNotCorverInfo);                          // sGAME_NOT_CORVER_ITEM
        m_dicPacketHandler.Add(23100,                                             OnGameNotClubInfo);                            // sGAME_NOT_CLUB_ITEM
        m_dicPacketHandler.Add(23103,                                             OnGameNotUseInfo);                             // sGAME_NOT_USE_ITEM
        m_dicPacketHandler.Add(23107,                                             OnGameNotUseFunctionInfo);                     // sGAME_NOT_USE_FUNCTION_ITEM
        m_dicPacketHandler.Add(23108,                                             OnGameNotGolfBagInfo);                         // sGAME_NOT_GOLFBAG_ITEM
        m_dicPacketHandler.Add(23110,                                             OnGameNotEtcInfo);                             // sGAME_NOT_ETC_ITEM
        // 22049 and 22034 are answers grouped with round notices. Only the integer decides which
        // method the table returns.
        m_dicPacketHandler.Add(22049,                                             OnGameAnsSetCharAbility);                      // sGAME_ANS_SET_CHAR_ABILITY
        m_dicPacketHandler.Add(22034,                                             OnGameAnsRoomStart);                           // sGAME_ANS_ROOM_START

        // CNetworkWorldInfo_Recv.cs
        m_dicPacketHandler.Add(22347,                                             OnGameAnsTourInfo);                            // sGAME_ANS_TOUR_INFO
        m_dicPacketHandler.Add(22348,                                             OnGameAnsTourMonthRanking);                    // sGAME_ANS_TOUR_MONTH_RANKING
        m_dicPacketHandler.Add(22350,                                             OnGameAnsTourResult);                          // sGAME_ANS_TOUR_RESULT
        m_dicPacketHandler.Add(22349,                                             OnGameAnsTourTourneyResult);                   // sGAME_ANS_TOUR_TOURNEY_RESULT
        m_dicPacketHandler.Add(22456,                                             OnGameAnsWorldCareerInfo);                     // sGAME_ANS_WORLD_CAREER_INFO
        m_dicPacketHandler.Add(22458,                                             OnGameAnsWorldCareerCompleteQuest);            // sGAME_ANS_WORLD_CAREER_COMPLETE_QUEST
        // World rank ids 22371 to 22375, plus 22469 and 22470, form one feature split across two
        // ranges. 22470 is added before 22469.
        m_dicPacketHandler.Add(22371,                                             OnGameAnsWorldrankInfo);                       // sGAME_ANS_WORLDRANK_INFO
        m_dicPacketHandler.Add(22373,                                             OnGameAnsWorldRankRankInfo);                   // sGAME_ANS_WORLDRANK_RANK_INFO
        m_dicPacketHandler.Add(22470,                                             OnGameAnsWorldRankBeforeRankInfo);             // sGAME_ANS_WORLDRANK_BEFORE_RANK_INFO
        // GAME_ANS_WORLDRANK_BEFORE_MY_INTO lacks the On prefix its neighbours use. Registration
        // only needs a method group of the right signature, so the name is used as it stands.
        m_dicPacketHandler.Add(22469,                                             GAME_ANS_WORLDRANK_BEFORE_MY_INTO);            // sGAME_ANS_WORLDRANK_BEFORE_MY_INTO
        m_dicPacketHandler.Add(22374,                                             OnGameAnsWorldRankRoomRankInfo);               // sGAME_ANS_WORLDRANK_ROOM_RANK_INFO
        m_dicPacketHandler.Add(22372,                                             OnGameAnsWorldRankRoundInfo);                  // sGAME_ANS_WORLDRANK_ROUND_INFO
        m_dicPacketHandler.Add(22375,                                             OnGameAnsWorldRankResult);                     // sGAME_ANS_WORLDRANK_RESULT

        // CNetwork_GolfBag.cs
        m_dicPacketHandler.Add(22304,                                             OnGameAnsGolfBagEnchantRank);                  // sGAME_ANS_GOLFBAG_ENCHANT_RANK
        // The golf bag rank enchant and its material variant (22304, 22378) share
        // OnGameAnsGolfBagEnchantRank, the same arrangement as the fee, cover and club pairs.
        m_dicPacketHandler.Add(22378,                                             OnGameAnsGolfBagEnchantRank);                  // GOLFBAG_ENCHANT_RANK_MATERIAL
        m_dicPacketHandler.Add(22542,                                             OnGameAnsItemGrowLimitCheck);                  // sGAME_ANS_ITEM_GROW_LIMIT_CHECK
        m_dicPacketHandler.Add(22541,                                             OnGameAnsChanceShopLimitCheck);                // sGAME_ANS_CHANCESHOP_LIMIT_CHECK
        // Chance shop traffic uses 22276 for the shop itself, 22340 for get, 22433 for the last
        // VIP box use and 22541 for the limit check, each with its own method.
        m_dicPacketHandler.Add(22276,                                             OnGameAnsChanceShop);                          // sGAME_ANS_CHANCESHOP
        m_dicPacketHandler.Add(22340,                                             OnGameAnsChanceShopGet);                       // sGAME_ANS_CHANCESHOP_GET
        m_dicPacketHandler.Add(22433,                                             OnGameAnsChanceShopWhenLastVipBoxUse);         // sGAME_ANS_CHANCESHOP_WHEN_LAST_VIPBOX_USE
        // Use-item expend has both an answer (22135) and a notice (23428). 23429 (use remove) is
        // yet another notice, so removal is not processed by the expend methods.
        m_dicPacketHandler.Add(22135,                                             OnGameAnsUseExpend);                           // sGAME_ANS_USE_EXPEND
        m_dicPacketHandler.Add(23428,                                             OnGameNotUseExpend);                           // sGAME_NOT_USE_EXPEND
        // 22607 is the highest game-answer literal in the table. Ids are not confined to a fixed
        // range; they only have to be unique.
        m_dicPacketHandler.Add(22607,                                             OnGameAnsUseNolimit);                          // sGAME_ANS_USE_NOLIMIT
        m_dicPacketHandler.Add(23429,                                             OnGameNotUseRemove);                           // sGAME_NOT_USE_REMOVE
        m_dicPacketHandler.Add(22136,                                             OnGameAnsUseFunctionBuy);                      // sGAME_ANS_USE_FUNCTION_BUY
        // Golf bag buy, sell and equip are the consecutive answers 22126 to 22128. The release
        // answer 22129 is added in a later group, which makes no difference to lookup.
        m_dicPacketHandler.Add(22126,                                             OnGameAnsGolfBagBuy);                          // sGAME_ANS_GOLFBAG_BUY
        m_dicPacketHandler.Add(22127,                                             OnGameAnsGolfBagSell);                         // sGAME_ANS_GOLFBAG_SELL
        m_dicPacketHandler.Add(22128,                                             OnGameAnsGolfBagEquip);                        // sGAME_ANS_GOLFBAG_EQUIP

        // CNetwork_Msg_Game.cs
        m_dicPacketHandler.Add(22327,                                             OnGameAnsFriendFashionInfo);                   // sGAME_ANS_FRIEND_FASHION_INFO
        m_dicPacketHandler.Add(22295,                                             OnGameAnsFriendInfo);                          // sGAME_ANS_FRIEND_INFO
        m_dicPacketHandler.Add(22296,                                             OnGameAnsFriendAdd);                           // sGAME_ANS_FRIEND_ADD
        // 22592 is added between add (22296) and delete (22297). The order of the Add calls only
        // matters for which call fails first when a key repeats.
        m_dicPacketHandler.Add(22592,                                             OnGameAnsFriendsDailyGift);                    // sGAME_ANS_FRIENDS_DAILY_GIFT
        m_dicPacketHandler.Add(22297,                                             OnGameAnsFriendDel);                           // sGAME_ANS_FRIEND_DEL
        m_dicPacketHandler.Add(22312,                                             OnGameAnsFriendRankInfo);                      // sGAME_ANS_FRIEND_RANK_INFO
        m_dicPacketHandler.Add(22314,                                             OnGameAnsFriendDetailInfo);                    // sGAME_ANS_FRIEND_DETAIL_INFO
        m_dicPacketHandler.Add(PROTOCOL.GAME_NOT_FRIEND_REQUEST,                  OnGameNotFriendRequest);                       // sGAME_NOT_FRIEND_REQUEST
        // Single game start, result and finish are 22277 to 22279, one handler per stage rather
        // than one method under several ids.
        m_dicPacketHandler.Add(22277,                                             OnGameAnsSingleGameStart);                     // sGAME_ANS_SINGLE_GAME_START
        m_dicPacketHandler.Add(22278,                                             OnGameAnsSingleGameResult);                    // sGAME_ANS_SINGLE_GAME_RESULT
        m_dicPacketHandler.Add(22279,                                             OnGameAnsSingleGameFinish);                    // sGAME_ANS_SINGLE_GAME_FINISH
        m_dicPacketHandler.Add(22315,                                             OnGameAnsBoast);                               // sGAME_ANS_BOAST
        m_dicPacketHandler.Add(22440,                                             OnGameAnsHiveInvite);                          // sGAME_ANS_HIVE_INVITE
        m_dicPacketHandler.Add(22441,                                             OnGameAnsFacebookInvite);                      // sGAME_ANS_FACEBOOK_INVITE
        m_dicPacketHandler.Add(22459,                                             OnGameAnsFacebookInviteRegist);                // sGAME_ANS_FACEBOOK_INVITE_REGIST
        m_dicPacketHandler.Add(22337,                                             OnGameAnsFriendsInviteInfo);                   // sGAME_ANS_FRIENDS_INVITE_INFO
        // Continue-multi game and continue-multi result are 22283 and 22285. The multi game finish
        // answer 22286 follows in the next group.
        m_dicPacketHandler.Add(22283,                                             OnGameAnsContinueMultiGame);                   // sGAME_ANS_CONTINUE_MULTI_GAME
        m_dicPacketHandler.Add(22285,                                             OnGameAnsContinueMultiResult);                 // sGAME_ANS_CONTINUE_MULTI_RESULT

        // CNetwork.RoundPlay.cs
        m_dicPacketHandler.Add(22286,                                             OnGameAnsMultiGameFinish);                     // sGAME_ANS_MULTI_GAME_FINISH
        // The room notices 23018 (start), 23010 (join) and 23120 (update) sit outside the 23430s
        // run of round notices that follows. Each is its own key.
        m_dicPacketHandler.Add(23018,                                             OnGameNotRoomStart);                           // sGAME_NOT_ROOM_START
        m_dicPacketHandler.Add(23010,                                             OnGameNotRoomJoin);                            // sGAME_NOT_ROOM_JOIN
        m_dicPacketHandler.Add(23120,                                             OnGameNotRoomUpdate);                          // sGAME_NOT_ROOM_UPDATE
        m_dicPacketHandler.Add(23430,                                             OnGameNotPlayerclose);                         // sGAME_NOT_PLAYERCLOSE
        // Loading uses three keys: the hole-loading-info notice 23431, the answer 22036 and the
        // loading notice 23432.
        m_dicPacketHandler.Add(23431,                                             OnGameNotGameHoleLoadingInfo);                 // sGAME_NOT_GAME_HOLE_LOADING_INFO
        m_dicPacketHandler.Add(22036,                                             OnGameAnsGameLoading);                         // sGAME_ANS_GAME_LOADING
        m_dicPacketHandler.Add(23432,                                             OnGameNotGameLoading);                         // sGAME_NOT_GAME_LOADING
        m_dicPacketHandler.Add(23433,                                             OnGameNotGameHolePlay);                        // sGAME_NOT_GAME_HOLE_PLAY
        m_dicPacketHandler.Add(23434,                                             OnGameNotGameHoleResult);                      // sGAME_NOT_GAME_HOLE_RESULT
        // The shot flow spans the network check 22595, the answers 22040 and 22042, and the
        // notices 23435 to 23437. Each step is keyed separately, so the table imposes no order
        // between them.
        m_dicPacketHandler.Add(22595,                                             OnGameAnsBeforeShotNetworkCheck);              // sGAME_ANS_BEFORE_SHOT_NETWORK_CHECK
        m_dicPacketHandler.Add(22040,                                             OnGameAnsGameShotEx2);                         // sGAME_ANS_GAME_SHOT_EX2
        m_dicPacketHandler.Add(22042,                                             OnGameAnsGameShotMotion);                      // sGAME_ANS_GAME_SHOT_MOTION
        m_dicPacketHandler.Add(23435,                                             OnGameNotGameShotEx);                          // sGAME_NOT_GAME_SHOT_EX
        // Shot ex (23435) and shot ex2 (23436) are different notices bound to different methods,
        // even though their names differ only by a suffix.
        m_dicPacketHandler.Add(23436,                                             OnGameNotGameShotEx2);                         // sGAME_NOT_GAME_SHOT_EX2
        m_dicPacketHandler.Add(23437,                                             OnGameNotGameShotResult);                      // sGAME_NOT_GAME_SHOT_RESULT

        // CNetwork.Modes.cs
        m_dicPacketHandler.Add(PROTOCOL.GAME_ANS_FRIENDLY_MATCH_LOBBY_ENTER,      OnGameAnsFriendlyMatchLobbyEnter);             // sGAME_ANS_FRIENDLY_MATCH_LOBBY_ENTER
        // Friendly match uses PROTOCOL constants for lobby enter, room create, room join and room
        // list, and literals from 22515 to 22524 for the rest. Both kinds share one key space.
        m_dicPacketHandler.Add(PROTOCOL.GAME_ANS_FRIENDLY_MATCH_ROOM_CREATE,      OnGameAnsFriendlyMatchRoomCreate);             // sGAME_ANS_FRIENDLY_MATCH_ROOM_CREATE
        m_dicPacketHandler.Add(PROTOCOL.GAME_ANS_FRIENDLY_MATCH_ROOM_JOIN,        OnGameAnsFriendlyMatchRoomJoin);               // sGAME_ANS_FRIENDLY_MATCH_ROOM_JOIN
        m_dicPacketHandler.Add(22524,                                             OnGameAnsFriendlyMatchRoomQuickJoin);          // sGAME_ANS_FRIENDLY_MATCH_ROOM_QUICK_JOIN
        m_dicPacketHandler.Add(22521,                                             OnGameAnsFriendlyMatchRoomSetting);            // sGAME_ANS_FRIENDLY_MATCH_ROOM_SETTING
        m_dicPacketHandler.Add(22519,                                             OnGameAnsRoomKnock);                           // sGAME_ANS_ROOM_KNOCK
        m_dicPacketHandler.Add(22515,                                             OnGameAnsFriendlyMatchLobbyUser);              // sGAME_ANS_FRIENDLY_MATCH_LOBBY_USER
        // Observer join v2 (22089) is keyed separately from the custom match observer join 22559,
        // so the two observer joins never share a method.
        m_dicPacketHandler.Add(22089,                                             OnGameAnsRoomObserverJoinV2);                  // sGAME_ANS_ROOM_OBSERVER_JOIN_V2
        // The skins and clover ids all come from PROTOCOL, and the grand champion ids come from
        // Define. Lookup depends only on the value, so moving an id to another constant source
        // changes nothing but this line.
        m_dicPacketHandler.Add(PROTOCOL.GAME_ANS_SKINS_MATCH_INFO,                OnGameAnsSkinsMatchInfo);                      // sGAME_ANS_SKINS_MATCH_INFO
        m_dicPacketHandler.Add(PROTOCOL.GAME_ANS_SKINS_ROOM_INFO,                 OnGameAnsSkinsRoomInfo);                       // sGAME_ANS_SKINS_ROOM_INFO
        m_dicPacketHandler.Add(PROTOCOL.GAME_ANS_CLOVER_INFO,                     OnGameAnsCloverInfo);                          // sGAME_ANS_CLOVER_INFO
        m_dicPacketHandler.Add(PROTOCOL.GAME_ANS_CLOVER_BOX_SELECT,               OnGameAnsCloverBoxSelect);                     // sGAME_ANS_CLOVER_BOX_SELECT
        m_dicPacketHandler.Add(PROTOCOL.GAME_ANS_CLOVER_BOX_TIME_RESET,           OnGameAnsCloverBoxTimeReset);                  // sGAME_ANS_CLOVER_BOX_TIME_RESET
        // Grand champion state, room, reserve rank, final rank and reward are five Define ids
        // bound to five handlers.
        m_dicPacketHandler.Add(Define.dGAME_ANS_GRAND_CHAMPION_STATE_INFO,        OnGameAnsGrandChampionStateInfo);              // sGAME_ANS_GRAND_CHAMPION_STATE_INFO
        m_dicPacketHandler.Add(Define.dGAME_ANS_GRAND_CHAMPION_ROOM_INFO,         OnGameAnsGrandChampionRoomInfo);               // sGAME_ANS_GRAND_CHAMPION_ROOM_INFO
        m_dicPacketHandler.Add(Define.dGAME_ANS_GRAND_CHAMPION_RESERVE_RANK_INFO, OnGameAnsGrandChampionReserveRankInfo);        // sGAME_ANS_GRAND_CHAMPION_RESERVE_RANK_INFO
        m_dicPacketHandler.Add(Define.dGAME_ANS_GRAND_CHAMPION_FINAL_RANK_INFO,   OnGameAnsGrandChampionFinalRankInfo);          // sGAME_ANS_GRAND_CHAMPION_FINAL_RANK_INFO
        m_dicPacketHandler.Add(Define.dGAME_ANS_GRAND_CHAMPION_REWARD,            OnGameAnsGrandChampionReward);                 // sGAME_ANS_GRAND_CHAMPION_REWARD
        // Event match info 22467 is added before rank 22466. The reverse order has no effect on
        // lookup.
        m_dicPacketHandler.Add(22467,                                             OnGameAnsEventMatchInfo);                      // sGAME_ANS_EVENTMATCH_INFO
        m_dicPacketHandler.Add(22466,                                             OnGameAnsEventMatchRank);                      // sGAME_ANS_EVENTMATCH_RANK
        // Room create 22024 is a separate key from the friendly match room-create constant above
        // and has its own method.
        m_dicPacketHandler.Add(22024,                                             OnGameAnsRoomCreate);                          // sGAME_ANS_ROOM_CREATE

        // CNetwork.Items.cs
        m_dicPacketHandler.Add(22546,                                             OnGameAnsEnchantItem);                         // sGAME_ANS_ENCHANT_ITEM
        m_dicPacketHandler.Add(22547,                                             OnGameAnsTranscendItem);                       // sGAME_ANS_TRANSCEND_ITEM
        m_dicPacketHandler.Add(22548,                                             OnGameAnsTranscendItemRevision);               // sGAME_ANS_TRANSCEND_ITEM_REVISION
        m_dicPacketHandler.Add(22580,                                             OnGameAnsTranscendItemRevisionReset);          // sGAME_ANS_TRANSCEND_ITEM_REVISION_RESET
        // Item skill-up 22435 sits numerically among sponsorship and chance shop ids but belongs
        // to items. Routing is by value only.
        m_dicPacketHandler.Add(22435,                                             OnGameAnsItemSkillUp);                         // sGAME_ANS_ITEM_SKILL_UP
        m_dicPacketHandler.Add(PROTOCOL.GAME_ANS_ITEM_COMBINE,                    OnGameAnsItemCombine);                         // sGAME_ANS_ITEM_COMBINE
        m_dicPacketHandler.Add(PROTOCOL.GAME_ANS_ITEM_LOCK,                       OnGameAnsItemLock);                            // sGAME_ANS_ITEM_LOCK
        m_dicPacketHandler.Add(PROTOCOL.GAME_ANS_ITEM_SELECTED_SELL,              OnGameAnsItemSelectedSell);                    // sGAME_ANS_ITEM_SELECTED_SELL
        // Enchant-max expansion for clubs (22309) and golf bags (22310), and inventory expansion
        // for golf items (22307) and use items (22308), are four keys with four methods.
        m_dicPacketHandler.Add(22309,                                             OnGameAnsClubEnchantMaxExpansion);             // sGAME_ANS_CLUB_ENCHANTMAX_EXPANSION
        m_dicPacketHandler.Add(22310,                                             OnGameAnsGolfBagEnchantMaxExpansion);          // sGAME_ANS_GOLFBAG_ENCHANTMAX_EXPANSION
        m_dicPacketHandler.Add(22307,                                             OnGameAnsGolfInventoryExpansion);              // sGAME_ANS_GOLFINVENTORY_EXPANSION
        m_dicPacketHandler.Add(22308,                                             OnGameAnsUseInventoryExpansion);               // sGAME_ANS_USEINVENTORY_EXPANSION
        // The in-app DB info id comes from CONST_PACKITEM. 22291 and 22292 buy star and cash, and
        // store-specific cash purchases use 22323, 22324, 22341, 22342 and 22345.
        m_dicPacketHandler.Add((int)CONST_PACKITEM.PM_GAME_ANS_INAPP_DB_INFO,     OnGameAnsInAppDBInfo);                         // sGAME_ANS_INAPP_DB_INFO
        m_dicPacketHandler.Add(22291,                                             OnGameAnsInAppBuyStar);                        // sGAME_ANS_INAPP_BUY_STAR
        m_dicPacketHandler.Add(22292,                                             OnGameAnsInAppBuyCash);                        // sGAME_ANS_INAPP_BUY_CASH
        m_dicPacketHandler.Add(22293,                                             OnGameAnsFreeRoundingProgressInfo);            // sGAME_ANS_FREEROUNDING_PROGRESS_INFO
        m_dicPacketHandler.Add(22131,                                             OnGameAnsUseSell);                             // sGAME_ANS_USE_SELL
        m_dicPacketHandler.Add(22138,                                             OnGameAnsEtcSell);                             // sGAME_ANS_ETC_SELL
        m_dicPacketHandler.Add(22129,                                             OnGameAnsGolfBagRelease);                      // sGAME_ANS_GOLFBAG_RELEASE
        m_dicPacketHandler.Add(22370,                                             OnGameAnsTrophyBuy);                           // sGAME_ANS_TROPHY_BUY
        m_dicPacketHandler.Add(22367,                                             OnGameAnsInAppLimitInfo);                      // sGAME_ANS_INAPPLIMIT_INFO
        m_dicPacketHandler.Add(22434,                                             OnGameAnsInAppLimitedPurchasedType);           // sGAME_ANS_INAPP_LIMITED_PURCHASED_TYPE
        // Each store-specific cash answer has its own id and method, so one store's purchase
        // answer never reaches another store's handler. The two ids 22341 and 22342 both belong to
        // one purchase kind.
        m_dicPacketHandler.Add(22323,                                             OnGameAnsInAppBuyCashGoogle);                  // sGAME_ANS_INAPP_BUY_CASH_GOOGLE
        m_dicPacketHandler.Add(22324,                                             OnGameAnsInAppBuyCashLebi);                    // sGAME_ANS_INAPP_BUY_CASH_LEBI
        m_dicPacketHandler.Add(22341,                                             OnGameAnsInAppBuyCashTStoreGetTid);            // sGAME_ANS_INAPP_BUY_CASH_TSTORE_GETTID
        m_dicPacketHandler.Add(22342,                                             OnGameAnsInAppBuyCashTStore);                  // sGAME_ANS_INAPP_BUY_CASH_TSTORE
        m_dicPacketHandler.Add(22345,                                             OnGameAnsInAppBuyCashSamsungApps);             // sGAME_ANS_INAPP_BUY_CASH_SAMSUNGAPPS
        m_dicPacketHandler.Add(22311,                                             OnGameAnsInAppPresentByCash);                  // sGAME_ANS_INAPP_PRESENT_BY_CASH

        // CNetwork.Lobby.cs
        m_dicPacketHandler.Add((int)eSERVER_GAME_ANS.GAME_ANS_ACHIEVE_COMPLETE,   OnGameAnsAchieveComplete);                     // sGAME_ANS_ACHIEVE_COMPLETE
        m_dicPacketHandler.Add((int)eSERVER_GAME_ANS.GAME_ANS_QUEST_COMPLETE,     OnGameAnsQuestComplete);                       // sGAME_ANS_QUEST_COMPLETE
        m_dicPacketHandler.Add(22579,                                             OnGameAnsGradeBonusRecv);                      // sGAME_ANS_GRADE_BONUS_RECV
        // This entry and the next close the table. A new entry added after them needs the same
        // uniqueness check against every key above.
        m_dicPacketHandler.Add(22507,                                             OnGameAnsHoleOfRecordMemberList);              // sGAME_ANS_HOLE_OF_RECORD_MEMBER_LIST
        m_dicPacketHandler.Add(22508,                                             OnGameAnsHoleOfRecordMemberDetail);            // sGAME_ANS_HOLE_OF_RECORD_MEMBER_DETAIL
    }
}
