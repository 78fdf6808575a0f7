// Stand-in for the game servers: the answers. The login and single-round answers carry the fields
// the client reads; every other request is answered from answers.txt (answer id and its first bytes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace GameServer
{
    public static class Answers
    {
        // the frame every connection starts with
        public const int CODE_BASE = 1;

        public const int CDN_REQ_CDN_VER_INFO = 16001;
        public const int CDN_ANS_CDN_VER_INFO = 17001;
        public const int AUTH_REQ_CONNECT = 11001;
        public const int AUTH_ANS_CONNECT = 12001;
        public const int GAME_REQ_LOGIN_AUTH = 21002;
        public const int GAME_ANS_LOGIN_AUTH = 22002;
        public const int GAME_REQ_RECONNECT = 21003;
        public const int GAME_ANS_RECONNECT = 22003;
        public const int GAME_REQ_CHAR_INFO = 21005;
        public const int GAME_ANS_CHAR_INFO = 22005;
        public const int GAME_REQ_TOUR_INFO = 21331;
        public const int GAME_REQ_TOUR_FIRST_REWARD = 21501;
        public const int GAME_REQ_SINGLE_GAME_START = 21261;
        public const int GAME_ANS_SINGLE_GAME_START = 22277;
        public const int GAME_REQ_SINGLE_GAME_RESULT = 21262;
        public const int GAME_ANS_SINGLE_GAME_RESULT = 22278;
        public const int GAME_REQ_SINGLE_GAME_FINISH = 21263;
        public const int GAME_ANS_SINGLE_GAME_FINISH = 22279;
        public const int GAME_REQ_MY_GUILD_INFO = 21384;
        public const int GAME_ANS_MY_GUILD_INFO = 22399;
        public const int GAME_REQ_GUILD_CREATE = 21385;
        public const int GAME_ANS_GUILD_CREATE = 22400;
        public const int GAME_REQ_GUILD_LEAVE = 21387;
        public const int GAME_REQ_SEND_EMOTICON = 21303;
        public const int GAME_ANS_SEND_EMOTICON = 22319;
        public const int GAME_REQ_GUILDWAR_MATCHING_SELECT = 21520;
        public const int GAME_ANS_GUILDWAR_MATCHING_SELECT = 22534;
        public const int GAME_REQ_SELECT_LANGUAGE = 21252;
        public const int GAME_ANS_SELECT_LANGUAGE = 22269;
        public const int GAME_REQ_ITEM_EXPERIENCE_CHECK = 21348;
        public const int GAME_ANS_ITEM_EXPERIENCE_CHECK = 22364;
        public const int GAME_REQ_DAILY_TIME_BONUS_REWARD = 21539;
        public const int GAME_ANS_DAILY_TIME_BONUS_REWARD = 22553;
        public const int GAME_REQ_DAILY_BONUS_INFO = 21538;
        public const int GAME_ANS_DAILY_BONUS_INFO = 22552;
        public const int GAME_REQ_LEVEL_REWARD_INFO = 21560;
        public const int GAME_ANS_LEVEL_REWARD_INFO = 22574;
        public const int GAME_REQ_LEVEL_REWARD_GAIN = 21588;
        public const int GAME_ANS_LEVEL_REWARD_GAIN = 22602;
        public const int GAME_REQ_ACHIEVE_COMPLETE = 21274;
        public const int GAME_ANS_ACHIEVE_COMPLETE = 22290;
        public const int GAME_REQ_MISSION_REWARD = 21525;
        public const int GAME_ANS_MISSION_REWARD = 22539;
        public const int GAME_REQ_QUEST_COMPLETE = 21049;
        public const int GAME_ANS_QUEST_COMPLETE = 22053;
        public const int GAME_REQ_WORLD_CAREER_COMPLETE_QUEST = 21443;
        public const int GAME_ANS_WORLD_CAREER_COMPLETE_QUEST = 22458;
        public const int GAME_REQ_GRADE_BONUS_RECV = 21565;
        public const int GAME_ANS_GRADE_BONUS_RECV = 22579;
        public const int GAME_REQ_FREEROUNDING_PROGRESS_INFO = 21277;
        public const int GAME_ANS_FREEROUNDING_PROGRESS_INFO = 22293;
        public const int GAME_REQ_FREEROUNDING_PROGRESS_SAVE = 21278;
        public const int GAME_REQ_TEAM_EVENT_INFO = 21561;
        public const int GAME_REQ_TEAM_EVENT_INDIVIDUAL_REWARD = 21564;
        public const int GAME_ANS_TEAM_EVENT_INDIVIDUAL_REWARD = 22578;
        public const int CHAT_REQ_CONNECT = 6001;
        public const int CHAT_REQ_CHAT_MESSAGE = 6002;
        public const int CHAT_REQ_CHATROOM_MOVE = 6003;
        public const int CHAT_ANS_CONNECT = 7001;
        public const int CHAT_ANS_CHAT_MESSAGE = 7002;
        public const int CHAT_ANS_CHATROOM_MOVE = 7003;
        public const int CHAT_NOT_NORMAL_MESSAGE = 8001;

        // fashion slots, fashion, club, use, function use, golf bag, club cover, etc items, skills
        public static readonly int[] ProfileNotices = { 23096, 23097, 23100, 23103, 23107, 23108, 23427, 23110, 23117 };

        public class Entry
        {
            public int AnswerId;
            public byte[] Head;
        }

        // "request answer head-hex name" lines; # starts a comment
        public static Dictionary<int, Entry> Load(string path)
        {
            Dictionary<int, Entry> table = new Dictionary<int, Entry>();
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] f = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                table[int.Parse(f[0])] = new Entry { AnswerId = int.Parse(f[1]), Head = Convert.FromHexString(f[2]) };
            }
            return table;
        }

        // Where the client finds the asset version file: this server, nothing to download.
        public static byte[] CdnVerInfo(Settings s)
        {
            Writer w = new Writer().U8(1).U16(0);
            w.Ascii("http://127.0.0.1:" + s.Port + "/", 100).Ascii("verinfo.xml", 32).Ascii("android", 16).I32(0).Zero(32);
            return w.Zero(3 * (100 + 32 + 16 + 4 + 32)).ToArray();
        }

        static byte[] Key(string text)
        {
            byte[] key = new byte[32];
            Encoding.ASCII.GetBytes(text).CopyTo(key, 0);
            return key;
        }

        // The keys for the game login, the account's login id, and this server as the game server.
        public static byte[] AuthConnect(Settings s)
        {
            return new Writer().U8(1).U16(0).Bytes(Key("auth-" + s.Uid), 32).U32((uint)s.UniqueId)
                .Chars(s.LoginId, 32).Ascii("127.0.0.1", 64).U16(s.Port).ToArray();
        }

        public static byte[] LoginAuth(Settings s)
        {
            return new Writer().U8(1).U16(0).U16(s.UniqueId).U32((uint)s.UniqueId)
                .Bytes(Key("game-" + s.Uid), 32).Time(s.Now).ToArray();
        }

        public static byte[] Reconnect(Settings s)
        {
            return new Writer().U8(1).U16(0).U16(0).U16(s.UniqueId).ToArray();
        }

        // The character of the options (a new level-1 one by default) and the quests completed (QUEST_INFO's bits);
        // achievements zero, the practice's key the count of its saves (FreeRounding.CheckServerVershion asks when it differs).
        public static byte[] CharInfo(Settings s, byte[] quests, int practiceSaves)
        {
            Writer w = new Writer().U8(1).U16(0);
            w.I64(s.Uid).I32(s.Gp).I32(s.Cash).I32(0).U16(s.Drink).Time(s.Now); // uId, gp, star, coin, drink, last drink time
            w.U8(s.Grade).U8(s.Level).I32(s.Exp).U16(0).Zero(4 * 2);             // grade, level, exp, ability points, ability
            w.U8(30).U8(30).U8(1);                                           // golf and use inventory size, character type
            w.Zero(31).Bytes(quests, quests.Length);                         // looks, language, trophies, paid money; quests
            w.U8(0).Zero(16).I32(0).I32(practiceSaves);                      // state, achievements, achievement and practice keys
            return w.Zero(512).ToArray();
        }

        // The practice's stars kept, as FreeRounding.LoadSaveServerData reads them: 20 records of a course byte and 6 tees
        // (a tee byte and 18 holes' stars, 2 bits each from the high bits, in 5 bytes), then 4 bytes; what is not kept is 0.
        public static byte[] FreeRoundingProgressInfo(SortedDictionary<(int, int), int[]> stars)
        {
            byte[] data = new byte[20 * 37 + 4];
            int pos = -37, course = int.MinValue, tees = 0;
            foreach (KeyValuePair<(int, int), int[]> tee in stars)
            {
                if (tee.Key.Item1 != course || tees == 6)
                {
                    pos += 37;
                    course = tee.Key.Item1;
                    tees = 0;
                    data[pos] = (byte)course;
                }
                int at = pos + 1 + 6 * tees++;
                data[at] = (byte)tee.Key.Item2;
                for (int i = 0; i < tee.Value.Length && i < 18; i++)
                    data[at + 1 + i / 4] |= (byte)((tee.Value[i] & 3) << (6 - 2 * (i % 4)));
            }
            return new Writer().U8(1).U16(0).Bytes(data, data.Length).ToArray();
        }

        // The single round asked for (tournament, round as sent), under a key the result request
        // sends back; not finished.
        public static byte[] SingleGameStart(byte[] req)
        {
            int tournament = BitConverter.ToInt32(req, 0);
            return new Writer().U8(1).U16(0).I32(tournament).U8(req[4]).Ascii("single-" + tournament, 64).U8(0).ToArray();
        }

        // The round's entry fee as the client reckons it (RoomManager.GetNeedFeeClient) taken from the character: a world
        // career stage's (the request's stage: Fee_Count of Fee_Type, WorldCareerScript.xml), a tour round's by its try
        // (TakeTourFee: false when refused), else a single round's hearts by the tournament's holes (TournamentScript.xml;
        // RewardData.xml's SingleResult_Info).
        public static bool TakeRoundFee(Settings s, byte[] req)
        {
            int tournament = BitConverter.ToInt32(req, 0), stage = BitConverter.ToInt32(req, 5);
            if (stage != 0)
            {
                XElement info = Data("WorldCareerScript.xml").Descendants("WorldCareer_Stage_Info").First(e => (int)e.Attribute("Stage_Info_Index") == stage);
                TakeFee(s, (string)info.Attribute("Fee_Type"), (int)info.Attribute("Fee_Count"));
                return true;
            }
            XElement tour = Data("TournamentScript.xml").Descendants("Tournament_Info").FirstOrDefault(e => (int)e.Attribute("Tournament_Index") == tournament);
            if (tour != null && (string)tour.Attribute("Game_Type") == "TOUR") return TakeTourFee(s, tournament, OpenTourRound(s));
            if (tour == null || (string)tour.Attribute("Game_Type") != "SINGLE" && (string)tour.Attribute("Game_Type") != "FRIEND") return true;
            XElement hearts = Data("RewardData.xml").Descendants("SingleResult_Info").FirstOrDefault(e => (string)e.Attribute("HOLE") == (string)tour.Attribute("Hole"));
            if (hearts != null) TakeFee(s, "HEART", (int)hearts.Attribute("EXPGP_EXPAND_COUNT"));
            return true;
        }

        // The tour info (TOUR_INFO, as sGAME_ANS_TOUR_INFO reads it): ack, err, tour, week, grade, course set and reward
        // flag; the player's three rounds (round, course, score, point, first reward taken); 20 entrants (uid, name,
        // level, grade, their three rounds, icon).
        public const int TOUR_ROUNDS = 17, TOUR_ROUND = 17, TOUR_ENTRANTS = TOUR_ROUNDS + 3 * TOUR_ROUND, TOUR_ENTRANT = 8 + 64 + 2 + 3 * TOUR_ROUND + 4;
        public const int TOUR_INFO_SIZE = TOUR_ENTRANTS + 20 * TOUR_ENTRANT;

        // A tour round's fee is its try's (TourManager.GetFeeInfo): the character's starts of the tournament and round (the
        // round open) counted, from one where the tour info reports the round played, this one with them, the TourMode_Fee_Info
        // of TourScript.xml whose tries hold the count, of the round's fee type in the trial of the tour info's grade. A
        // fee above the balance, or no round open, is refused (false: nothing taken or counted); a round started is played
        // in the tour info.
        static bool TakeTourFee(Settings s, int tournament, int round)
        {
            if (round == 0) return false;
            bool played = Played(s.TourInfo, TOUR_ROUNDS + TOUR_ROUND * (round - 1));
            int tries = s.TourStarts.GetValueOrDefault((tournament, round), played ? 1 : 0) + 1;
            XDocument data = Data("TourScript.xml");
            XElement trial = Trial(data, s.TourInfo[11]);
            XElement fee = data.Descendants("TourMode_Fee_Info").FirstOrDefault(e => trial != null && (string)e.Attribute("nRound_Index") == (string)trial.Attribute("nFee_Type_Round" + round)
                && (int)e.Attribute("nTry_Min") <= tries && tries <= (int)e.Attribute("nTry_Max"));
            string type = fee == null ? "" : (string)fee.Attribute("stUseCurr_Type");
            if (fee != null && (type == "HEART" ? s.Drink : type == "GP" ? s.Gp : type == "STAR" ? s.Cash : int.MaxValue) < (int)fee.Attribute("nUseCurr_Count")) return false;
            s.TourStarts[(tournament, round)] = tries;
            if (fee != null) TakeFee(s, type, (int)fee.Attribute("nUseCurr_Count"));
            if (!played) TourRound(s, round, 0);
            return true;
        }

        // The tour round (1-3) open at the stand-in's clock, 0 if none: the first whose open and close times of TourScript.xml
        // (minutes from the start of the tour info's tour and week, as TourManager.MakeTourRound places them) hold it.
        static int OpenTourRound(Settings s)
        {
            XElement control = Data("TourScript.xml").Descendants("TourMode_Control_Info").First();
            DateTime week = DateTime.Parse((string)control.Attribute("stTourRanking_StartTime"), System.Globalization.CultureInfo.InvariantCulture).AddMinutes(
                (BitConverter.ToInt32(s.TourInfo, 3) - 1) * (double)control.Attribute("nTourRanking_ResetTime") + (BitConverter.ToInt32(s.TourInfo, 7) - 1) * (double)control.Attribute("nTrialRanking_ResetTime"));
            for (int round = 1; round <= 3; round++)
                if (week.AddMinutes((double)control.Attribute("nPT_Round" + round + "_OpenTime")) <= s.Now && s.Now <= week.AddMinutes((double)control.Attribute("nPT_Round" + round + "_CloseTime")))
                    return round;
            return 0;
        }

        // The Trial_Info of TourScript.xml of a tour grade (NetMessage.eCHAR_GRADE's number).
        static XElement Trial(XDocument data, int grade)
        {
            string[] grades = { "ALL", "BEGINNER", "JUNIOR", "AMATEUR", "SEMIPRO", "PRO" };
            return data.Descendants("Trial_Info").FirstOrDefault(e => grade < grades.Length && (string)e.Attribute("stGrade") == grades[grade]);
        }

        // A round of the tour info at AT played, as TourRoundPlayer reads it: a score or points.
        static bool Played(byte[] info, int at)
        {
            return BitConverter.ToInt32(info, at + 8) != 0 || BitConverter.ToInt32(info, at + 12) != 0;
        }

        // The player's round ROUND (1-3) of the tour info played with SCORE, its points the tour points (Round_TP_Info of
        // TourScript.xml, the type of the trial's round) of the player's rank: after the entrants who played it better.
        public static void TourRound(Settings s, int round, int score)
        {
            int rank = 1, at = TOUR_ROUNDS + TOUR_ROUND * (round - 1);
            for (int j = 0; j < 20; j++)
            {
                int their = TOUR_ENTRANTS + TOUR_ENTRANT * j + 74 + TOUR_ROUND * (round - 1);
                if (Played(s.TourInfo, their) && BitConverter.ToInt32(s.TourInfo, their + 8) < score) rank++;
            }
            XDocument data = Data("TourScript.xml");
            XElement trial = Trial(data, s.TourInfo[11]), points = data.Descendants("Round_TP_Info").ElementAtOrDefault(rank - 1);
            XAttribute point = trial == null ? null : points?.Attribute("nTourPoint_Type" + (string)trial.Attribute("nTourPoint_Type_Round" + round));
            BitConverter.GetBytes(round).CopyTo(s.TourInfo, at);
            BitConverter.GetBytes(score).CopyTo(s.TourInfo, at + 8);
            BitConverter.GetBytes(point == null ? 0 : (int)point).CopyTo(s.TourInfo, at + 12);
        }

        // A tour round's result (the result request's tournament started as a tour round in the round open): its score the
        // holes' scores reported (after the key, tournament, round, rank, 18 counts, rest balls, 2 counts, a distance,
        // the putts and 3 distances).
        public static void TourResult(Settings s, byte[] req)
        {
            const int SCORES = 64 + 4 + 1 + 1 + 18 * 4 + 2 + 2 * 4 + 4 + 4 + 3 * 4, HOLES = 18;
            int round = OpenTourRound(s), score = 0;
            if (!s.TourStarts.ContainsKey((BitConverter.ToInt32(req, 64), round))) return;
            for (int i = 0; i < HOLES; i++) score += BitConverter.ToInt32(req, SCORES + 4 * i);
            TourRound(s, round, score);
        }

        // The first-play reward of the tour round asked (the trial's stFirstPlay_Type and nFirstPlay_Count of the round)
        // given once, marked taken in the tour info.
        public static void TourFirstReward(Settings s, int round)
        {
            XElement trial = Trial(Data("TourScript.xml"), s.TourInfo[11]);
            int at = TOUR_ROUNDS + TOUR_ROUND * (round - 1) + 16;
            if (round < 1 || round > 3 || trial == null || s.TourInfo[at] != 0) return;
            s.TourInfo[at] = 1;
            TakeFee(s, (string)trial.Attribute("stFirstPlay_Type_Round" + round), -(int)trial.Attribute("nFirstPlay_Count_Round" + round));
        }

        // A level package's reward (LevelPackageScript's row of the key's package, key / 10, and give type, FREE 0 or
        // INAPP 1, and of the list index) credited to the character.
        public static void LevelReward(Settings s, int key, int index)
        {
            XElement row = Data("LevelPackageScript.xml").Descendants("Item_Info").FirstOrDefault(e => (int)e.Attribute("PackageIndex") == key / 10
                && ((string)e.Attribute("GiveType") == "INAPP" ? 1 : 0) == key % 10 && (int)e.Attribute("ListIndex") == index);
            if (row != null) TakeFee(s, (string)row.Attribute("RewardType"), -(int)row.Attribute("RewardCount"));
        }

        // A fee of TYPE (the data's HEART, GP or STAR, or CASH) taken from the character's hearts, GP or stars.
        public static void TakeFee(Settings s, string type, int count)
        {
            if (type == "HEART") s.Drink -= count;
            else if (type == "GP") s.Gp -= count;
            else if (type == "STAR" || type == "CASH") s.Cash -= count;
        }

        // A data file beside this program (copied there from 001_NetMessage/Resources/GAMEDATA).
        static XDocument Data(string file)
        {
            return XDocument.Load(Path.Combine(AppContext.BaseDirectory, file));
        }

        // The guild founded as asked (its name, emblem and language), guild 1, with the player as its
        // master (guild grade 10) and only member, and the member limit of the guild data's first member
        // set (GuildScript.xml's Member_Set, the sizes in ascending order; the next ones are bought).
        public static byte[] GuildCreate(Settings s, byte[] req)
        {
            const int NAME = 13, MASTER = 10;
            int limit = (int)Data("GuildScript.xml").Descendants("Member_Info").First().Attribute("nMember_Count");
            Writer w = new Writer().U8(1).U16(0).I32(1).Chars(ReadChars(req, 0, NAME), 30).Chars(s.LoginId, 32);
            w.I32(BitConverter.ToInt32(req, NAME * 2)).U8(req[NAME * 2 + 4]).I32(0).I32(0).I32(1).I32(limit);
            return w.Zero(4 * (2 + 7 + 7)).U8(MASTER).ToArray();
        }

        // The trial check of a tournament: the select button's and the shop's check go on to the shop
        // (the client acts on the shop and play steps only), the play step to the play; no trial is
        // granted (an --answers row for the check answers it instead).
        public static byte[] ItemExperienceCheck(byte[] req)
        {
            const int PLAY = 2, ENTER_SHOP = 1;
            int step = BitConverter.ToInt32(req, 4) == PLAY ? PLAY : ENTER_SHOP;
            return new Writer().U8(1).U16(0).I32(BitConverter.ToInt32(req, 0)).I32(step).U8(0).ToArray();
        }

        // The round's tournament (after the 64-byte key) and the exp of the options; no GP or chips.
        public static byte[] SingleGameResult(Settings s, byte[] req)
        {
            Writer w = new Writer().U8(1).U16(0).I32(BitConverter.ToInt32(req, 64)).I32(s.RoundExp).I32(0).I32(0);
            // the use items the round spent (the request's last 12 entries: item, slot, count), taken from the
            // character's and answered with the count left
            for (int at = req.Length - 12 * 5; at < req.Length; at += 5)
            {
                Item use = s.Items.Find(item => item.Kind == "use" && item.Id == BitConverter.ToUInt16(req, at) && item.Slot == req[at + 2]);
                if (use == null) { w.Zero(5); continue; }
                use.Count = Math.Max(0, use.Count - BitConverter.ToUInt16(req, at + 3));
                w.U16(use.Id).U8(use.Slot).U16(use.Count);
            }
            return w.ToArray();
        }

        // Given up or not as asked, the round's tournament, and the character after the round: a round played
        // out adds the result's exp, each level it fills (NeedExp of LevelScript.xml) taken; GP, no coins, stars
        // and drinks as in CharInfo.
        public static byte[] SingleGameFinish(Settings s, byte[] req, int tournament)
        {
            bool giveUp = req.Length > 0 && req[0] != 0;
            if (!giveUp)
            {
                List<int> need = new List<int>();
                foreach (System.Xml.Linq.XElement e in System.Xml.Linq.XDocument.Load(Path.Combine(AppContext.BaseDirectory, "LevelScript.xml")).Descendants("Level_Info"))
                    need.Add((int)e.Attribute("NeedExp"));
                for (s.Exp += s.RoundExp; s.Level < need.Count && s.Exp >= need[s.Level - 1]; s.Level++)
                    s.Exp -= need[s.Level - 1];
            }
            Writer w = new Writer().U8(1).U16(0).U8(giveUp ? 1 : 0).I32(tournament);
            return w.U8(s.Level).I32(s.Exp).I32(s.Gp).I32(0).I32(s.Cash).U16(s.Drink).Time(s.Now).ToArray();
        }

        // The bonus row of the answers (DAILY_BONUS_INFO) with the play-time rewards taken counted on its
        // timeBonusRecvCount (after the daily bonus's time, group and count and the play-time group).
        public static byte[] DailyBonusInfo(byte[] row, int timeBonusClaims)
        {
            const int TIME_BONUS_RECV_COUNT = 3 + 16 + 4 + 1 + 4;
            byte[] answer = new byte[Math.Max(row.Length, TIME_BONUS_RECV_COUNT + 1)];
            row.CopyTo(answer, 0);
            answer[TIME_BONUS_RECV_COUNT] += (byte)timeBonusClaims;
            return answer;
        }

        // The team event's individual goal index after GOALS more taken: the info row's (ack, err, team, goal index), or none taken.
        public static int TeamGoal(byte[] info, int goals)
        {
            return (info.Length >= 11 ? BitConverter.ToInt32(info, 7) : 0) + goals;
        }

        // The level rewards taken: no new reward, then each package key with the bits of its list indexes
        // taken (four entries, as the client reads them).
        public static byte[] LevelRewards(SortedDictionary<int, int> taken)
        {
            const int ENTRIES = 4;
            Writer w = new Writer().U8(1).U16(0).U8(0);
            foreach (KeyValuePair<int, int> reward in taken) w.I32(reward.Key).I32(reward.Value);
            return w.Zero(8 * Math.Max(0, ENTRIES - taken.Count)).ToArray();
        }

        // A chat line from this connection's user to everyone in the chat.
        public static byte[] ChatLine(byte[] req, string sender)
        {
            byte chatType = req.Length > 0 ? req[0] : (byte)0;
            byte[] message = new byte[300];
            if (req.Length > 1 + 64)
                Buffer.BlockCopy(req, 1 + 64, message, 0, Math.Min(300, req.Length - 1 - 64));
            return new Writer().U8(chatType).Chars(sender, 32).Bytes(message, 300).ToArray();
        }

        public static string ReadChars(byte[] data, int offset, int count)
        {
            int len = Math.Min(count * 2, Math.Max(0, data.Length - offset));
            return Encoding.Unicode.GetString(data, offset, len).TrimEnd('\0');
        }
    }
}
