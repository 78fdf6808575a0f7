// Stand-in for the game servers: the guild shop's answers. It keeps how many of each good (its shop index)
// the guild has bought: a buy counts one more of the good asked for, and the shop's info lists the counts.
// It holds no prices: a buy succeeds while the good's buys (Reset_Buy_Count of GuildScript.xml) are not used up.
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace GameServer
{
    public static class GuildShop
    {
        const int GUILD_SHOP_INFO = 21530, GUILD_SHOP_BUY = 21531, ANS_GUILD_SHOP_INFO = 22544, ANS_GUILD_SHOP_BUY = 22545;
        static readonly SortedDictionary<int, int> s_Bought = new SortedDictionary<int, int>();

        // How many of the good (its shop index) the guild may buy: its Reset_Buy_Count in the guild data beside this program.
        static int Limit(int index)
        {
            foreach (XElement good in XDocument.Load(Path.Combine(System.AppContext.BaseDirectory, "GuildScript.xml")).Descendants("Shop_Item_Info"))
                if ((int)good.Attribute("Index") == index) return (int)good.Attribute("Reset_Buy_Count");
            return 0;
        }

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
                s_Bought.TryGetValue(index, out int count);
                if (count >= Limit(index))
                {
                    payload = new Writer().U8(0).U16(1).ToArray();
                    return true;
                }
                s_Bought[index] = count + 1;
                w.I32(index).I32(s_Bought[index]);
            }
            else return false;
            payload = w.ToArray();
            return true;
        }
    }
}
