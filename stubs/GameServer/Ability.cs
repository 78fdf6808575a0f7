// Stand-in for the game servers: the stats set (SET_CHAR_ABILITY). The character's stats start as the login's (none)
// and its stat points as those of the answers' level-up notice (NOT_CHEAT_LEVELUP), if it gives one; the stats asked
// are kept and answered with the points they leave (with a fashion set's collection points, Shop.cs). No game rules.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public static class Ability
    {
        const int SET = 21046, ANS_SET = 22049, NOT_LEVELUP = 23069, STATS = 4;
        static short[] s_Stats = new short[STATS];
        static int s_Spent;
        // the fashion sets' collection points gained (Shop.cs), which are stat points too
        public static int Collection;

        // The answer of a stats request, or false for another request.
        public static bool Answer(Dictionary<int, Answers.Entry> table, int id, byte[] req, out int answer, out byte[] payload)
        {
            answer = ANS_SET;
            payload = null;
            if (id != SET)
                return false;
            Writer w = new Writer().U8(1).U16(0);
            short[] stats = new short[STATS];
            for (int i = 0; i < STATS; i++)
            {
                stats[i] = BitConverter.ToInt16(req, 2 * i);
                s_Spent += stats[i] - s_Stats[i];
            }
            s_Stats = stats;
            w.U16(Points(table));
            foreach (short stat in s_Stats) w.I16(stat);
            payload = w.ToArray();
            return true;
        }

        // The stat points left: the level-up notice's and the collection's, less those spent.
        public static int Points(Dictionary<int, Answers.Entry> table)
        {
            int points = 0;
            foreach (Answers.Entry entry in table.Values)
                if (entry.AnswerId == NOT_LEVELUP && entry.Head.Length >= 3)
                    points = BitConverter.ToUInt16(entry.Head, 1);
            return points + Collection - s_Spent;
        }
    }
}
