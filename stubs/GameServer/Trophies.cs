// Stand-in for the game servers: the trophy room's answers, built from the request, on the player's records of the
// trophies, which the answers' TROPHY_INFO row holds. A reward taken restarts the trophy's payout clock at this
// server's time (the client counts the payouts); a trophy bought (a row of the shop of TrophyScript.xml) takes its
// price from the balance of its money type and counts one more in the player's record (one not owned is gained now;
// the row's nTrophyCount is the count the upgrade is sold from).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GameServer
{
    public static class Trophies
    {
        const int TROPHY_REWARD = 21336, TROPHY_BUY = 21354;
        const int ANS_TROPHY_REWARD = 22352, ANS_TROPHY_BUY = 22370;
        const int TROPHY_INFO = 21335, RECORD = 8 + 3 * 16;
        const int MONEY_GP = 0, MONEY_STAR = 1;

        // The answer of a trophy request, or false for another request.
        public static bool Answer(Settings s, Dictionary<int, Answers.Entry> table, int id, byte[] req, out int answer, out byte[] payload)
        {
            Writer w = new Writer().U8(1).U16(0);
            switch (id)
            {
                case TROPHY_REWARD:     // the trophy asked for: its last reward taken now
                    answer = ANS_TROPHY_REWARD;
                    w.I32(BitConverter.ToInt32(req, 0)).I32(0).Time(DateTime.Now).Zero(2 * 16);
                    int taken = Record(table, BitConverter.ToInt32(req, 0));
                    new Writer().Time(DateTime.Now).ToArray().CopyTo(table[TROPHY_INFO].Head, taken + 8);
                    break;
                case TROPHY_BUY:        // the money left, and the trophy's record
                    answer = ANS_TROPHY_BUY;
                    XElement row = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "TrophyScript.xml")).Descendants("Trophy_Shop_Info")
                        .First(e => (int)e.Attribute("nShopID") == BitConverter.ToInt32(req, 0));
                    int money = ((string)row.Attribute("strMoneyType")).ToUpper().EndsWith("GP") ? MONEY_GP : MONEY_STAR;
                    if (money == MONEY_GP) s.Gp -= (int)row.Attribute("nMoneyCount");
                    else s.Cash -= (int)row.Attribute("nMoneyCount");
                    int at = Record(table, (int)row.Attribute("nTrophyID"));
                    byte[] records = table[TROPHY_INFO].Head;
                    BitConverter.TryWriteBytes(new Span<byte>(records, at + 4, 4), BitConverter.ToInt32(records, at + 4) + 1);
                    w.U8(money).I32(money == MONEY_GP ? s.Gp : s.Cash).I32(0).Bytes(records.Skip(at).Take(RECORD).ToArray(), RECORD);
                    break;
                default:
                    answer = 0;
                    payload = null;
                    return false;
            }
            payload = w.ToArray();
            return true;
        }

        // Where the player's record of the trophy starts in TROPHY_INFO's row (ack, err, then the records).
        static int Record(Dictionary<int, Answers.Entry> table, int trophyId)
        {
            Answers.Entry info = table[TROPHY_INFO];
            Array.Resize(ref info.Head, 3 + (info.Head.Length - 3 + RECORD - 1) / RECORD * RECORD);   // the last record's zeros
            int pos = 3;
            while (pos < info.Head.Length && BitConverter.ToInt32(info.Head, pos) != trophyId) pos += RECORD;
            if (pos == info.Head.Length)     // not owned: gained now
            {
                Array.Resize(ref info.Head, pos + RECORD);
                new Writer().I32(trophyId).I32(0).Time(DateTime.Now).Time(DateTime.Now).Zero(16).ToArray().CopyTo(info.Head, pos);
            }
            return pos;
        }
    }
}
