// Stand-in for the game servers: the friends. The list holds the friends of the answers' FRIEND_INFO row (ack, err,
// count, then each friend's fixed-size row, the friend's uid first); a friend deleted leaves it, and FRIEND_INFO answers
// the list kept. Each hub friend invited (HIVE_INVITE) counts once in FRIENDS_INVITE_INFO. The players the stand-in
// knows are the answers' CHECK_LOGINID row's and the friends of FRIEND_INFO: a recipient checked (CHECK_LOGINID) is the
// player of the name typed among them, and a friend added (FRIEND_ADD) the player of the name typed who is no friend
// yet, who joins the list; an unknown name is refused (err 1).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public static class Friends
    {
        const int FRIEND_INFO = 21279, FRIEND_ADD = 21280, FRIEND_DEL = 21281, FRIENDS_INVITE_INFO = 21321, HIVE_INVITE = 21425, CHECK_LOGINID = 21586;
        const int ANS_FRIEND_INFO = 22295, ANS_FRIEND_ADD = 22296, ANS_FRIEND_DEL = 22297, ANS_FRIENDS_INVITE_INFO = 22337, ANS_HIVE_INVITE = 22440, ANS_CHECK_LOGINID = 22600;
        // a friend's row (FRIEND_ADDITIONAL_INFO): uid, name (32 chars), level, grade, icon, congratulations, rank of the week
        const int FRIEND = 8 + 64 + 1 + 1 + 4 + 4 + 10;
        static List<byte[]> s_Friends;
        // the players known, as CHECK_LOGINID answers one: uid, name (23 chars), icon, grade, level
        static List<byte[]> s_Players;
        static readonly HashSet<long> s_Invited = new HashSet<long>();

        // A row of the answer HEAD at AT, SIZE bytes (zero past the head's end).
        static byte[] Row(byte[] head, int at, int size)
        {
            return new Writer().Bytes(head.Length > at ? head[at..] : new byte[0], size).ToArray();
        }

        // The player of NAME among those known (as CHECK_LOGINID answers one), or null.
        public static byte[] Player(Dictionary<int, Answers.Entry> table, string name)
        {
            if (s_Friends == null)
            {
                byte[] head = table[FRIEND_INFO].Head;
                s_Friends = new List<byte[]>();
                for (int i = 0; i < (head.Length > 3 ? head[3] : 0); i++)
                    s_Friends.Add(Row(head, 7 + i * FRIEND, FRIEND));
                s_Players = new List<byte[]> { Row(table[CHECK_LOGINID].Head, 3, 60) };
                foreach (byte[] friend in s_Friends)
                    s_Players.Add(new Writer().Bytes(friend, 54).Bytes(friend[74..], 4).U8(friend[73]).U8(friend[72]).ToArray());
            }
            return s_Players.Find(p => Answers.ReadChars(p, 8, 23) == name);
        }

        // The answer of a friends request, or false for another request.
        public static bool Answer(Dictionary<int, Answers.Entry> table, int id, byte[] req, out int answer, out byte[] payload)
        {
            answer = 0;
            payload = null;
            Player(table, null); // the friends and players known, from the first request on
            Writer w = new Writer().U8(1).U16(0);
            switch (id)
            {
                case FRIEND_INFO:
                    answer = ANS_FRIEND_INFO;
                    w.I32(s_Friends.Count);
                    foreach (byte[] friend in s_Friends) w.Bytes(friend, FRIEND);
                    break;
                case FRIEND_ADD:
                    answer = ANS_FRIEND_ADD;
                    byte[] added = Player(table, Answers.ReadChars(req, 0, 32));
                    if (added == null || s_Friends.Exists(friend => BitConverter.ToInt64(friend, 0) == BitConverter.ToInt64(added, 0)))
                    {
                        payload = new Writer().U8(0).U16(1).ToArray();
                        return true;
                    }
                    // uid, name, level, grade, icon; no congratulations or rank of the week yet
                    s_Friends.Add(new Writer().Bytes(added, 54).Zero(18).U8(added[59]).U8(added[58]).Bytes(added[54..], 4).Zero(14).ToArray());
                    w.Bytes(s_Friends[^1], FRIEND);
                    break;
                case FRIEND_DEL:
                    // the request's list and uid go back
                    answer = ANS_FRIEND_DEL;
                    s_Friends.RemoveAll(friend => BitConverter.ToInt64(friend, 0) == BitConverter.ToInt64(req, 4));
                    w.Bytes(req, req.Length);
                    break;
                case HIVE_INVITE:
                    // the request's hub uid goes back; no hearts given
                    answer = ANS_HIVE_INVITE;
                    s_Invited.Add(BitConverter.ToInt64(req, 0));
                    w.Bytes(req, req.Length).I32(0);
                    break;
                case FRIENDS_INVITE_INFO:
                    answer = ANS_FRIENDS_INVITE_INFO;
                    w.I32(s_Invited.Count).I32(0);
                    break;
                case CHECK_LOGINID:
                    answer = ANS_CHECK_LOGINID;
                    byte[] player = Player(table, Answers.ReadChars(req, 0, 23));
                    payload = player == null ? new Writer().U8(0).U16(1).ToArray() : w.Bytes(player, 60).ToArray();
                    return true;
                default:
                    return false;
            }
            payload = w.ToArray();
            return true;
        }
    }
}
