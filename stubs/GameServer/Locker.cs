// Stand-in for the game servers: the answers of the locker and the item workshop, done on the character's
// items (the items file) and answered with the slots the request names, field by field as the client reads
// them. It holds no prices or rates: the balances stay as they are and every try succeeds; an enchant
// raises the main item's level by one, a transcend its transcend grade by one, a compose gives it the
// material's first option, a combine gives the first material the next rank, and the materials are used up;
// a fashion set is worn as asked and an inventory takes the size asked for.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public static class Locker
    {
        const int CLUB_SELL = 21110, CLUB_EQUIP = 21113, CLUB_RELEASE = 21114, CLUB_COMPOSE = 21339, ITEM_SKILL_UP = 21420,
            ITEM_LOCK = 21503, ITEM_SELECTED_SELL = 21504, ENCHANT_ITEM = 21532, TRANSCEND_ITEM = 21533, ITEM_COMBINE = 21559,
            FASHION_ALL_EQUIP = 21103, GOLFINVENTORY_EXPANSION = 21291, USEINVENTORY_EXPANSION = 21292, GOLFBAG_EQUIP = 21121, GOLFBAG_RELEASE = 21122,
            GOLFBAG_COMPOSE = 21340, CORVER_COMPOSE = 21370;
        const int ANS_CLUB_SELL = 22117, ANS_CLUB_EQUIP = 22120, ANS_CLUB_RELEASE = 22121, ANS_CLUB_COMPOSE = 22355,
            ANS_ITEM_SKILL_UP = 22435, ANS_ITEM_LOCK = 22517, ANS_ITEM_SELECTED_SELL = 22518, ANS_ENCHANT_ITEM = 22546,
            ANS_TRANSCEND_ITEM = 22547, ANS_ITEM_COMBINE = 22573, ANS_FASHION_ALL_EQUIP = 22110, ANS_GOLFINVENTORY_EXPANSION = 22307,
            ANS_USEINVENTORY_EXPANSION = 22308, ANS_GOLFBAG_EQUIP = 22128, ANS_GOLFBAG_RELEASE = 22129, ANS_GOLFBAG_COMPOSE = 22356, ANS_CORVER_COMPOSE = 22386;
        // the client's eITEM_TYPE of each kind, and eMONEY_TYPE GP
        static readonly string[] Kinds = { "club", "fashion", "use", "bag", "etc", "cover" };
        const int MONEY_GP = 0;

        static Item Find(Settings s, int type, int slot)
        {
            string kind = type >= 0 && type < Kinds.Length ? Kinds[type] : null;
            return s.Items.Find(item => item.Kind == kind && item.Slot == slot);
        }

        // A material used up (COUNT of a stack).
        static Item Use(Settings s, int type, int slot, int count = 1)
        {
            Item item = Find(s, type, slot);
            if (item != null && (item.Count -= count) <= 0) s.Items.Remove(item);
            return item;
        }

        // The answer of a locker or workshop request, or false for another request.
        public static bool Answer(Settings s, int id, byte[] req, out int answer, out byte[] payload)
        {
            Writer w = new Writer().U8(1).U16(0);
            Item main;
            switch (id)
            {
                case CLUB_EQUIP:
                    foreach (Item club in s.Items.FindAll(item => item.Kind == "club")) club.Equip = Item.NOT_EQUIPPED;
                    Find(s, 0, (sbyte)req[0]).Equip = 0;
                    answer = ANS_CLUB_EQUIP;
                    w.U8(req[0]);
                    break;
                case CLUB_RELEASE:
                    Find(s, 0, (sbyte)req[0]).Equip = Item.NOT_EQUIPPED;
                    answer = ANS_CLUB_RELEASE;
                    break;
                case FASHION_ALL_EQUIP:     // the set asked for is worn
                    answer = ANS_FASHION_ALL_EQUIP;
                    w.U8(req[0]).U8(req[1]);
                    break;
                case GOLFINVENTORY_EXPANSION:
                case USEINVENTORY_EXPANSION: // the size asked for
                    answer = id == GOLFINVENTORY_EXPANSION ? ANS_GOLFINVENTORY_EXPANSION : ANS_USEINVENTORY_EXPANSION;
                    w.U8(req[0]).U8(MONEY_GP).I32(s.Gp);
                    break;
                case GOLFBAG_EQUIP:
                    foreach (Item bag in s.Items.FindAll(item => item.Kind == "bag")) bag.Equip = Item.NOT_EQUIPPED;
                    Find(s, 3, (sbyte)req[0]).Equip = 0;
                    answer = ANS_GOLFBAG_EQUIP;
                    w.U8(req[0]);
                    break;
                case GOLFBAG_RELEASE:
                    Find(s, 3, (sbyte)req[0]).Equip = Item.NOT_EQUIPPED;
                    answer = ANS_GOLFBAG_RELEASE;
                    break;
                case CLUB_SELL:
                    Use(s, 0, (sbyte)req[0]);
                    answer = ANS_CLUB_SELL;
                    w.U8(req[0]).I32(s.Gp);
                    break;
                case ITEM_LOCK:             // count, then that many types, slots and lock states
                    for (int i = 0; i < req[0]; i++) Find(s, req[1 + i], (sbyte)req[1 + req[0] + i]).Lock = req[1 + 2 * req[0] + i];
                    answer = ANS_ITEM_LOCK;
                    w.Bytes(req, 1 + 3 * req[0]);
                    break;
                case ITEM_SELECTED_SELL:    // count, ten types, ten slots
                    for (int i = 0; i < req[0]; i++) Use(s, req[1 + i], (sbyte)req[11 + i]);
                    answer = ANS_ITEM_SELECTED_SELL;
                    w.U8(req[0]).I32(s.Gp).Bytes(new ArraySegment<byte>(req, 1, 20).ToArray(), 20);
                    break;
                case ENCHANT_ITEM:          // the main item, ten material types, slots and counts
                    main = Find(s, req[0], (sbyte)req[1]);
                    for (int i = 0; i < 10 && req[22 + i] > 0; i++) Use(s, req[2 + i], (sbyte)req[12 + i], req[22 + i]);
                    main.Level = Math.Min(main.Level + 1, main.LevelMax);
                    answer = ANS_ENCHANT_ITEM;
                    main.Write(w.U8(MONEY_GP).I32(s.Gp).I32(0));
                    break;
                case TRANSCEND_ITEM:        // the main item, the material
                    main = Find(s, req[0], (sbyte)req[1]);
                    Use(s, req[2], (sbyte)req[3]);
                    main.Transcend++;
                    answer = ANS_TRANSCEND_ITEM;
                    main.Write(w.U8(MONEY_GP).I32(s.Gp).I32(0));
                    break;
                case CLUB_COMPOSE:          // the main item, the material of its kind, the money, the option slot
                case GOLFBAG_COMPOSE:
                case CORVER_COMPOSE:
                    int kind = id == CLUB_COMPOSE ? 0 : id == GOLFBAG_COMPOSE ? 3 : 5;
                    main = Find(s, kind, (sbyte)req[0]);
                    main.Option = Use(s, kind, (sbyte)req[1]).Option;
                    answer = id == CLUB_COMPOSE ? ANS_CLUB_COMPOSE : id == GOLFBAG_COMPOSE ? ANS_GOLFBAG_COMPOSE : ANS_CORVER_COMPOSE;
                    main.Write(w.U8(0).I32(BitConverter.ToInt32(req, 2)).I32(BitConverter.ToInt32(req, 2) == MONEY_GP ? s.Gp : s.Cash).I32(0));
                    break;
                case ITEM_COMBINE:          // two material types, their slots, the support item's slot
                    main = Find(s, req[0], (sbyte)req[2]);
                    Use(s, req[1], (sbyte)req[3]);
                    main.Rank++;
                    answer = ANS_ITEM_COMBINE;
                    main.Write(w.I32(s.Gp).I32(s.Cash).I32(0).I32(0).U8(req[0])).U8(req[4]).U16(0).U8(req[2]).U8(req[3]).U16(0).U16(0);
                    break;
                case ITEM_SKILL_UP:         // the main item, the material
                    main = Find(s, req[0], (sbyte)req[1]);
                    Use(s, req[2], (sbyte)req[3]);
                    answer = ANS_ITEM_SKILL_UP;
                    main.Write(w.U8(req[0]).U8(0)).U8(req[2]).U8(req[3]);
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
