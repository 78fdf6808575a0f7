// Stand-in for the game server's rooms: the room a player makes (the friendly lobby's, a mode's, or a custom
// competition's made from its anteroom when its matching starts), with the player as its master (a mode's joined by
// the player an answers file's join notice row gives), the friendly room a player joins (not its master, the answers'
// observer join players joining it) or watches as the room list holds it, and the plain part
// of a room's round that lets the client's own round code run for the players in the room: the room-start notice and
// the hole to load, the players' loading, the hole's play, each shot sent back as its notice, the next player, and the
// hole's and the game's result with the strokes the client reported and their score against the hole's par (a shot
// that ended in the hole, or a stroke that reached twice par, ends the hole, and the round; a long-putting or near-pin tournament's hole is three rounds of
// one shot each, as the client plays it, scored by its rule from the shots the client sent); a skins match's entry fee
// is taken as its round starts. No other game rules: no reward or turn is worked out here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GameServer
{
    public class Room
    {
        public const int GAME_REQ_ROOM_CREATE = 21022, GAME_ANS_ROOM_CREATE = 22024;
        public const int GAME_REQ_FRIENDLY_MATCH_ROOM_CREATE = 21484, GAME_ANS_FRIENDLY_MATCH_ROOM_CREATE = 22498;
        public const int GAME_REQ_FRIENDLY_MATCH_ROOM_LIST = 21483, GAME_REQ_FRIENDLY_MATCH_ROOM_JOIN = 21485, GAME_ANS_FRIENDLY_MATCH_ROOM_JOIN = 22499;
        public const int GAME_REQ_ROOM_START = 21031, GAME_ANS_ROOM_START = 22034, GAME_NOT_ROOM_START = 23018;
        public const int GAME_NOT_GAME_HOLE_LOADING_INFO = 23431;
        public const int GAME_REQ_GAME_LOADING = 21033, GAME_ANS_GAME_LOADING = 22036, GAME_NOT_GAME_LOADING = 23432;
        public const int GAME_REQ_GAME_HOLE_PLAY = 21034, GAME_ANS_GAME_HOLE_PLAY = 22037, GAME_NOT_GAME_HOLE_PLAY = 23433;
        public const int GAME_REQ_GAME_SHOT_EX = 21036, GAME_ANS_GAME_SHOT_EX = 22039, GAME_NOT_GAME_SHOT_EX = 23435;
        public const int GAME_REQ_GAME_SHOT_EX2 = 21037, GAME_ANS_GAME_SHOT_EX2 = 22040, GAME_NOT_GAME_SHOT_EX2 = 23436;
        public const int GAME_REQ_GAME_SHOT_RESULT = 21038, GAME_ANS_GAME_SHOT_RESULT = 22041, GAME_NOT_GAME_SHOT_RESULT = 23437;
        public const int GAME_REQ_GAME_SHOT_MOTION = 21039, GAME_ANS_GAME_SHOT_MOTION = 22042;
        public const int GAME_NOT_GAME_NEXT_PLAYER = 23424, GAME_NOT_GAME_HOLE_RESULT = 23434, GAME_NOT_GAME_RESULT = 23423;
        public const int GAME_NOT_GAME_PVP_CHOICE_START = 23019;
        public const int GAME_REQ_MULTI_GAME_FINISH = 21270, GAME_ANS_MULTI_GAME_FINISH = 22286;
        public const int GAME_NOT_ROOM_JOIN = 23010, GAME_REQ_ROOM_OBSERVER_JOIN = 21083;
        public const int GAME_REQ_CUSTOM_MATCH_ANTEROOM_CREATE = 21543, GAME_REQ_CUSTOM_MATCH_START_MATCHING = 21546;
        public const int GAME_ANS_CUSTOM_MATCH_START_MATCHING = 22560, GAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE = 23403;
        public const int GAME_REQ_SKINS_ROOM_INFO = 21479;

        // the player's number in the room, the shot's remaining distance and end area in the shot notice (after power,
        // zone, auto shot and distance; shot type and start area), and the hole's area
        const int UNIQUE_ID = 1, REMAIN = 7, END_AREA = 13, TT_HOLE = 7;
        // the water's and the out of bounds' areas (CTerrain.IsOBWaterTerrainType): a ball stopped there costs a stroke
        static readonly byte[] TT_OB_WATER = { 3, 20, 21, 29 };
        // a friendly room list's row (after ack, err and the count): channel, players, then the room (its id first)
        const int FRIENDLY_ROW = 48, FRIENDLY_ROOM = 8;
        // an observer join's player count (after ack, err, the room and the spectator's own record), and a player's join entry
        const int PLAYERS = 3 + FRIENDLY_ROW - FRIENDLY_ROOM + 58, JOIN_INFO = 233;
        // a long-putting or near-pin hole's rounds (the client's SpecialGameRule.MAX_ROUNDING_COUNT)
        const int ROUNDS = 3;

        int tournament, holeCount = 1, startHole;
        // the skins match whose room the player goes to, whose entry fee its round's start takes
        int skinsMatch;
        int shots;
        bool holed;
        // a long-putting or near-pin hole's rounds' scores: the ball's distance to the pin left (cm), the putt's time (ms)
        List<int> roundScores = new List<int>();
        // the round's turn (its notice) on the stand-in's clock, and the time from it to the round's shot (ms)
        DateTime turn;
        int shotTime;

        // The answers and notices of a room request, or null for a request that is not the room's.
        public List<KeyValuePair<int, byte[]>> Answer(Settings s, Dictionary<int, Answers.Entry> table, int id, byte[] req)
        {
            List<KeyValuePair<int, byte[]>> a = new List<KeyValuePair<int, byte[]>>();
            Writer ok = new Writer().U8(1).U16(0);
            switch (id)
            {
                case GAME_REQ_ROOM_CREATE:
                    // a mode's room on the tournament and round asked for
                    tournament = BitConverter.ToUInt16(req, 0);
                    Add(a, GAME_ANS_ROOM_CREATE, ok.U16(tournament).U8(req[2]).I16(1).Zero(4 + 10).Bytes(Join(s), 512).ToArray());
                    // the player an answers file gives joins it (its join notice's row)
                    Answers.Entry opponent;
                    if (table.TryGetValue(GAME_NOT_ROOM_JOIN, out opponent))
                        Add(a, opponent.AnswerId, opponent.Head);
                    return a;
                case GAME_REQ_CUSTOM_MATCH_ANTEROOM_CREATE:
                    // a custom competition's anteroom (Custom.cs answers it): its room plays the competition's tournament
                    tournament = Custom.Tournament(table, BitConverter.ToInt32(req, 0));
                    return null;
                case GAME_REQ_CUSTOM_MATCH_START_MATCHING:
                    // the anteroom's players matched at once: its room on this channel, made from the anteroom (room -1),
                    // whose round starts (the start notice and the hole to load, as a room's start request has them)
                    Add(a, GAME_ANS_CUSTOM_MATCH_START_MATCHING, ok.ToArray());
                    Add(a, GAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE, new Writer().U16(tournament).I32(-1).I32(-1).U8(0).ToArray());
                    Add(a, GAME_NOT_ROOM_START, new Writer().I32(tournament).ToArray());
                    Add(a, GAME_NOT_GAME_HOLE_LOADING_INFO, HoleLoading());
                    return a;
                case GAME_REQ_FRIENDLY_MATCH_ROOM_CREATE:
                    // room 1 as asked: tournament, mode, holes, tee, distance and the four switches, on course 0, the
                    // course its round plays (HoleLoading; the course asked is a preset id cut to a byte)
                    tournament = BitConverter.ToUInt16(req, 0);
                    holeCount = Math.Max(1, (int)req[4]);
                    ok.I32(1).I32(0).U8(0).U8(0).U8(4).Bytes(req, 2).U8(0).Bytes(req[3..], 8).Time(DateTime.Now).U8(0).U8(0);
                    Add(a, GAME_ANS_FRIENDLY_MATCH_ROOM_CREATE, ok.Bytes(Join(s), 512).ToArray());
                    return a;
                case GAME_REQ_FRIENDLY_MATCH_ROOM_JOIN:
                    // the room asked as the answers file's room list holds it (its tournament, holes, ...), or no answer
                    Answers.Entry list;
                    if (!table.TryGetValue(GAME_REQ_FRIENDLY_MATCH_ROOM_LIST, out list))
                        return null;
                    for (int at = 7 + FRIENDLY_ROOM; at + 4 <= list.Head.Length; at += FRIENDLY_ROW)
                    {
                        if (BitConverter.ToInt32(list.Head, at) != BitConverter.ToInt16(req, 0))
                            continue;
                        byte[] room = new Writer().Bytes(list.Head[at..], FRIENDLY_ROW - FRIENDLY_ROOM).ToArray();
                        tournament = BitConverter.ToUInt16(room, 11);
                        holeCount = Math.Max(1, (int)room[15]);
                        Add(a, GAME_ANS_FRIENDLY_MATCH_ROOM_JOIN, ok.Bytes(room, room.Length).Bytes(Join(s, 0), 512).ToArray());
                        // the room's players, as the answers' observer join row holds them (its count, then each
                        // player's join entry), each joining by its join notice
                        Answers.Entry players;
                        if (table.TryGetValue(GAME_REQ_ROOM_OBSERVER_JOIN, out players) && players.Head.Length > PLAYERS)
                            for (int p = 0; p < players.Head[PLAYERS]; p++)
                                Add(a, GAME_NOT_ROOM_JOIN, new Writer().Bytes(players.Head.Skip(PLAYERS + 1 + p * JOIN_INFO).ToArray(), JOIN_INFO).I32(0).ToArray());
                        return a;
                    }
                    return null;
                case GAME_REQ_ROOM_OBSERVER_JOIN:
                    // the room asked as the room list holds it, then the answers row's spectator and players
                    Answers.Entry rooms, watch;
                    if (!table.TryGetValue(GAME_REQ_FRIENDLY_MATCH_ROOM_LIST, out rooms) || !table.TryGetValue(id, out watch))
                        return null;
                    for (int at = 7 + FRIENDLY_ROOM; at + 4 <= rooms.Head.Length; at += FRIENDLY_ROW)
                    {
                        if (BitConverter.ToInt32(rooms.Head, at) != BitConverter.ToInt16(req, 0))
                            continue;
                        const int ROOM = FRIENDLY_ROW - FRIENDLY_ROOM;
                        Add(a, watch.AnswerId, ok.Bytes(rooms.Head[at..], ROOM).Bytes(watch.Head[(3 + ROOM)..], watch.Head.Length - 3 - ROOM).ToArray());
                        return a;
                    }
                    return null;
                case GAME_REQ_SKINS_ROOM_INFO:
                    // the match asked (its room info is the answers file's row)
                    skinsMatch = BitConverter.ToInt32(req, 0);
                    return null;
                case GAME_REQ_ROOM_START:
                    TakeSkinsFee(s);
                    TakePvpFee(s);
                    Add(a, GAME_ANS_ROOM_START, ok.ToArray());
                    Add(a, GAME_NOT_ROOM_START, new Writer().I32(tournament).ToArray());
                    Add(a, GAME_NOT_GAME_HOLE_LOADING_INFO, HoleLoading());
                    return a;
                case GAME_REQ_GAME_LOADING:
                    Add(a, GAME_ANS_GAME_LOADING, ok.ToArray());
                    Add(a, GAME_NOT_GAME_LOADING, new Writer().U16(UNIQUE_ID).U8(req.Length > 0 ? req[0] : 100).ToArray());
                    return a;
                case GAME_REQ_GAME_HOLE_PLAY:
                    shots = 0;
                    holed = false;
                    roundScores.Clear();
                    Add(a, GAME_ANS_GAME_HOLE_PLAY, ok.ToArray());
                    Add(a, GAME_NOT_GAME_HOLE_PLAY, new Writer().U16(UNIQUE_ID).Time(turn = s.Now).I32(0).ToArray());
                    return a;
                case GAME_REQ_GAME_SHOT_EX:
                    shots++;
                    shotTime = (int)(s.Now - turn).TotalMilliseconds;
                    Add(a, GAME_ANS_GAME_SHOT_EX, ok.ToArray());
                    Add(a, GAME_NOT_GAME_SHOT_EX, new Writer().U16(UNIQUE_ID).Bytes(req, req.Length).ToArray());
                    return a;
                case GAME_REQ_GAME_SHOT_EX2:
                    holed = req.Length > END_AREA && req[END_AREA] == TT_HOLE;
                    // a stroke hole's strokes with the penalty, at most twice par, as the client counts them
                    // (CPlayer.GAME_NOT_GAME_SHOT_RESULT)
                    if (SpecialRule() == null && req.Length > END_AREA && Array.IndexOf(TT_OB_WATER, req[END_AREA]) >= 0)
                        shots = Math.Min(2 * Par(), shots + 1);
                    // a near-pin round: the ball's distance to the pin (to a tenth of a metre, as the client keeps it); a
                    // long-putting round: the time from its turn to the putt, or a putt not holed (farther than 8 cm) the
                    // round's limit and a second (CPlayer.GetSinglePlayGameTime)
                    if (SpecialRule() == "CLOSEPIN")
                        roundScores.Add((int)Math.Round(BitConverter.ToSingle(req, REMAIN) * 10) * 10);
                    else if (SpecialRule() == "LONGPUTTING")
                        roundScores.Add(BitConverter.ToSingle(req, REMAIN) > 0.08f ? LimitTime() + 1000 : shotTime);
                    Add(a, GAME_ANS_GAME_SHOT_EX2, ok.ToArray());
                    Add(a, GAME_NOT_GAME_SHOT_EX2, new Writer().U16(UNIQUE_ID).U8(0).Bytes(req, req.Length).ToArray());
                    return a;
                case GAME_REQ_GAME_SHOT_RESULT:
                    Add(a, GAME_ANS_GAME_SHOT_RESULT, ok.ToArray());
                    Add(a, GAME_NOT_GAME_SHOT_RESULT, new Writer().U16(UNIQUE_ID).U8(shots).U32(SpecialRule() == "LONGPUTTING" ? (uint)roundScores.Last() : 0).ToArray());
                    // a long-putting or near-pin hole is its rounds of one shot each, a hole-out ending only its round (the
                    // client finishes at the last round's result); its next turn follows the shot's motion. A stroke hole
                    // ends holed or at twice its par (the client's PS_DOUBLEPAR, CPlayer.TurnAndNextShot.cs)
                    bool special = SpecialRule() != null;
                    if (special ? shots < ROUNDS : !holed && shots < 2 * Par())
                    {
                        if (!special)
                            Add(a, GAME_NOT_GAME_NEXT_PLAYER, new Writer().U16(UNIQUE_ID).Time(s.Now).ToArray());
                        return a;
                    }
                    Add(a, GAME_NOT_GAME_HOLE_RESULT, HoleResult(s));
                    Add(a, GAME_NOT_GAME_RESULT, GameResult(s));
                    // the match's PvP result an answers file gives (its round result and the player's ladder points)
                    Answers.Entry pvp;
                    if (table.TryGetValue(GAME_NOT_GAME_PVP_CHOICE_START, out pvp))
                        Add(a, pvp.AnswerId, pvp.Head);
                    return a;
                case GAME_REQ_GAME_SHOT_MOTION:
                    // the shot's end shown: a long-putting or near-pin hole's next turn (its next round); else the answers' ack
                    if (SpecialRule() == null || shots >= ROUNDS)
                        return null;
                    Add(a, GAME_ANS_GAME_SHOT_MOTION, ok.ToArray());
                    Add(a, GAME_NOT_GAME_NEXT_PLAYER, new Writer().U16(UNIQUE_ID).Time(turn = s.Now).ToArray());
                    return a;
                case GAME_REQ_MULTI_GAME_FINISH:
                    // the character of the options unchanged (level, no exp, GP, no coins, stars, hearts)
                    Add(a, GAME_ANS_MULTI_GAME_FINISH, ok.U8(s.Level).I32(0).I32(s.Gp).I32(0).I32(s.Cash).U16(s.Drink).ToArray());
                    return a;
            }
            return null;
        }

        // A skins match's entry fee (GambleMatchScript.xml: its type and count) taken from the character once.
        void TakeSkinsFee(Settings s)
        {
            XElement match = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "GambleMatchScript.xml")).Descendants("GambleMatch_Round_Info")
                .FirstOrDefault(m => (int)m.Attribute("Match_ID") == skinsMatch);
            skinsMatch = 0;
            if (match == null) return;
            Answers.TakeFee(s, (string)match.Attribute("Entry_Fee_Type"), (int)match.Attribute("Entry_Fee_Count"));
        }

        // A PvP match's hearts (VersusRewardData.xml's nFee_Heart) taken from the character, its room being on a PVPMATCH
        // tournament (TournamentScript.xml).
        void TakePvpFee(Settings s)
        {
            XElement tour = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "TournamentScript.xml")).Descendants("Tournament_Info")
                .FirstOrDefault(t => (int)t.Attribute("Tournament_Index") == tournament);
            if (tour == null || (string)tour.Attribute("Mode") != "PVPMATCH") return;
            XElement control = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "VersusRewardData.xml")).Descendants("VersusControl").First();
            Answers.TakeFee(s, "HEART", (int)control.Attribute("nFee_Heart"));
        }

        static void Add(List<KeyValuePair<int, byte[]>> a, int id, byte[] payload)
        {
            a.Add(new KeyValuePair<int, byte[]>(id, payload));
        }

        // The player in the room: its ids, name, grade and level, the room's master (its maker) or not.
        public static byte[] Join(Settings s, byte master = 1)
        {
            return new Writer().I64(s.Uid).U16(UNIQUE_ID).U8(0).Chars(s.LoginId, 32).U8(1).U8(s.Grade).U8(s.Level)
                .Zero(16).Zero(4).U8(0).U8(master).U8(0).ToArray();
        }

        // The round's first hole for the player: course 0 from its start hole, the first of the round, cup 1, calm.
        byte[] HoleLoading()
        {
            return new Writer().U16(UNIQUE_ID).U8(0).U8(startHole).U8(1).U8(1).I16(0).I16(0).Zero(12).ToArray();
        }

        // The room's tournament's Game_Type (TournamentScript.xml, copied beside this program) if it is a long-putting or
        // near-pin one, else null.
        string SpecialRule()
        {
            XElement tour = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "TournamentScript.xml")).Descendants("Tournament_Info")
                .FirstOrDefault(t => (int)t.Attribute("Tournament_Index") == tournament);
            string type = tour == null ? null : (string)tour.Attribute("Game_Type");
            return type == "LONGPUTTING" || type == "CLOSEPIN" ? type : null;
        }

        // The room's tournament's time for a turn (TournamentScript.xml's Time, "60SEC"), in ms: a long-putting round's limit.
        int LimitTime()
        {
            XElement tour = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "TournamentScript.xml")).Descendants("Tournament_Info")
                .First(t => (int)t.Attribute("Tournament_Index") == tournament);
            return int.Parse(((string)tour.Attribute("Time")).Replace("SEC", "")) * 1000;
        }

        // The loaded hole's par: course 0's in CourseDataScript.xml (the program's course data, copied beside this program).
        int Par()
        {
            XElement course = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "CourseDataScript.xml")).Descendants("CourseData_Info")
                .First(c => (int)c.Attribute("Course_Index") == 0);
            return (int)course.Attribute("H" + (startHole + 1) + "_PARINFO");
        }

        // The player's score on the hole: its strokes against par, or a long-putting or near-pin hole's rounds' scores
        // summed, and that in the hole's cell (UI_ResultCenter: metres or seconds).
        int Score()
        {
            return SpecialRule() == null ? shots - Par() : roundScores.Sum();
        }

        int HoleScore()
        {
            return SpecialRule() == null ? Score() : (int)Math.Round(Score() / (SpecialRule() == "CLOSEPIN" ? 100.0 : 1000.0));
        }

        // The hole's result: the player first, with the strokes it took and its score.
        byte[] HoleResult(Settings s)
        {
            Writer w = new Writer().U8(1).Chars(s.LoginId, 32).U8(1).I16(HoleScore()).U8(shots).Zero(4).U8(1).I32(0).U8(1).I32(0);
            return w.Zero(9 * (64 + 1 + 2 + 1 + 4 + 1 + 4 + 1 + 4)).ToArray();
        }

        // The game's result: the room's tournament and the player first, with its score on the hole played (at most its
        // field's most) and in all.
        byte[] GameResult(Settings s)
        {
            Writer w = new Writer().I32(tournament).I32(0).U8(1).U8(1).U8(1).I32(0).U8(0);
            w.Chars(s.LoginId, 32).U8(1).I32(Score()).Zero(4);
            for (int hole = 0; hole < 18; hole++)
                w.I32(0).U8(hole == startHole ? Math.Min(sbyte.MaxValue, HoleScore()) : 0);
            return w.Zero(4 + 4 + 3 + 4).ToArray();
        }
    }
}
