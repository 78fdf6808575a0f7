/*
 * Builds and sends the client's requests for lobby, rooms, matches, records, friends, mail, guild,
 * items and in-app purchases. Each public method creates a message object with the shared OnError
 * handler and fills its fields from its arguments or from singleton managers that hold the current
 * screen selection. It then calls MakeByteStream with the shared client m_CClient. Two private
 * helpers copy strings into fixed-length, zero-padded char or byte fields and cut off whatever
 * does not fit. Some requests store state before sending (the refresh hold, the gift friend, the
 * mailbox page and type, the guild screen flags) so answer code can read it. The friendly-match
 * room list answer handler is here and clears the refresh hold.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Interface;
using NetMessage;

/// <summary>
/// Request methods the screens call: each fills its message class from its arguments (or from
/// the manager that holds the selection) and sends it.
/// </summary>
public partial class CNetwork : Singleton<CNetwork>
{
    // A string into a zero-padded char field.
    private static void CopyChars(string text, char[] field)
    {
        // The whole field is zeroed first, so a short string leaves no characters from earlier use
        // behind it. For example, "abc" into an 8-char field gives 'a','b','c' and then five '\0'.
        // A null or empty string leaves the field all zeros.
        Array.Clear(field, 0, field.Length);
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        // Math.Min keeps CopyTo inside the field, because CopyTo throws when the count runs past
        // the destination. A 10-char string into an 8-char field keeps its first 8 chars, and no
        // terminating zero is left.
        text.CopyTo(0, field, 0, Math.Min(text.Length, field.Length));
    }

    // A string into a zero-padded ASCII field.
    private static void CopyAscii(string text, byte[] field)
    {
        // The field is cleared first for the same reason as in CopyChars: a shorter value must be
        // followed by zeros, not by old bytes.
        Array.Clear(field, 0, field.Length);
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        // Encoding.ASCII gives one byte per char and replaces any non-ASCII char with '?'. So the
        // byte count equals the string length.
        byte[] bytes = Encoding.ASCII.GetBytes(text);
        // Only as many bytes as the field holds are copied. Longer input is cut off, and shorter
        // input leaves the zeroed tail in place.
        Buffer.BlockCopy(bytes, 0, field, 0, Math.Min(bytes.Length, field.Length));
    }

    #region Connect, room
    public void GAME_REQ_RECONNECT()
    {
        // Every message in this file is built with OnError, which is handed the message's failure
        // cases.
        sGAME_REQ_RECONNECT msg = new sGAME_REQ_RECONNECT(OnError);
        // Both the login id and the security key come from the LoginData singleton, not from
        // arguments. A reconnect therefore relies on an earlier login having filled them. The out
        // parameter writes the id straight into the message field.
        Singleton<LoginData>.Instance.GetLoginID(out msg.loginId);
        msg.securityKey = Singleton<LoginData>.Instance.securityKey;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_CHANNEL_MOVE(byte channelNo)
    {
        sGAME_REQ_CHANNEL_MOVE msg = new sGAME_REQ_CHANNEL_MOVE(OnError);
        msg.channelNo = channelNo;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_NETWORK_STATUS_UPDATE()
    {
        sGAME_REQ_NETWORK_STATUS_UPDATE msg = new sGAME_REQ_NETWORK_STATUS_UPDATE(OnError);
        // m_dLiveKeepTime is a double that is rounded to whole milliseconds. Math.Round uses
        // round-half-to-even by default, so 12.5 gives 12 and 13.5 gives 14.
        msg.networkStatusMs = (int)Math.Round(m_dLiveKeepTime);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GMS_NOTICE()
    {
        sGAME_REQ_GMS_NOTICE msg = new sGAME_REQ_GMS_NOTICE(OnError);
        // The id is read from RoomManager.MyPlayer, so that player object must exist when this is
        // called.
        msg.uniqueid = Singleton<RoomManager>.Instance.MyPlayer.UniqueID;
        msg.MakeByteStream(m_CClient);
    }

    // The tournament the lobby selected.
    public void GAME_REQ_ROOM_CREATE()
    {
        // Forwards the lobby's selected game index, so the round takes the overload's default of
        // 1.
        GAME_REQ_ROOM_CREATE(LobbyActionMgr.Instance.SelectGameIndex);
    }

    // Only the tournament and the round go on the wire; the last two arguments are not sent.
    public void GAME_REQ_ROOM_CREATE(int tournamentIndex, int roundIndex = 1, int option1 = 0, int option2 = 0)
    {
        sGAME_REQ_ROOM_CREATE msg = new sGAME_REQ_ROOM_CREATE(OnError);
        // The index is cut to 16 bits and the round to 8, so out-of-range values wrap. A
        // tournament index of 70000 goes out as 4464, and a round of 256 as 0.
        msg.Tournament_index = (ushort)tournamentIndex;
        msg.Round_index = (byte)roundIndex;
        msg.MakeByteStream(m_CClient);
    }

    // The room of the invitation the user followed.
    public void GAME_REQ_ROOM_JOIN()
    {
        // The room index comes from the stored invite login data and is narrowed to short for the
        // overload below.
        GAME_REQ_ROOM_JOIN((short)Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_shRoomIndex);
    }

    public void GAME_REQ_ROOM_JOIN(short roomIndex)
    {
        sGAME_REQ_ROOM_JOIN msg = new sGAME_REQ_ROOM_JOIN(OnError);
        msg.roomIndex = roomIndex;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_ROOM_LEAVE()
    {
        sGAME_REQ_ROOM_LEAVE msg = new sGAME_REQ_ROOM_LEAVE(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_ROOM_LEAVE_DURING_GAME()
    {
        sGAME_REQ_ROOM_LEAVE_DURING_GAME msg = new sGAME_REQ_ROOM_LEAVE_DURING_GAME(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_ROOM_SETTING(int tournamentId)
    {
        sGAME_REQ_ROOM_SETTING msg = new sGAME_REQ_ROOM_SETTING(OnError);
        // The id is narrowed to ushort, so only values from 0 to 65535 arrive unchanged.
        msg.tournamentId = (ushort)tournamentId;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_ROOM_TEAMCHANGE(eSLOT_TEAM team)
    {
        sGAME_REQ_ROOM_TEAMCHANGE msg = new sGAME_REQ_ROOM_TEAMCHANGE(OnError);
        // The team enum goes on the wire as its numeric value in one byte.
        msg.team = (byte)team;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_ROOM_KNOCK(int roomIndex, int channel, bool isObserver)
    {
        sGAME_REQ_ROOM_KNOCK msg = new sGAME_REQ_ROOM_KNOCK(OnError);
        msg.channelId = channel;
        // The room index is narrowed to short, so 40000 would go out as -25536. The channel keeps
        // its full int width.
        msg.roomId = (short)roomIndex;
        msg.isObserver = isObserver;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_ROOM_KNOCK_RESP(string targetId, bool permit)
    {
        sGAME_REQ_ROOM_KNOCK_RESP msg = new sGAME_REQ_ROOM_KNOCK_RESP(OnError);
        msg.permit = permit;
        // The target id goes into a fixed char array through CopyChars. A longer id is cut to the
        // field's length, and a null id sends all zeros.
        CopyChars(targetId, msg.targetId);
        msg.MakeByteStream(m_CClient);
    }

    // The room is joined on the channel the client is in; the channel is not sent.
    public void GAME_REQ_ROOM_OBSERVER_JOIN_V2(int roomIndex, int channelIdx)
    {
        sGAME_REQ_ROOM_OBSERVER_JOIN_V2 msg = new sGAME_REQ_ROOM_OBSERVER_JOIN_V2(OnError);
        // Only the room id goes on the wire. It is narrowed to short like the other room requests.
        msg.roomId = (short)roomIndex;
        msg.MakeByteStream(m_CClient);
    }
    #endregion

    #region Friendly match, skins match
    public void GAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER()
    {
        // Carries no fields; sending the message is the whole request.
        sGAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER msg = new sGAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER(OnError);
        msg.MakeByteStream(m_CClient);
    }

    // The page and filter the waiting room shows; refresh is held until the list comes.
    public void GAME_REQ_FRIENDLY_MATCH_ROOM_LIST()
    {
        // Page, game-type filter and observer switch all come from the manager's current state.
        // The caller must update the manager before asking for a list.
        FriendlyMatchRemakeMgr mgr = Singleton<FriendlyMatchRemakeMgr>.Instance;
        sGAME_REQ_FRIENDLY_MATCH_ROOM_LIST msg = new sGAME_REQ_FRIENDLY_MATCH_ROOM_LIST(OnError);
        // CurrPage is cut to one byte, so page numbers above 255 wrap.
        msg.pageIndex = (byte)mgr.CurrPage;
        msg.mode = (byte)mgr.FilterGameType;
        msg.observer = mgr.GallerySwitch;
        // The hold is set before sending. Only the answer handler below clears it, whether the
        // answer is an error or a list.
        m_bRefreshHold = true;
        msg.MakeByteStream(m_CClient);
    }

    private void OnGameAnsFriendlyMatchRoomList(object o, CPacketWrapper packet)
    {
        // A fresh answer object is parsed from the packet's data. The data is passed by ref, so
        // parsing works on the packet's own buffer.
        sGAME_ANS_FRIENDLY_MATCH_ROOM_LIST msg = new sGAME_ANS_FRIENDLY_MATCH_ROOM_LIST(OnError);
        msg.ParseByteStream(ref packet.data);
        // The hold is cleared before the error check, so a failed answer also lets refreshing
        // resume.
        m_bRefreshHold = false;

        // A non-zero err shows an OK message box built from the error code and returns. The
        // manager keeps whatever room list it had before.
        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }
        // On success the whole parsed answer goes to the manager, which sets its room list from
        // it.
        Singleton<FriendlyMatchRemakeMgr>.Instance.SetRoomList(msg);
    }

    public void GAME_REQ_FRIENDLY_MATCH_ROOM_QUICK_JOIN()
    {
        sGAME_REQ_FRIENDLY_MATCH_ROOM_QUICK_JOIN msg = new sGAME_REQ_FRIENDLY_MATCH_ROOM_QUICK_JOIN(OnError);
        // Quick join uses the same game-type filter as the room list, so it searches the mode the
        // waiting room shows.
        msg.gameMode = (byte)Singleton<FriendlyMatchRemakeMgr>.Instance.FilterGameType;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_FRIENDLY_MATCH_ROOM_CREATE(ROOM_INFO_V2 roomInfo)
    {
        sGAME_REQ_FRIENDLY_MATCH_ROOM_CREATE msg = new sGAME_REQ_FRIENDLY_MATCH_ROOM_CREATE(OnError);
        // Create and setting copy the same ten fields from ROOM_INFO_V2 in the same order. A room
        // field added to one of them also has to be copied in the other to reach the server.
        msg.tournamentId = roomInfo.tournamentId;
        msg.courseId = roomInfo.courseId;
        msg.gameMode = roomInfo.gameMode;
        msg.holeCount = roomInfo.holeCount;
        msg.teeId = roomInfo.teeId;
        msg.distanceId = roomInfo.distanceId;
        msg.itemUse = roomInfo.itemUse;
        msg.skillUse = roomInfo.skillUse;
        msg.observe = roomInfo.observe;
        msg.publicRoom = roomInfo.publicRoom;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_FRIENDLY_MATCH_ROOM_SETTING(ROOM_INFO_V2 roomInfo)
    {
        sGAME_REQ_FRIENDLY_MATCH_ROOM_SETTING msg = new sGAME_REQ_FRIENDLY_MATCH_ROOM_SETTING(OnError);
        // Same field mapping as the create request; only the message type differs.
        msg.tournamentId = roomInfo.tournamentId;
        msg.courseId = roomInfo.courseId;
        msg.gameMode = roomInfo.gameMode;
        msg.holeCount = roomInfo.holeCount;
        msg.teeId = roomInfo.teeId;
        msg.distanceId = roomInfo.distanceId;
        msg.itemUse = roomInfo.itemUse;
        msg.skillUse = roomInfo.skillUse;
        msg.observe = roomInfo.observe;
        msg.publicRoom = roomInfo.publicRoom;
        msg.MakeByteStream(m_CClient);
    }

    // The room is joined on the channel the client is in; channel and observer flag are not sent.
    public void GAME_REQ_FRIENDLY_MATCH_ROOM_JOIN(int roomIndex, int channelIdx, bool isObserver)
    {
        sGAME_REQ_FRIENDLY_MATCH_ROOM_JOIN msg = new sGAME_REQ_FRIENDLY_MATCH_ROOM_JOIN(OnError);
        // Only the room id goes on the wire. It is narrowed to short, so indexes above 32767 wrap
        // negative.
        msg.roomId = (short)roomIndex;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_SKINS_MATCH_INFO()
    {
        sGAME_REQ_SKINS_MATCH_INFO msg = new sGAME_REQ_SKINS_MATCH_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_SKINS_ROOM_INFO(int matchId)
    {
        sGAME_REQ_SKINS_ROOM_INFO msg = new sGAME_REQ_SKINS_ROOM_INFO(OnError);
        // The match id is sent at full int width, unlike the narrowed ids in the room requests.
        msg.matchId = matchId;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_CLOVER_INFO()
    {
        sGAME_REQ_CLOVER_INFO msg = new sGAME_REQ_CLOVER_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_CLOVER_BOX_SELECT(int boxId)
    {
        sGAME_REQ_CLOVER_BOX_SELECT msg = new sGAME_REQ_CLOVER_BOX_SELECT(OnError);
        // The box id is cut to one byte.
        msg.boxId = (byte)boxId;
        msg.MakeByteStream(m_CClient);
    }

    // The box the skins match screen selected.
    public void GAME_REQ_CLOVER_BOX_TIME_RESET()
    {
        sGAME_REQ_CLOVER_BOX_TIME_RESET msg = new sGAME_REQ_CLOVER_BOX_TIME_RESET(OnError);
        // The box comes from GambleMatchManager's current selection, not from an argument. It is
        // cut to one byte.
        msg.boxId = (byte)Singleton<GambleMatchManager>.Instance.mCurBoxId;
        msg.MakeByteStream(m_CClient);
    }
    #endregion

    #region Grand championship, event match, records
    public void GAME_REQ_GRAND_CHAMPIONSHIP_STATE_INFO()
    {
        // Sends no fields.
        sGAME_REQ_GRAND_CHAMPION_STATE_INFO msg = new sGAME_REQ_GRAND_CHAMPION_STATE_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }

    // The match the championship screen selected, in the given tournament.
    public void GAME_REQ_GRAND_CAMPIONSHIP_ROOM_INFO(ushort tournamentId)
    {
        sGAME_REQ_GRAND_CHAMPION_ROOM_INFO msg = new sGAME_REQ_GRAND_CHAMPION_ROOM_INFO(OnError);
        // The selected match is read from the championship manager.
        GrandChampionShipMatchInfo match = Singleton<GrandChampionShipManager>.Instance.SelectChampionShipMatch;
        // With nothing selected the request still goes out, using match index 0.
        msg.matchIndex = (match != null) ? match.MatchIndex : 0;
        msg.tournamentId = tournamentId;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GRAND_CAMPIONSHIP_RESERVE_RANK_INFO(int startRank)
    {
        sGAME_REQ_GRAND_CHAMPION_RESERVE_RANK_INFO msg = new sGAME_REQ_GRAND_CHAMPION_RESERVE_RANK_INFO(OnError);
        // startRank sets where the returned slice of the ranking list begins.
        msg.startRank = startRank;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GRAND_CAMPIONSHIP_FINAL_RANK_INFO(int startRank)
    {
        sGAME_REQ_GRAND_CHAMPION_FINAL_RANK_INFO msg = new sGAME_REQ_GRAND_CHAMPION_FINAL_RANK_INFO(OnError);
        msg.startRank = startRank;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GRAND_CAMPIONSHIP_REWARD(int matchIndex)
    {
        sGAME_REQ_GRAND_CHAMPION_REWARD msg = new sGAME_REQ_GRAND_CHAMPION_REWARD(OnError);
        // The match index is passed as given, not taken from the manager's selection as in the
        // room info request.
        msg.matchIndex = matchIndex;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_EVENTMATCH_RANK(int tournamentIndex)
    {
        sGAME_REQ_EVENTMATCH_RANK msg = new sGAME_REQ_EVENTMATCH_RANK(OnError);
        // The tournament index is sent as a full int.
        msg.tournamentIndex = tournamentIndex;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GAME_RECORD()
    {
        sGAME_REQ_GAME_RECORD msg = new sGAME_REQ_GAME_RECORD(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GAME_RECORD_COURSE()
    {
        sGAME_REQ_GAME_RECORD_COURSE msg = new sGAME_REQ_GAME_RECORD_COURSE(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_HOLE_OF_RECORD_MEMBER_LIST(int recordMonth)
    {
        sGAME_REQ_HOLE_OF_RECORD_MEMBER_LIST msg = new sGAME_REQ_HOLE_OF_RECORD_MEMBER_LIST(OnError);
        // recordMonth is sent as given; this method does not check it.
        msg.recordMonth = recordMonth;
        msg.MakeByteStream(m_CClient);
    }

    // The record the hall of fame screen selected.
    public void GAME_REQ_HOLE_OF_RECORD_MEMBER_DETAIL()
    {
        sGAME_REQ_HOLE_OF_RECORD_MEMBER_DETAIL msg = new sGAME_REQ_HOLE_OF_RECORD_MEMBER_DETAIL(OnError);
        // The selected record must be set on HallOfFameManager; otherwise reading its hub id fails
        // before anything is sent.
        msg.hubUniqueId = Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameRecord.m_nHubUniqueId;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_FREEROUNDING_PROGRESS_INFO()
    {
        sGAME_REQ_FREEROUNDING_PROGRESS_INFO msg = new sGAME_REQ_FREEROUNDING_PROGRESS_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_FREEROUNDING_PROGRESS_SAVE(int courseIndex, int teePos, List<int> starInfo)
    {
        sGAME_REQ_FREEROUNDING_PROGRESS_SAVE msg = new sGAME_REQ_FREEROUNDING_PROGRESS_SAVE(OnError);
        // Course, tee position and the star list are all taken from the arguments.
        msg.courseIndex = courseIndex;
        msg.teePos = teePos;
        // The caller's star values are appended to the message's list in order.
        msg.starInfo.AddRange(starInfo);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_ACHIEVE_COMPLETE(int achieveIndex)
    {
        sGAME_REQ_ACHIEVE_COMPLETE msg = new sGAME_REQ_ACHIEVE_COMPLETE(OnError);
        // The index is sent as a full int, while the bonus requests below narrow their type to a
        // byte.
        msg.achieveIndex = achieveIndex;
        msg.MakeByteStream(m_CClient);
    }

    public void REQ_QUEST_COMPLETE(int questIndex)
    {
        sGAME_REQ_QUEST_COMPLETE msg = new sGAME_REQ_QUEST_COMPLETE(OnError);
        msg.questIndex = questIndex;
        msg.MakeByteStream(m_CClient);
    }

    public void REQ_SINGLE_BONUS_CONPENSATION(int bonusType)
    {
        sGAME_REQ_SINGLE_BONUS_CONPENSATION msg = new sGAME_REQ_SINGLE_BONUS_CONPENSATION(OnError);
        // The bonus type is cut to one byte, so only values from 0 to 255 arrive unchanged.
        msg.bonusType = (byte)bonusType;
        msg.MakeByteStream(m_CClient);
    }

    public void REQ_MULTI_BONUS_CONPENSATION(int bonusType)
    {
        sGAME_REQ_MULTI_BONUS_CONPENSATION msg = new sGAME_REQ_MULTI_BONUS_CONPENSATION(OnError);
        // Same narrowing as the single bonus request.
        msg.bonusType = (byte)bonusType;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_TROPHY_BUY(int shopId)
    {
        sGAME_REQ_TROPHY_BUY msg = new sGAME_REQ_TROPHY_BUY(OnError);
        // shopId is sent as a full int.
        msg.shopId = shopId;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GRADE_BONUS_RECV()
    {
        sGAME_REQ_GRADE_BONUS_RECV msg = new sGAME_REQ_GRADE_BONUS_RECV(OnError);
        msg.MakeByteStream(m_CClient);
    }

    // The drink count and refill time; the flag is the caller's (no answer handler reads it).
    public void GAME_REQ_DRINK_INFO(bool bRecharged)
    {
        sGAME_REQ_DRINK_INFO msg = new sGAME_REQ_DRINK_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_DAILY_EVENT_BUY()
    {
        sGAME_REQ_DAILY_EVENT_BUY msg = new sGAME_REQ_DAILY_EVENT_BUY(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_SPIDER_REWARD(byte userType, string code, List<string> rewardList)
    {
        sGAME_REQ_SPIDER_REWARD msg = new sGAME_REQ_SPIDER_REWARD(OnError);
        msg.userType = userType;
        // The code goes into a fixed byte field as ASCII, zero-padded and cut to length.
        CopyAscii(code, msg.code);
        // Reward strings are appended to the message's list in the caller's order.
        msg.rewardList.AddRange(rewardList);
        msg.MakeByteStream(m_CClient);
    }
    #endregion

    #region Friends, mail
    public void GAME_REQ_FRIENDS_INFO()
    {
        sGAME_REQ_FRIENDS_INFO msg = new sGAME_REQ_FRIENDS_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_FRIEND_ADD(string loginId)
    {
        sGAME_REQ_FRIEND_ADD msg = new sGAME_REQ_FRIEND_ADD(OnError);
        // The login id is copied into the fixed char field through CopyChars, so it is zero-padded
        // or cut to length.
        CopyChars(loginId, msg.loginId);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_FRIEND_DEL(long uid, FriendManager.eFriendState state)
    {
        sGAME_REQ_FRIEND_DEL msg = new sGAME_REQ_FRIEND_DEL(OnError);
        // The friend state enum is sent as its int value next to the friend's uid.
        msg.friendType = (int)state;
        msg.uId = uid;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_DEL_FROM_FRIEND_BLOCK_LIST(long uid)
    {
        sGAME_REQ_DEL_FROM_FRIEND_BLOCK_LIST msg = new sGAME_REQ_DEL_FROM_FRIEND_BLOCK_LIST(OnError);
        // The uid is the only field, and it is sent at full long width.
        msg.friendUid = uid;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_CONNECTING_FRIENDS_LIST()
    {
        sGAME_REQ_CONNECTING_FRIENDS_LIST msg = new sGAME_REQ_CONNECTING_FRIENDS_LIST(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_FRIEND_RANK_INFO()
    {
        sGAME_REQ_FRIEND_RANK_INFO msg = new sGAME_REQ_FRIEND_RANK_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_FRIEND_RANK_LAST_WEEK_INFO()
    {
        sGAME_REQ_FRIEND_RANK_LAST_WEEK_INFO msg = new sGAME_REQ_FRIEND_RANK_LAST_WEEK_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_FRIEND_INVITE_MODE_PLAY_CNT()
    {
        sGAME_REQ_FRIEND_INVITE_MODE_PLAY_CNT msg = new sGAME_REQ_FRIEND_INVITE_MODE_PLAY_CNT(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_FRINED_AI_PLAY_TIME()
    {
        sGAME_REQ_FRIEND_AI_PLAY_TIME msg = new sGAME_REQ_FRIEND_AI_PLAY_TIME(OnError);
        msg.MakeByteStream(m_CClient);
    }

    // The friend the day's gift goes to is kept for the answer, which names no one.
    public void GAME_REQ_FRIENDS_DAILY_GIFT(FriendData friend)
    {
        // The friend is stored on FriendManager before sending. A second gift request made before
        // the first answer arrives replaces it.
        Singleton<FriendManager>.Instance.mSendingGiftFriendData = friend;
        sGAME_REQ_FRIENDS_DAILY_GIFT msg = new sGAME_REQ_FRIENDS_DAILY_GIFT(OnError);
        // The friend's uid is used as the target hub id.
        msg.targetHubUniqueId = friend.uid;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_FRIENDS_GIFT_GET(long targetHubUniqueId, bool getAllDailyGift)
    {
        sGAME_REQ_FRIENDS_GIFT_GET msg = new sGAME_REQ_FRIENDS_GIFT_GET(OnError);
        msg.targetHubUniqueId = targetHubUniqueId;
        // The flag asks for all daily gifts at once, not only the one from the given target.
        msg.getAllDailyGift = getAllDailyGift;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_FACEBOOK_FRIEND_REWARD(int facebookFriendCount)
    {
        sGAME_REQ_FACEBOOK_FRIEND_REWARD msg = new sGAME_REQ_FACEBOOK_FRIEND_REWARD(OnError);
        // The count is passed through as given.
        msg.facebookFriendCount = facebookFriendCount;
        msg.MakeByteStream(m_CClient);
    }

    // The mailbox message carries only the reload flag: the first page reloads the box.
    public void GAME_REQ_OPEN_MAILBOX(int page, eMAILBOX_TYPE type)
    {
        sGAME_REQ_OPEN_MAILBOX msg = new sGAME_REQ_OPEN_MAILBOX(OnError);
        // Page 0 sends reload 1, and any other page, for example 3, sends reload 0.
        msg.reload = (byte)((page == 0) ? 1 : 0);
        // The answer fills the box asked for; the page shown is kept here.
        Singleton<PostManager>.Instance.mCurPage = page;
        // The box type is stored only on PostManager. It does not go into the message.
        Singleton<PostManager>.Instance.mOpenBox = type;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_READ_MAIL(double mailUniqueId)
    {
        sGAME_REQ_READ_MAIL msg = new sGAME_REQ_READ_MAIL(OnError);
        // Mail ids are doubles here and in the other mail requests, so the value from the mail
        // list is passed through unchanged.
        msg.mailUniqueId = mailUniqueId;
        msg.MakeByteStream(m_CClient);
    }

    // The attachment as the mail read shows it; a mail not read yet sends its id alone.
    public void GAME_REQ_RECV_MAILITEM(Post post)
    {
        sGAME_REQ_RECV_MAILITEM msg = new sGAME_REQ_RECV_MAILITEM(OnError);
        // The mail id is always sent.
        msg.mailUniqueId = post.PostID;
        // Without attachment info, attachType and itemId keep the values the message constructor
        // gave them.
        if (post.AttachItemInfo != null)
        {
            msg.attachType = post.AttachItemInfo.attachType;
            msg.itemId = post.AttachItemInfo.itemId;
        }
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_DELETE_MAIL(double mailUniqueId)
    {
        sGAME_REQ_DELETE_MAIL msg = new sGAME_REQ_DELETE_MAIL(OnError);
        msg.mailUniqueId = mailUniqueId;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_RECV_ALL_MAIL_MONEY(eMAILBOX_TYPE type)
    {
        sGAME_REQ_RECV_ALL_MAIL_MONEY msg = new sGAME_REQ_RECV_ALL_MAIL_MONEY(OnError);
        // The box type enum is cut to one byte.
        msg.mailBoxType = (byte)type;
        msg.MakeByteStream(m_CClient);
    }
    #endregion

    #region Guild
    public void GAME_REQ_GUILD_INFO(char[] guildName)
    {
        sGAME_REQ_GUILD_INFO msg = new sGAME_REQ_GUILD_INFO(OnError);
        // guildName must not be null. A longer name is cut to the field's length. A shorter one
        // fills only the front, and the rest keeps the constructor's contents.
        Array.Copy(guildName, msg.guildName, Math.Min(guildName.Length, msg.guildName.Length));
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GUILD_LIST(byte languageCode, byte searchType, int listSeq)
    {
        sGAME_REQ_GUILD_LIST msg = new sGAME_REQ_GUILD_LIST(OnError);
        msg.languageCode = languageCode;
        msg.searchType = searchType;
        // listSeq is the paging position of the list, sent next to the language and search type
        // bytes.
        msg.listSeq = listSeq;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_RECOMMEND_GUILD_LIST()
    {
        sGAME_REQ_RECOMMEND_GUILD_LIST msg = new sGAME_REQ_RECOMMEND_GUILD_LIST(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GUILD_MEMBER_LIST(int guildUniqueId)
    {
        sGAME_REQ_GUILD_MEMBER_LIST msg = new sGAME_REQ_GUILD_MEMBER_LIST(OnError);
        msg.guildUniqueId = guildUniqueId;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GUILD_JOIN_APPROVAL(int guildUniqueId, long hubUniqueId)
    {
        sGAME_REQ_GUILD_JOIN_APPROVAL msg = new sGAME_REQ_GUILD_JOIN_APPROVAL(OnError);
        msg.guildUniqueId = guildUniqueId;
        // Both ids are sent: the guild's int id and the member's long hub id.
        msg.hubUniqueId = hubUniqueId;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GUILD_KICKOUT(int guildUniqueId, long hubUniqueId)
    {
        sGAME_REQ_GUILD_KICKOUT msg = new sGAME_REQ_GUILD_KICKOUT(OnError);
        msg.guildUniqueId = guildUniqueId;
        msg.hubUniqueId = hubUniqueId;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GUILD_SCOUT(long targetUid)
    {
        sGAME_REQ_GUILD_SCOUT msg = new sGAME_REQ_GUILD_SCOUT(OnError);
        // The target is sent by its long uid.
        msg.targetuid = targetUid;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GUILD_SCOUT_DENY(int guildUniqueId)
    {
        sGAME_REQ_GUILD_SCOUT_DENY msg = new sGAME_REQ_GUILD_SCOUT_DENY(OnError);
        msg.guildUniqueId = guildUniqueId;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GUILD_MESSAGE_DELETE(int guildUniqueId, long messageId)
    {
        sGAME_REQ_GUILD_MESSAGE_DELETE msg = new sGAME_REQ_GUILD_MESSAGE_DELETE(OnError);
        msg.guildUniqueId = guildUniqueId;
        // The message id is a long, while the guild id is an int.
        msg.messageId = messageId;
        msg.MakeByteStream(m_CClient);
    }

    // The flag is the caller's (open the screen on the answer), kept for the answer.
    private bool m_bOpenGuildMission;
    public void GAME_REQ_GUILD_MISSION_INFO(bool bOpen)
    {
        // The flag is stored before sending. A later call replaces it even if the earlier answer
        // has not arrived yet.
        m_bOpenGuildMission = bOpen;
        sGAME_REQ_GUILD_MISSION_INFO msg = new sGAME_REQ_GUILD_MISSION_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GUILD_MISSION_REWARD(int missionGroup)
    {
        sGAME_REQ_GUILD_MISSION_REWARD msg = new sGAME_REQ_GUILD_MISSION_REWARD(OnError);
        // missionGroup is sent as given.
        msg.missionGroup = missionGroup;
        msg.MakeByteStream(m_CClient);
    }

    // The flag is the caller's (open the screen on the answer), kept for the answer.
    private bool m_bOpenGuildShop;
    public void GAME_REQ_GUILD_SHOP_INFO(bool bOpen)
    {
        // Stored like the mission flag above, and replaced the same way.
        m_bOpenGuildShop = bOpen;
        sGAME_REQ_GUILD_SHOP_INFO msg = new sGAME_REQ_GUILD_SHOP_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GUILD_MATCH_JOIN(int leagueId)
    {
        sGAME_REQ_GUILD_MATCH_JOIN msg = new sGAME_REQ_GUILD_MATCH_JOIN(OnError);
        // leagueId is sent as given.
        msg.leagueId = leagueId;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GUILD_MATCH_RANK(int leagueId, int listSeq)
    {
        sGAME_REQ_GUILD_MATCH_RANK msg = new sGAME_REQ_GUILD_MATCH_RANK(OnError);
        msg.leagueId = leagueId;
        // listSeq pages through the league ranking.
        msg.listSeq = listSeq;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GUILD_MATCH_MY_RANK()
    {
        sGAME_REQ_GUILD_MATCH_MY_RANK msg = new sGAME_REQ_GUILD_MATCH_MY_RANK(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GUILD_MATCH_RECV_REWARD()
    {
        sGAME_REQ_GUILD_MATCH_RECV_REWARD msg = new sGAME_REQ_GUILD_MATCH_RECV_REWARD(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GUILD_WAR_STATE()
    {
        sGAME_REQ_GUILD_WAR_STATE msg = new sGAME_REQ_GUILD_WAR_STATE(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GUILD_WAR_PREPARE_INFO()
    {
        sGAME_REQ_GUILD_WAR_PREPARE_INFO msg = new sGAME_REQ_GUILD_WAR_PREPARE_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }
    #endregion

    #region Items: sell, expansion, enchant, combine, lock
    public void GAME_REQ_USE_SELL(int invenIndex, int count)
    {
        sGAME_REQ_USE_SELL msg = new sGAME_REQ_USE_SELL(OnError);
        // The inventory index is cut to sbyte and the count to ushort. Index 130 would go out as
        // -126, and a count of 70000 as 4464.
        msg.invenIndex = (sbyte)invenIndex;
        msg.itemCount = (ushort)count;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_ETC_SELL(int invenIndex, int count)
    {
        sGAME_REQ_ETC_SELL msg = new sGAME_REQ_ETC_SELL(OnError);
        // Same narrowing as the use-item sale.
        msg.invenIndex = (sbyte)invenIndex;
        msg.itemCount = (ushort)count;
        msg.MakeByteStream(m_CClient);
    }

    // The bag's new size: what it holds now plus the slots bought.
    public void GAME_REQ_GOLFINVENTORY_EXPANSION(int invenCount, int expandCount)
    {
        sGAME_REQ_GOLFINVENTORY_EXPANSION msg = new sGAME_REQ_GOLFINVENTORY_EXPANSION(OnError);
        // The new total is cut to one byte. A bag of 20 with 5 slots bought sends 25, but 250 plus
        // 10 would send 4.
        msg.invenCount = (byte)(invenCount + expandCount);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_USEINVENTORY_EXPANSION(int invenCount, int expandCount)
    {
        sGAME_REQ_USEINVENTORY_EXPANSION msg = new sGAME_REQ_USEINVENTORY_EXPANSION(OnError);
        // Same sum and narrowing as the golf inventory expansion.
        msg.invenCount = (byte)(invenCount + expandCount);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_CLUB_ENCHANTMAX_EXPANSION(eENCHANT_EXPANSION_TYPE expansionType, eENCHANT_EXPANSION_MODE mode, short invenIndex)
    {
        sGAME_REQ_CLUB_ENCHANTMAX_EXPANSION msg = new sGAME_REQ_CLUB_ENCHANTMAX_EXPANSION(OnError);
        // The short index is narrowed to sbyte. Mode and type enums go out as single bytes.
        msg.invenIndex = (sbyte)invenIndex;
        msg.mode = (byte)mode;
        msg.expansionType = (byte)expansionType;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GOLFBAG_ENCHANTMAX_EXPANSION(eENCHANT_EXPANSION_TYPE expansionType, eENCHANT_EXPANSION_MODE mode, short invenIndex)
    {
        sGAME_REQ_GOLFBAG_ENCHANTMAX_EXPANSION msg = new sGAME_REQ_GOLFBAG_ENCHANTMAX_EXPANSION(OnError);
        // Same field mapping as the club expansion.
        msg.invenIndex = (sbyte)invenIndex;
        msg.mode = (byte)mode;
        msg.expansionType = (byte)expansionType;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_CLUB_ENCHANT_RANK_MATERIAL(sbyte invenIndex, byte tryRank)
    {
        sGAME_REQ_CLUB_ENCHANT_RANK_MATERIAL msg = new sGAME_REQ_CLUB_ENCHANT_RANK_MATERIAL(OnError);
        // Index and rank are already wire-sized, so they are copied without casts.
        msg.invenIndex = invenIndex;
        msg.tryRank = tryRank;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_GOLFBAG_ENCHANT_RANK_MATERIAL(sbyte invenIndex, byte tryRank)
    {
        sGAME_REQ_GOLFBAG_ENCHANT_RANK_MATERIAL msg = new sGAME_REQ_GOLFBAG_ENCHANT_RANK_MATERIAL(OnError);
        // Same as the club request, for a golf bag.
        msg.invenIndex = invenIndex;
        msg.tryRank = tryRank;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_CORVER_ENCHANT_RANK_MATERIAL(sbyte invenIndex, byte tryRank)
    {
        sGAME_REQ_CORVER_ENCHANT_RANK_MATERIAL msg = new sGAME_REQ_CORVER_ENCHANT_RANK_MATERIAL(OnError);
        // Same shape again, with the message type its name gives.
        msg.invenIndex = invenIndex;
        msg.tryRank = tryRank;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_FEE_ENCHANT_RANK_MATERIAL(eITEM_TYPE itemType, int invenIndex, byte tryRank)
    {
        sGAME_REQ_FEE_ENCHANT_RANK_MATERIAL msg = new sGAME_REQ_FEE_ENCHANT_RANK_MATERIAL(OnError);
        msg.itemType = (byte)itemType;
        // The item type enum becomes a byte and the int index is narrowed to sbyte.
        msg.invenIndex = (sbyte)invenIndex;
        msg.tryRank = tryRank;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_CORVER_COUPON_CNT()
    {
        // Sends no fields.
        sGAME_REQ_CORVER_COUPON_CNT msg = new sGAME_REQ_CORVER_COUPON_CNT(OnError);
        msg.MakeByteStream(m_CClient);
    }

    // The item the enchant screen holds, with its materials and helper items, one each.
    public void GAME_REQ_ENCHANT_ITEM()
    {
        EnchantManager enchant = Singleton<EnchantManager>.Instance;
        sGAME_REQ_ENCHANT_ITEM msg = new sGAME_REQ_ENCHANT_ITEM(OnError);
        // The base item comes from EnchantManager.MainItem, which must be set before calling.
        msg.baseItemType = (byte)enchant.MainItem.m_ItemType;
        msg.baseInvenIndex = (sbyte)enchant.MainItem.m_shInvenIndex;

        // Material items are listed first and helper items after them. Their order in this list
        // fixes their slot order in the message.
        List<InvenItemBase> materials = new List<InvenItemBase>();
        materials.AddRange(enchant.MaterialItems.ToArray());
        materials.AddRange(enchant.AssistItems.ToArray());
        // The loop stops at whichever is shorter, the combined list or the message's slots. With 3
        // materials, 2 helpers and 4 slots, the second helper is not sent. Unused slots keep their
        // default values.
        for (int i = 0; i < materials.Count && i < msg.materialItemType.Length; i++)
        {
            msg.materialItemType[i] = (byte)materials[i].m_ItemType;
            msg.materialInvenIndex[i] = (sbyte)materials[i].m_shInvenIndex;
            // Each slot sends a count of 1, whatever stack the item has.
            msg.materialItemCount[i] = 1;
        }
        msg.MakeByteStream(m_CClient);
    }

    // The item the transcend screen holds and its material item.
    public void GAME_REQ_TRANSCEND_ITEM()
    {
        EnchantManager enchant = Singleton<EnchantManager>.Instance;
        sGAME_REQ_TRANSCEND_ITEM msg = new sGAME_REQ_TRANSCEND_ITEM(OnError);
        msg.baseItemType = (byte)enchant.MainItem.m_ItemType;
        msg.baseInvenIndex = (sbyte)enchant.MainItem.m_shInvenIndex;
        // The first material item is read without a check, so the manager must hold at least one.
        msg.materialItemType = (byte)enchant.MaterialItems[0].m_ItemType;
        msg.materialInvenIndex = (sbyte)enchant.MaterialItems[0].m_shInvenIndex;
        msg.MakeByteStream(m_CClient);
    }

    // Re-engraves the revision of the item's current transcend step, with the helper item if one is chosen (-1: none).
    public void GAME_REQ_TRANSCEND_ITEM_REVISION()
    {
        EnchantManager enchant = Singleton<EnchantManager>.Instance;
        sGAME_REQ_TRANSCEND_ITEM_REVISION msg = new sGAME_REQ_TRANSCEND_ITEM_REVISION(OnError);
        // The current overflow step minus one: step 3 sends revision grade 2.
        msg.revisionGrade = (byte)((int)enchant.OverflowCurrentStep - 1);
        msg.baseItemType = (byte)enchant.MainItem.m_ItemType;
        msg.baseInvenIndex = (sbyte)enchant.MainItem.m_shInvenIndex;
        // With no helper item chosen, -1 is sent.
        msg.useItemInvenIndex = (enchant.AssistItems.Count > 0) ? (sbyte)enchant.AssistItems[0].m_shInvenIndex : (sbyte)-1;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_ITEM_COMBINE(byte[] materialType, sbyte[] materialIndex, sbyte subItemIndex)
    {
        sGAME_REQ_ITEM_COMBINE msg = new sGAME_REQ_ITEM_COMBINE(OnError);
        // Each array is copied up to the shorter length. Extra entries are dropped, and missing
        // ones keep the message's defaults.
        Array.Copy(materialType, msg.materialType, Math.Min(materialType.Length, msg.materialType.Length));
        Array.Copy(materialIndex, msg.materialIndex, Math.Min(materialIndex.Length, msg.materialIndex.Length));
        msg.subItemIndex = subItemIndex;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_ITEM_SKILL_UP(int itemType, int invenIndex, int materialItemType, int materialInvenIndex)
    {
        sGAME_REQ_ITEM_SKILL_UP msg = new sGAME_REQ_ITEM_SKILL_UP(OnError);
        msg.itemType = (byte)itemType;
        // The index is narrowed to sbyte, and the two type values are cut to bytes.
        msg.invenIndex = (sbyte)invenIndex;
        msg.materialItemType = (byte)materialItemType;
        msg.materialInvenIndex = (sbyte)materialInvenIndex;
        msg.MakeByteStream(m_CClient);
    }

    // The lock changes the locker collected.
    public void GAME_REQ_ITEM_LOCK()
    {
        // The pending lock changes are read from LockerFunctionsManager.
        List<InventoryLockingInfo> list = Singleton<LockerFunctionsManager>.Instance.m_ListSendingItemInventoryInfo;
        sGAME_REQ_ITEM_LOCK msg = new sGAME_REQ_ITEM_LOCK(OnError);
        // The count is capped at the message's slot count, so lockCount always equals the number
        // of entries written.
        int count = Math.Min(list.Count, msg.itemType.Length);
        msg.lockCount = (byte)count;
        for (int i = 0; i < count; i++)
        {
            msg.itemType[i] = (byte)list[i].m_eItemType;
            msg.inventoryIndex[i] = (sbyte)list[i].m_nInventoryIndex;
            // The lock state enum is sent as one byte for each item.
            msg.lockState[i] = (byte)list[i].m_eLockState;
        }
        msg.MakeByteStream(m_CClient);
    }

    // The items the locker has checked for sale.
    public void GAME_REQ_ITEM_SELECTED_SELL()
    {
        // The checked items are read from LockerFunctionsManager.
        List<InventoryCheckingInfo> list = Singleton<LockerFunctionsManager>.Instance.m_ListCheckingItemInventoryInfo;
        sGAME_REQ_ITEM_SELECTED_SELL msg = new sGAME_REQ_ITEM_SELECTED_SELL(OnError);
        int count = Math.Min(list.Count, msg.itemType.Length);
        // The capped count goes out as sbyte. Only type and index are sent for each item.
        msg.sellCount = (sbyte)count;
        for (int i = 0; i < count; i++)
        {
            msg.itemType[i] = (byte)list[i].m_eItemType;
            msg.inventoryIndex[i] = (sbyte)list[i].m_nInventoryIndex;
        }
        msg.MakeByteStream(m_CClient);
    }
    #endregion

    #region In-app shop
    // The store this build sells through; the callback is the caller's (no answer handler reads it).
    public void GAME_REQ_INAPP_DB_INFO(UnityEngine.Events.UnityAction callback = null)
    {
        sGAME_REQ_INAPP_DB_INFO msg = new sGAME_REQ_INAPP_DB_INFO(OnError);
        // BuildInfo.buildType is sent as one byte.
        msg.market = (byte)BuildInfo.buildType;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_INAPPLIMIT_INFO()
    {
        // Sends no fields.
        sGAME_REQ_INAPPLIMIT_INFO msg = new sGAME_REQ_INAPPLIMIT_INFO(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_INAPP_LIMITED_PURCHASED_TYPE()
    {
        sGAME_REQ_INAPP_LIMITED_PURCHASED_TYPE msg = new sGAME_REQ_INAPP_LIMITED_PURCHASED_TYPE(OnError);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_INAPP_BUY_STAR(InAppData data)
    {
        sGAME_REQ_INAPP_BUY_STAR msg = new sGAME_REQ_INAPP_BUY_STAR(OnError);
        // Only the shop id of the InAppData is sent.
        msg.shopId = data._nShopId;
        msg.MakeByteStream(m_CClient);
    }

    // The store's receipt and signature go to the game server for checking; the cash messages
    // have no gift fields.
    public void GAME_REQ_INAPP_BUY_CASH_GOOGLE(int shopId, string receipt, string signature, bool isGift, string name, string giftContent)
    {
        sGAME_REQ_INAPP_BUY_CASH_GOOGLE msg = new sGAME_REQ_INAPP_BUY_CASH_GOOGLE(OnError);
        msg.shopId = shopId;
        // Null receipt or signature strings become empty arrays of length 0. UTF-8 can use more
        // bytes than chars for non-ASCII text.
        msg.receiptData = Encoding.UTF8.GetBytes(receipt ?? string.Empty);
        msg.signature = Encoding.UTF8.GetBytes(signature ?? string.Empty);
        // The lengths are taken from the encoded arrays, so each length is a byte count, cut to
        // ushort.
        msg.receiptDataLength = (ushort)msg.receiptData.Length;
        msg.signatureLength = (ushort)msg.signature.Length;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_INAPP_BUY_CASH_LEBI(int shopId, string billingNumber, bool isGift, string name, string giftContent)
    {
        sGAME_REQ_INAPP_BUY_CASH_LEBI msg = new sGAME_REQ_INAPP_BUY_CASH_LEBI(OnError);
        msg.shopId = shopId;
        // The billing number goes into the fixed transactionId byte field, zero-padded and cut to
        // length.
        CopyAscii(billingNumber, msg.transactionId);
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_INAPP_BUY_CASH_TSTORE(int shopId, string txId, string signData, string purchaseTime, bool isGift, string name)
    {
        sGAME_REQ_INAPP_BUY_CASH_TSTORE msg = new sGAME_REQ_INAPP_BUY_CASH_TSTORE(OnError);
        msg.shopId = shopId;
        CopyAscii(txId, msg.txId);
        // The id and time go into fixed ASCII fields. Only the signed data is a variable-length
        // UTF-8 array.
        CopyAscii(purchaseTime, msg.purchaseTime);
        msg.signData = Encoding.UTF8.GetBytes(signData ?? string.Empty);
        // Like the receipt length above, this is the byte count of the encoded data.
        msg.signDataLength = (ushort)msg.signData.Length;
        msg.MakeByteStream(m_CClient);
    }

    public void GAME_REQ_INAPP_BUY_CASH_SAMSUNGAPPS(int shopId, string paymentId, string purchaseId, string itemId, string purchaseDate,
                                                    string param1, string param2, string param3, string verifyUrl, bool isGift, string name)
    {
        sGAME_REQ_INAPP_BUY_CASH_SAMSUNGAPPS msg = new sGAME_REQ_INAPP_BUY_CASH_SAMSUNGAPPS(OnError);
        msg.shopId = shopId;
        // Each store string goes into its own fixed ASCII field through CopyAscii, so a null value
        // sends all zeros and a long one is cut to the field's size.
        CopyAscii(paymentId, msg.paymentId);
        CopyAscii(purchaseId, msg.purchaseId);
        CopyAscii(itemId, msg.itemId);
        CopyAscii(purchaseDate, msg.purchaseDate);
        CopyAscii(param1, msg.param1);
        CopyAscii(param2, msg.param2);
        CopyAscii(param3, msg.param3);
        CopyAscii(verifyUrl, msg.verifyUrl);
        msg.MakeByteStream(m_CClient);
    }
    #endregion
}
