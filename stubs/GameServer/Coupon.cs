// Stand-in for the game servers: the coupon event's entries. The coupons held and entered (those of each prize, by the
// prize's Index) start as the answers' COUPON_EVENT_INFO row; an entry takes the prize's coupons (Need_Coupon of
// CouponScript.xml, the program's coupon data) times the entries asked from those held and adds them to the prize's;
// the info answers what is kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace GameServer
{
    public static class Coupon
    {
        const int INFO = 21349, REGIST = 21350, ANS_INFO = 22365, ANS_REGIST = 22366, PRIZES = 10;
        static int[] s_State;   // the coupons held, then those entered of each prize

        // The coupons one entry of the prize (its Index) takes.
        static int Need(int index)
        {
            foreach (XElement item in XDocument.Load(Path.Combine(AppContext.BaseDirectory, "CouponScript.xml")).Descendants("Coupon_Item_Info"))
                if ((int)item.Attribute("Index") == index) return (int)item.Attribute("Need_Coupon");
            return 0;
        }

        // The answer of a coupon request, or false for another request.
        public static bool Answer(Dictionary<int, Answers.Entry> table, int id, byte[] req, out int answer, out byte[] payload)
        {
            answer = id == INFO ? ANS_INFO : ANS_REGIST;
            payload = null;
            if (id != INFO && id != REGIST)
                return false;
            if (s_State == null)
            {
                s_State = new int[1 + PRIZES];
                Answers.Entry info;
                if (table.TryGetValue(INFO, out info))
                    for (int i = 0; i < s_State.Length && 3 + 4 * i + 4 <= info.Head.Length; i++)
                        s_State[i] = BitConverter.ToInt32(info.Head, 3 + 4 * i);
            }
            if (id == REGIST)
            {
                int index = BitConverter.ToInt32(req, 0), cost = Need(index) * BitConverter.ToInt32(req, 4);
                if (index >= 0 && index < PRIZES)
                {
                    s_State[0] -= cost;
                    s_State[1 + index] += cost;
                }
            }
            Writer w = new Writer().U8(1).U16(0);
            foreach (int v in s_State) w.I32(v);
            payload = w.ToArray();
            return true;
        }
    }
}
