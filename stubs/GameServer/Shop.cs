// Stand-in for the game servers: the answers of the shop's buys (club, golf bag, club cover, use item, package, etc item), done on the
// character's items (the items file): the goods' item (ShopScript.xml, the program's shop data: the item and how
// many) is added to the items, in the first free slot of its kind (a use item onto its stack), with its abilities
// and enchant limit of ItemScript.xml, and answered field by field as the client reads it; a package's goods come
// as the gain notices of their kinds before its answer (a fashion item's as its set, SetItemScript.xml, which the
// client keeps, with the stat points and the collection raised by the set's points; a set held is not gained again).
// The goods' price (ShopScript.xml) is taken from the balance
// of the money paid with, which the answer carries; a limited package bought counts down its stock in the answers of
// PACKAGE_LIMIT_INFO and PACKAGE_LIMIT_STOCK (the answers file's rows); an etc item, paid with its goods' money, is
// refused when the balance doesn't cover it. A star pack of the in-app page
// (INAPP_BUY_STAR) takes its star price (InappScript_new.xml, the products the client lists) from the stars, gives
// its goods (its PLUS GP, stars, hearts and items; the balances in NOT_CHEAT_MONEY, an item's gain notice) and
// answers the stars left, or is refused when they don't cover it.
// A chance shop box (CHANCESHOP) draws one item of its series' drop list (ChanceShopScript.xml) by a seeded random (a
// replay draws the same), takes the box's cost of the type asked (GP or stars; refused when short) and adds the item
// to the character's items with its gain notice, as a package's goods; a multi-draw box (CHANCESHOP_GET) so draws
// at the box's one cost as its MultiDropType says (DROP_COUNT items of DROPSERIES_1, BONUS_COUNT of DROPSERIES_BONUS),
// answered with their count; a skins match's clover box drawn there is emptied in the next CLOVER_INFO.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GameServer
{
    public static class Shop
    {
        const int CLUB_BUY = 21109, GOLFBAG_BUY = 21119, USE_BUY = 21123, PACKAGE_BUY = 21204, CORVER_BUY = 21364, ANS_CORVER_BUY = 22380;
        const int PACKAGE_LIMIT_INFO = 21463, PACKAGE_LIMIT_STOCK = 21464, INAPP_BUY_STAR = 21275, ANS_INAPP_BUY_STAR = 22291;
        const int ANS_CLUB_BUY = 22116, ANS_GOLFBAG_BUY = 22126, ANS_USE_BUY = 22130, ANS_PACKAGE_BUY = 22141;
        const int ETC_BUY = 21130, ANS_ETC_BUY = 22137, NOT_CHEAT_MONEY = 23067;
        const int NOT_FASHION_GAIN = 23416, NOT_CLUB_GAIN = 23417, NOT_CORVER_GAIN = 23418, NOT_GOLFBAG_GAIN = 23419, NOT_USE_GAIN = 23420, NOT_ETC_GAIN = 23421;
        const int PACKAGE_COUNT = 10;
        const int CHANCESHOP = 21260, ANS_CHANCESHOP = 22276, CHANCESHOP_GET = 21324, ANS_CHANCESHOP_GET = 22340, CLOVER_INFO = 21474, ANS_CLOVER_INFO = 22488, CLOVER_BOX_SELECT = 21476;
        // NetMessage.eCHANCE_DROP_TYPE: the costs a draw names, and the skins match's clover box
        static readonly Dictionary<string, int> CostTypes = new Dictionary<string, int>
        {
            { "COIN", 5 }, { "FEVER", 7 }, { "GP", 8 }, { "HEART", 9 }, { "HOLE", 10 }, { "ITEM", 11 }, { "SP", 12 }, { "VIP", 13 },
        };
        const int GAMBLE_MATCH_BOX = 15;
        // gs.ITEM_TYPE of the items' GROUP, as a drawn item's type
        static readonly string[] ItemTypes = { "CLUB", "CLOTHE", "CONSUMPTION", "GOLFBAG", "ETC", "COVER" };
        // the items' GROUP of ItemScript.xml and the kinds of the items file
        static readonly Dictionary<string, string> Kinds = new Dictionary<string, string>
        {
            { "CLUB", "club" }, { "GOLFBAG", "bag" }, { "COVER", "cover" }, { "CONSUMPTION", "use" }, { "CLOTHE", "fashion" }, { "ETC", "etc" },
        };

        static Dictionary<int, XElement> s_Goods, s_Items, s_InApp;
        static XDocument s_Chance;
        // the fashion sets' collection points by set; the answers (the stat points of their level-up notice)
        static Dictionary<int, XElement> s_SetPoints;
        static Dictionary<int, Answers.Entry> s_Table;
        static readonly Random s_Draw = new Random(1);
        // a clover box was drawn: the box is empty until another is chosen
        static bool s_CloverDrawn;

        // The rows of a data file beside this program (copied there from 001_NetMessage/Resources/GAMEDATA) by id: the
        // elements of its sets, not those nested deeper (ItemScript's in-round item lists name items by the same element).
        static Dictionary<int, XElement> Load(string file, string element, string id)
        {
            Dictionary<int, XElement> table = new Dictionary<int, XElement>();
            foreach (XElement e in XDocument.Load(Path.Combine(AppContext.BaseDirectory, file)).Root.Elements().Elements(element))
                table[(int)e.Attribute(id)] = e;
            return table;
        }

        static XElement Goods(int shopId)
        {
            if (s_Goods == null)
            {
                s_Goods = Load("ShopScript.xml", "Goods", "SHOPID");
                s_Items = Load("ItemScript.xml", "Item", "ITEMID");
            }
            return s_Goods[shopId];
        }

        // The goods' item added to the character's items (null for an item of no kind here, or a fashion set held).
        static Item Add(Settings s, int shopId)
        {
            XElement goods = Goods(shopId);
            return Add(s, (int)goods.Attribute("ITEMID"), (int)goods.Attribute("BUY_VALUE"));
        }

        static Item Add(Settings s, int itemId, int count)
        {
            if (s_Items == null) s_Items = Load("ItemScript.xml", "Item", "ITEMID");
            XElement data = s_Items[itemId];
            string kind;
            if (!Kinds.TryGetValue((string)data.Attribute("GROUP"), out kind)) return null;
            Item item = new Item { Kind = kind, Id = kind == "fashion" ? SetOf(itemId) : itemId, Count = 0, Level = 1, LevelMax = (int)data.Attribute("ENCHANT_LEVEL_MAX") };
            item.Abt = new[] { (int)data.Attribute("POWER"), (int)data.Attribute("IMPACT"), (int)data.Attribute("CONTROL"), (int)data.Attribute("STAMINA") };
            Item stack = kind == "use" ? s.Items.Find(other => other.Kind == kind && other.Id == item.Id) : null;
            if (kind == "fashion" && s.Items.Exists(other => other.Kind == kind && other.Id == item.Id)) return null;
            if (stack != null) item = stack;
            else
            {
                while (s.Items.Exists(other => other.Kind == kind && other.Slot == item.Slot)) item.Slot++;
                s.Items.Add(item);
            }
            item.Count += count;
            return item;
        }

        static Writer Use(Writer w, Item item)
        {
            return w.U16(item.Id).U8(item.Slot).U8(item.Equip).U16(item.Count).I16(0).Zero(16);   // USEITEM
        }

        // The answer of a buy, or false for another request.
        public static bool Answer(Settings s, Dictionary<int, Answers.Entry> table, int id, byte[] req, Server.Session session, out int answer, out byte[] payload)
        {
            answer = 0;
            payload = null;
            s_Table = table;
            if (id == INAPP_BUY_STAR)
            {
                // the in-app shop id: its price in stars (the in-app data, whose products the client lists: the
                // answer of INAPP_DB_INFO adds none) taken from the stars, which the answer carries, and its goods given; too
                // few: refused
                answer = ANS_INAPP_BUY_STAR;
                if (s_InApp == null) s_InApp = Load("InappScript_new.xml", "Goods_Inapp", "SHOPID");
                XElement pack = s_InApp[BitConverter.ToInt32(req, 0)];
                int price = (int)pack.Attribute("PRICE");
                if (price > s.Cash)
                {
                    payload = new Writer().U8(0).U16(1).ToArray();
                    return true;
                }
                s.Cash -= price;
                for (int i = 1; i <= 5; i++)
                {
                    string type = (string)pack.Attribute("PLUS" + i + "_TYPE");
                    int count = (int)pack.Attribute("PLUS" + i + "_Count");
                    if (type == "GP") s.Gp += count;
                    else if (type == "SP") s.Cash += count;
                    else if (type == "HEART") s.Drink += count;
                    else if (type == "ITEM") Gain(session, Add(s, (int)pack.Attribute("PLUS" + i + "_VALUE"), count));
                }
                Money(s, session);
                payload = new Writer().U8(1).U16(0).I32(s.Cash).ToArray();
                return true;
            }
            if (id == CHANCESHOP || id == CHANCESHOP_GET)
            {
                answer = id == CHANCESHOP ? ANS_CHANCESHOP : ANS_CHANCESHOP_GET;
                payload = Chance(s, session, BitConverter.ToInt32(req, 0), BitConverter.ToInt32(req, 4), id == CHANCESHOP_GET);
                return true;
            }
            if (id == CLOVER_INFO && s_CloverDrawn && table.ContainsKey(id))
            {
                // the answers row's box with no box, state (not started) or clovers
                answer = ANS_CLOVER_INFO;
                byte[] row = table[id].Head;
                payload = new Writer().U8(1).U16(0).Zero(3).Bytes(row.Skip(6).ToArray(), Math.Max(0, row.Length - 6)).ToArray();
                return true;
            }
            if (id == CLOVER_BOX_SELECT) s_CloverDrawn = false;
            if (id != CLUB_BUY && id != GOLFBAG_BUY && id != CORVER_BUY && id != USE_BUY && id != PACKAGE_BUY && id != ETC_BUY) return false;
            // a package and an etc item are paid with their goods' money (GP or stars), the others with the money the request names
            int money = id == PACKAGE_BUY || id == ETC_BUY ? ((string)Goods(BitConverter.ToInt32(req, 0)).Attribute("MONEY_TYPE") == "GP" ? 0 : 1) : req[0];
            // the goods bought (a club buy names up to ten) and their price
            List<int> bought = new List<int>();
            if (id == CLUB_BUY) for (int i = 0; i < req[1]; i++) bought.Add(BitConverter.ToInt32(req, 2 + 4 * i));
            else bought.Add(BitConverter.ToInt32(req, id == PACKAGE_BUY || id == ETC_BUY ? 0 : 1));
            if (id == ETC_BUY && (int)Goods(bought[0]).Attribute("PRICE") > (money == 0 ? s.Gp : s.Cash))
            {
                answer = ANS_ETC_BUY;
                payload = new Writer().U8(0).U16(1).ToArray();
                return true;
            }
            foreach (int shopId in bought)
            {
                if (money == 0) s.Gp -= (int)Goods(shopId).Attribute("PRICE");
                else if (money == 1) s.Cash -= (int)Goods(shopId).Attribute("PRICE");
                CountDown(table, shopId);
            }
            Writer w = new Writer().U8(1).U16(0).U8(money).I32(money == 0 ? s.Gp : money == 1 ? s.Cash : 0).I32(0);
            switch (id)
            {
                case CLUB_BUY:              // the money, the count, ten shop ids
                    answer = ANS_CLUB_BUY;
                    w.U8(req[1]);
                    for (int i = 0; i < req[1]; i++) Add(s, BitConverter.ToInt32(req, 2 + 4 * i)).Write(w);
                    break;
                case GOLFBAG_BUY:           // the money, the shop id
                case CORVER_BUY:
                    answer = id == GOLFBAG_BUY ? ANS_GOLFBAG_BUY : ANS_CORVER_BUY;
                    Add(s, BitConverter.ToInt32(req, 1)).Write(w);
                    break;
                case USE_BUY:               // the money, the shop id
                    answer = ANS_USE_BUY;
                    Use(w.U8(1), Add(s, BitConverter.ToInt32(req, 1)));
                    break;
                case ETC_BUY:               // the shop id
                    answer = ANS_ETC_BUY;
                    Item etc = Add(s, bought[0]);
                    w.U16(etc.Id).U16(etc.Count).U8(etc.Slot);     // ETCITEM
                    break;
                default:                    // the shop id: its package's goods, or the goods itself (a fashion set)
                    answer = ANS_PACKAGE_BUY;
                    XElement goods = Goods(BitConverter.ToInt32(req, 0));
                    List<int> shopIds = new List<int>();
                    for (int i = 1; i <= PACKAGE_COUNT; i++)
                        if ((int)goods.Attribute("PACKAGE" + i) != 0) shopIds.Add((int)goods.Attribute("PACKAGE" + i));
                    if (shopIds.Count == 0) shopIds.Add(BitConverter.ToInt32(req, 0));
                    foreach (int shopId in shopIds) Gain(session, Add(s, shopId));
                    break;
            }
            payload = w.ToArray();
            return true;
        }

        // A box of the series drawn with the cost asked: the items drawn (CHANCEITEM each; a single box's after its refund,
        // none; a multi box's after their count), no use item spent, no fever; refused (err 1) when the money doesn't
        // cover the cost.
        static byte[] Chance(Settings s, Server.Session session, int series, int costType, bool multi)
        {
            if (s_Chance == null) s_Chance = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "ChanceShopScript.xml"));
            if (s_Items == null) s_Items = Load("ItemScript.xml", "Item", "ITEMID");
            int money = -1, price = 0;
            XElement box = s_Chance.Descendants("DropType").FirstOrDefault(d => (int)d.Attribute("DROPSERIES_ID") == series);
            for (int i = 1; box != null && i <= 2; i++)
            {
                string type = (string)box.Attribute("DROPSERIES_COST_TYPE0" + i);
                if (!CostTypes.ContainsKey(type) || CostTypes[type] != costType) continue;
                money = type == "GP" ? 0 : type == "SP" ? 1 : -1;
                price = (int)box.Attribute("DROPSERIES_COST_VALUE0" + i);
            }
            int held = money == 0 ? s.Gp : money == 1 ? s.Cash : price;     // coins, items and the free VIP box are kept nowhere here
            if (held < price) return new Writer().U8(0).U16(1).ToArray();
            if (money == 0) s.Gp -= price;
            else if (money == 1) s.Cash -= price;
            if (costType == GAMBLE_MATCH_BOX) s_CloverDrawn = true;
            // the series of each draw: the box's own, or a multi box's draws and bonus draws
            List<int> draws = new List<int> { series };
            XElement set = s_Chance.Descendants("MultiDropType").FirstOrDefault(d => (int)d.Attribute("DROPSERIES_ID") == series);
            if (multi && set != null)
                draws = Enumerable.Repeat((int)set.Attribute("DROPSERIES_1"), (int)set.Attribute("DROP_COUNT"))
                    .Concat(Enumerable.Repeat((int)set.Attribute("DROPSERIES_BONUS"), (int)set.Attribute("BONUS_COUNT"))).ToList();
            Writer w = new Writer().U8(1).U16(0);
            if (!multi) w.U8(0).U8(0).I32(0);                                              // no refund
            else w.U8(draws.Count);
            foreach (int drawn in draws)
            {
                List<XElement> drops = s_Chance.Descendants("DropList")
                    .Where(d => (int)d.Attribute("DROPSERIES_ID") == drawn && (string)d.Attribute("ACTIVE") == "true").ToList();
                XElement item = s_Items[(int)drops[s_Draw.Next(drops.Count)].Attribute("ITEMID")];
                Gain(session, Add(s, (int)item.Attribute("ITEMID"), 1));
                w.I32((int)item.Attribute("ITEMID")).U8(Array.IndexOf(ItemTypes, (string)item.Attribute("GROUP"))).U8(0);
                foreach (string abt in new[] { "POWER", "IMPACT", "CONTROL", "STAMINA" }) w.I16((int)item.Attribute(abt));   // ENCHANTINFO
                w.Zero(4).U8(1).U8((int)item.Attribute("ENCHANT_LEVEL_MAX")).I32(0).U16(1).I16(0).Zero(16);
            }
            return w.U8(0xFF).U16(0).I32(0).U8(0).ToArray();
        }

        // The stock left of a limited package (its row in the limits' list, and the stock's row) less the one bought;
        // -1 (no limit) and 0 stay.
        static void CountDown(Dictionary<int, Answers.Entry> table, int shopId)
        {
            Answers.Entry e;
            foreach (int at in new[] { PACKAGE_LIMIT_INFO, PACKAGE_LIMIT_STOCK })
            {
                if (!table.TryGetValue(at, out e)) continue;
                int first = at == PACKAGE_LIMIT_INFO ? 4 : 3, count = at == PACKAGE_LIMIT_STOCK ? 1 : e.Head.Length > 3 ? e.Head[3] : 0;
                if (e.Head.Length < first + 8 * count) Array.Resize(ref e.Head, first + 8 * count);
                for (int pos = first; pos < first + 8 * count; pos += 8)
                {
                    int left = BitConverter.ToInt32(e.Head, pos + 4);
                    if (BitConverter.ToInt32(e.Head, pos) == shopId && left > 0) BitConverter.TryWriteBytes(new Span<byte>(e.Head, pos + 4, 4), left - 1);
                }
            }
        }

        // The balances' notice (NOT_CHEAT_MONEY): gp, star, coin, hearts, paid gp, paid stars.
        public static void Money(Settings s, Server.Session session)
        {
            session.Send(NOT_CHEAT_MONEY, new Writer().I32(s.Gp).I32(s.Cash).I32(0).U16(s.Drink).I32(0).I32(0).ToArray());
        }

        // The gain notice of an item of a package or a draw.
        static void Gain(Server.Session session, Item item)
        {
            if (item == null) return;
            Writer w = new Writer();
            switch (item.Kind)
            {
                case "fashion":
                    Ability.Collection += SetPoints(item.Id);
                    session.Send(NOT_FASHION_GAIN, w.U16(item.Id).U16(Ability.Points(s_Table)).U16(Ability.Collection).ToArray());
                    break;
                case "club": session.Send(NOT_CLUB_GAIN, item.Write(w).ToArray()); break;
                case "bag": session.Send(NOT_GOLFBAG_GAIN, item.Write(w).ToArray()); break;
                case "cover": session.Send(NOT_CORVER_GAIN, item.Write(w).ToArray()); break;
                case "use": session.Send(NOT_USE_GAIN, Use(w, item).ToArray()); break;
                default: session.Send(NOT_ETC_GAIN, w.U16(item.Id).U16(item.Count).U8(item.Slot).ToArray()); break;  // ETCITEM
            }
        }

        // The collection points of a fashion set, 0 for none.
        static int SetPoints(int setId)
        {
            if (s_SetPoints == null) s_SetPoints = Load("SetItemScript.xml", "FashionAbt", "SETID");
            XElement set;
            return s_SetPoints.TryGetValue(setId, out set) ? (int)set.Attribute("ABT_POINT") : 0;
        }

        // The fashion set (SetItemScript.xml's SETID) that names the item as a part, 0 for none; the last such row,
        // as the client's FashionSetManager reads them.
        static int SetOf(int itemId)
        {
            XElement set = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "SetItemScript.xml")).Descendants("SetItemScript")
                .LastOrDefault(e => new[] { "CLOTHES", "HAND", "SHOES", "HEAD", "SUNGLASS" }.Any(part => (int)e.Attribute(part) == itemId));
            return set == null ? 0 : (int)set.Attribute("SETID");
        }
    }
}
