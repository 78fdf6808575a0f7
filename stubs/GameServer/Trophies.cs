// Stand-in for the game servers: the trophy room's answers, built from the request. A reward taken restarts the
// trophy's payout clock at this server's time (the client counts the payouts); a trophy bought is answered with
// the character's GP (nothing is taken; the server's trophy records are not held here).
using System;

namespace GameServer
{
    public static class Trophies
    {
        const int TROPHY_REWARD = 21336, TROPHY_BUY = 21354;
        const int ANS_TROPHY_REWARD = 22352, ANS_TROPHY_BUY = 22370;
        const int MONEY_GP = 0;

        // The answer of a trophy request, or false for another request.
        public static bool Answer(Settings s, int id, byte[] req, out int answer, out byte[] payload)
        {
            Writer w = new Writer().U8(1).U16(0);
            switch (id)
            {
                case TROPHY_REWARD:     // the trophy asked for: its last reward taken now
                    answer = ANS_TROPHY_REWARD;
                    w.I32(BitConverter.ToInt32(req, 0)).I32(0).Time(DateTime.Now).Zero(2 * 16);
                    break;
                case TROPHY_BUY:        // the money left, and no trophy record
                    answer = ANS_TROPHY_BUY;
                    w.U8(MONEY_GP).I32(s.Gp).I32(0).Zero(8 + 3 * 16);
                    break;
                default:
                    answer = 0;
                    payload = null;
                    return false;
            }
            payload = w.ToArray();
            return true;
        }
    }
}
