// Stand-in for the game servers: the custom competitions the player hosts, takes part in and enters, answered for
// the competition the request names as the competition list (the answers' CUSTOM_MATCH_LIST, then those the player
// hosted) holds it: a hosting adds the competition asked for, made now by the player, the entry takes part in it,
// the player's entries are those taken part in, and the anteroom is the room of that competition with the player in
// it, its master if the player made it. No game rules.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public static class Custom
    {
        const int LIST = 21540, HOSTING = 21541, JOIN_ENTRY = 21542, ANTEROOM_CREATE = 21543, MY_ENTRY = 21551;
        const int ANS_LIST = 22554, ANS_HOSTING = 22555, ANS_JOIN_ENTRY = 22556, ANS_ANTEROOM_CREATE = 22557, ANS_MY_ENTRY = 22565, MAX_ENTRY = 5;
        // a CUSTOM_MATCH_INFO of the list: its id, scale, host's login id, tournament to skills, matching id, create time
        const int ROW = 102, SCALE = 5, HOST = 11, TOURNAMENT = 57, MATCHING = 65, CREATED = 70;
        // a player's competition (gs.CUSTOMCONPETITION_HOST_TYPE)
        const int USER = 2;
        // the room's game mode that its waiting room names (UI_CustomMatch_WaitingRoom_TopMenu) for each competition type
        // from solo stroke (16) to team long putting (21): eGAME_MODE_'s SKINS_SELECT_STROKE and _MATCH (stroke play),
        // SPECIALCUP_STOKE and _MATCH (near-pin), SPECIAL_SKINS_SELECT_STROKE and _MATCH (long putting)
        const int SOLO_STROKE = 16;
        static readonly byte[] MODES = { 18, 17, 20, 19, 22, 21 };

        // the competitions taken part in, and the rows of those the player hosted
        static readonly List<int> s_Entries = new List<int>();
        static readonly List<byte[]> s_Hosted = new List<byte[]>();

        // The list: the answers' rows, then the hosted ones (ack, err, count, rows).
        static byte[] Rows(Dictionary<int, Answers.Entry> table)
        {
            Answers.Entry list;
            if (!table.TryGetValue(LIST, out list)) return null;
            int count = list.Head.Length < 7 ? 0 : BitConverter.ToInt32(list.Head, 3);
            Writer w = new Writer().Bytes(list.Head, 3).I32(count + s_Hosted.Count).Bytes(list.Head[Math.Min(7, list.Head.Length)..], ROW * count);
            lock (s_Hosted)
                foreach (byte[] row in s_Hosted) w.Bytes(row, ROW);
            return w.ToArray();
        }

        // The list's row of competition ID, or null.
        static byte[] Row(Dictionary<int, Answers.Entry> table, int id)
        {
            byte[] rows = Rows(table);
            for (int at = 7; rows != null && at + ROW <= rows.Length; at += ROW)
                if (BitConverter.ToInt32(rows, at) == id) return rows[at..(at + ROW)];
            return null;
        }

        // The tournament of competition ID (0 for none).
        public static int Tournament(Dictionary<int, Answers.Entry> table, int id)
        {
            byte[] row = Row(table, id);
            return row == null ? 0 : BitConverter.ToUInt16(row, TOURNAMENT);
        }

        // The answer of a custom competition request the answers file leaves to its own answer, or false.
        public static bool Answer(Settings s, Dictionary<int, Answers.Entry> table, int id, byte[] req, out int answer, out byte[] payload)
        {
            answer = 0;
            payload = null;
            Answers.Entry entry;
            if (!table.TryGetValue(id, out entry)) return false;
            Writer w = new Writer().U8(1).U16(0);
            if (id == LIST && entry.AnswerId == ANS_LIST)
            {
                byte[] list = Rows(table);
                w = new Writer().Bytes(list, list.Length);
            }
            else if (id == HOSTING && entry.AnswerId == ANS_HOSTING)
            {
                // the competition asked for (scale; tournament, course, mode, holes, tee, item and skill use), hosted by
                // the player, made now: its matches start at the quarter hour it was made in (the request's matching id
                // is a name id the client draws)
                DateTime made = s.Now;
                lock (s_Hosted)
                    s_Hosted.Add(new Writer().I32(1000 + s_Hosted.Count + 1).U8(USER).U8(req[0]).U8(0).I32(s.UniqueId).Chars(s.LoginId, 23)
                        .Bytes(req[1..], 8).U8(made.Minute / 15).I32(0).Time(made).Zero(16).ToArray());
            }
            else if (id == JOIN_ENTRY && entry.AnswerId == ANS_JOIN_ENTRY)
            {
                int match = BitConverter.ToInt32(req, 0);
                lock (s_Entries)
                    if (!s_Entries.Contains(match) && s_Entries.Count < MAX_ENTRY) s_Entries.Add(match);
                w.I32(match);
            }
            else if (id == MY_ENTRY && entry.AnswerId == ANS_MY_ENTRY)
            {
                lock (s_Entries)
                    foreach (int match in s_Entries)
                    {
                        byte[] row = Row(table, match) ?? new byte[ROW];
                        w.I32(match).Bytes(row[TOURNAMENT..], 2).U8(row[MATCHING]).Bytes(row[CREATED..], 16);
                    }
                w.Zero(23 * (MAX_ENTRY - s_Entries.Count) + 1);
            }
            else if (id == ANTEROOM_CREATE && entry.AnswerId == ANS_ANTEROOM_CREATE)
            {
                byte[] row = Row(table, BitConverter.ToInt32(req, 0));
                if (row == null) return false;
                // the room: the competition's id, its tournament, course, game mode, holes, tee, item and skill use, made when it was
                int type = row[TOURNAMENT + 3] - SOLO_STROKE;
                w.Bytes(req, 4).I32(0).Zero(3).Bytes(row[TOURNAMENT..], 3).U8(type >= 0 && type < MODES.Length ? MODES[type] : row[TOURNAMENT + 3]);
                w.Bytes(row[(TOURNAMENT + 4)..], 2).U8(0).Bytes(row[(TOURNAMENT + 6)..], 2).Zero(2);
                w.Bytes(row[CREATED..], 16).Zero(2);
                // the player's join info (ids, login id, grade, level, the room's master: the one who made it), the create
                // time, matching id, scale and host
                bool maker = row[4] == USER && BitConverter.ToInt32(row, HOST - 4) == s.UniqueId;
                w.I64(s.Uid).U16(s.UniqueId).U8(0).Chars(s.LoginId, 32).U8(0).U8(s.Grade).U8(s.Level).Zero(16 + 4 + 1).U8(maker ? 1 : 0).Zero(233 - 100);
                w.Bytes(row[CREATED..], 16).U8(row[MATCHING]).U8(row[SCALE]).Bytes(row[HOST..], 46);
            }
            else
                return false;
            answer = entry.AnswerId;
            payload = w.ToArray();
            return true;
        }
    }
}
