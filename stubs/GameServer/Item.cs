// Stand-in for the game servers: an item the character owns, as the items file gives it (format at the
// top of items.txt), and the login's item notices that carry them, field by field as the client reads them.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
    public class Item
    {
        public const int NOT_FASHION_ITEM = 23097, NOT_CLUB_ITEM = 23100, NOT_USE_ITEM = 23103,
            NOT_GOLFBAG_ITEM = 23108, NOT_ETC_ITEM = 23110, NOT_SKILL_INFO = 23117, NOT_CORVER_ITEM = 23427;
        public const int NOT_EQUIPPED = 0xFF;
        const int OPTION_COUNT = 3;

        public string Kind;
        public int Id, Slot, Count = 1, Equip = NOT_EQUIPPED, Rank, Level, LevelMax, EnchantRank, RankMax, Option, Lock, Transcend;
        public int[] Abt = new int[4];

        // "KIND ITEMID [NAME=VALUE ...]" lines; # starts a comment. Each kind's items take the slots
        // 0, 1, 2... in the order of the file.
        public static List<Item> Load(string path)
        {
            List<Item> items = new List<Item>();
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Split('#')[0].Trim();
                if (line.Length == 0) continue;
                string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                Item item = new Item { Kind = f[0], Id = int.Parse(f[1]) };
                if (Array.IndexOf(new[] { "club", "bag", "cover", "use", "fashion", "etc", "skill" }, item.Kind) < 0)
                    throw new ArgumentException(path + ": unknown kind " + item.Kind);
                item.Slot = items.FindAll(other => other.Kind == item.Kind).Count;
                for (int i = 2; i < f.Length; i++)
                {
                    string[] nv = f[i].Split('=');
                    switch (nv[0])
                    {
                        case "count": item.Count = int.Parse(nv[1]); break;
                        case "equip": item.Equip = int.Parse(nv[1]); break;
                        case "rank": item.Rank = int.Parse(nv[1]); break;
                        case "level": item.Level = int.Parse(nv[1]); break;
                        case "levelmax": item.LevelMax = int.Parse(nv[1]); break;
                        case "enchant": item.EnchantRank = int.Parse(nv[1]); break;
                        case "rankmax": item.RankMax = int.Parse(nv[1]); break;
                        case "option": item.Option = int.Parse(nv[1]); break;
                        case "lock": item.Lock = int.Parse(nv[1]); break;
                        case "abt": item.Abt = Array.ConvertAll(nv[1].Split(','), int.Parse); break;
                        default: throw new ArgumentException(path + ": unknown field " + f[i]);
                    }
                }
                items.Add(item);
            }
            return items;
        }

        // A notice of the login: the count and the records of its kind; the client reads the rest of
        // its fixed array as zero. Notices of no kind here (fashion slots, function items) are empty.
        public static byte[] Notice(List<Item> items, int id)
        {
            string kind = id == NOT_FASHION_ITEM ? "fashion" : id == NOT_CLUB_ITEM ? "club" : id == NOT_USE_ITEM ? "use"
                : id == NOT_GOLFBAG_ITEM ? "bag" : id == NOT_CORVER_ITEM ? "cover" : id == NOT_ETC_ITEM ? "etc" : id == NOT_SKILL_INFO ? "skill" : null;
            List<Item> mine = items.FindAll(item => item.Kind == kind);
            Writer w = new Writer().U8(mine.Count);
            foreach (Item item in mine)
            {
                switch (kind)
                {
                    case "fashion":     // FASHIONITEM
                        w.U16(item.Id).U8(item.Slot).U8(item.Equip).U16(item.Count);
                        break;
                    case "use":         // USEITEM: no period, no end date
                        w.U16(item.Id).U8(item.Slot).U8(item.Equip).U16(item.Count).I16(0).Zero(16);
                        break;
                    case "etc":         // ETCITEM
                        w.U16(item.Id).U16(item.Count).U8(item.Slot);
                        break;
                    case "skill":       // sGAME_SKILL: the skill and its level
                        w.U16(item.Id).U8(item.Level);
                        break;
                    default:
                        item.Write(w);
                        break;
                }
            }
            return w.ToArray();
        }

        // The EQUIPITEM of a club, golf bag or club cover.
        public Writer Write(Writer w)
        {
            w.U16(Id).U8(Slot).U8(Equip).U8(Rank);
            foreach (int abt in Abt) w.I16(abt);                                    // ENCHANTINFO
            w.U8(EnchantRank).U8(RankMax).U8(0).U8(0).U8(Level).U8(LevelMax).I32(0);
            for (int i = 0; i < OPTION_COUNT; i++)                                  // ITEM_OPTION: the first one's index
                w.U16(0).U16(0).Zero(8).I32(0).I32(i == 0 ? Option : 0).Zero(16);
            w.U8(0).U8(Transcend).Zero(4 + 4 + 4 + 4);                             // option slots, TRANSCENDINFO
            return w.U8(0).U16(0).U16(0).U16(0).U8(Lock);                          // skill level and points, lock
        }
    }
}
