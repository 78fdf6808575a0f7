// Stand-in for the game servers: the guild shop's answers. It keeps how many of each good (its shop index)
// the guild has bought: a buy counts one more of the good asked for, and the shop's info lists the counts.
// It holds no prices or limits: every buy succeeds.
using System.Collections.Generic;

namespace GameServer
{
    public static class GuildShop
    {
        const int GUILD_SHOP_INFO = 21530, GUILD_SHOP_BUY = 21531, ANS_GUILD_SHOP_INFO = 22544, ANS_GUILD_SHOP_BUY = 22545;
        static readonly SortedDictionary<int, int> s_Bought = new SortedDictionary<int, int>();

        // The answer of a guild shop request, or false for another request.
        public static bool Answer(int id, byte[] req, out int answer, out byte[] payload)
        {
            Writer w = new Writer().U8(1).U16(0);
            answer = id == GUILD_SHOP_INFO ? ANS_GUILD_SHOP_INFO : ANS_GUILD_SHOP_BUY;
            payload = null;
            if (id == GUILD_SHOP_INFO)
            {
                w.I32(s_Bought.Count);
                foreach (KeyValuePair<int, int> good in s_Bought) w.I32(good.Key).I32(good.Value);
            }
            else if (id == GUILD_SHOP_BUY)
            {
                int index = System.BitConverter.ToInt32(req, 0);
                s_Bought[index] = (s_Bought.TryGetValue(index, out int count) ? count : 0) + 1;
                w.I32(index).I32(s_Bought[index]);
            }
            else return false;
            payload = w.ToArray();
            return true;
        }
    }
}
