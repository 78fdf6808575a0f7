// Stand-in for the game servers: the world match boost's patron boost. A boost given is answered as asked (the world
// match and the booster's hub id) and kept: the booster list (BOOST_RANK_INFO, the answers' row) then lists the
// boosters boosted in its patron ids. No game rules.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public static class Boost
    {
        const int PATRON = 21569, ANS_PATRON = 22583, RANK_INFO = 21570, ANS_RANK_INFO = 22584, PATRONS = 20;
        static readonly List<long> s_Patrons = new List<long>();

        // The answer of a boost request, or false for another request (or a list with no boost given yet).
        public static bool Answer(Dictionary<int, Answers.Entry> table, int id, byte[] req, out int answer, out byte[] payload)
        {
            answer = id == PATRON ? ANS_PATRON : ANS_RANK_INFO;
            payload = null;
            if (id == PATRON)
            {
                lock (s_Patrons) s_Patrons.Add(BitConverter.ToInt64(req, 4));
                payload = new Writer().U8(1).U16(0).Bytes(req, 4 + 8).ToArray();
                return true;
            }
            Answers.Entry rank;
            if (id != RANK_INFO || s_Patrons.Count == 0 || !table.TryGetValue(RANK_INFO, out rank) || rank.Head.Length < 3 + 8 * PATRONS)
                return false;
            // the patron ids close the answer
            payload = (byte[])rank.Head.Clone();
            lock (s_Patrons)
                for (int i = 0; i < s_Patrons.Count && i < PATRONS; i++)
                    BitConverter.GetBytes(s_Patrons[i]).CopyTo(payload, payload.Length - 8 * PATRONS + 8 * i);
            return true;
        }
    }
}
