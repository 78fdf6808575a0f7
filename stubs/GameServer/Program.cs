// Stand-in for the game servers (CDN link, auth, game and chat server) that the client talks to.
// The real servers are not rebuilt: this console program listens on 127.0.0.1, speaks the client's
// wire format, answers the version check, the login and a single round with the fields the client
// reads (user name and ids from its command line, the round it asked for), the guild made (the
// player's guild until it is left), the friends kept (Friends.cs), and every other request with the
// answer id the client waits for (ack 1, err 0, empty lists), and the room the player makes with its round's
// notices (Room.cs). It holds no game rules: the shop's buys add the
// goods' item to the character's items and take its price, a star pack of the in-app page (INAPP_BUY_STAR) its
// star price from the stars, and a chance shop box its cost (Shop.cs), as a trophy bought takes its price
// (Trophies.cs) and a skins match's round its entry fee (Room.cs).
// The character is a new level-1 one with no money, hearts or items unless the options say otherwise:
// its level, grade (NetMessage.eCHAR_GRADE's number), GP, cash (stars) and hearts (drinks), and an
// items file of what it owns and has equipped (format at the top of items.txt, which is an example;
// a relative FILE not found from the current folder is looked up beside this program). The locker's and
// the workshop's requests are done on those items (Locker.cs). A single round's start takes its entry fee (a tour round's by its try), its result
// gives the exp of --round-exp (none by default) and takes the use items it spent; the finish answers the character
// with that exp and the fee taken.
// --quests N,N... are the quests (QuestScript's indexes) the character has completed at the start.
// --time TIME starts the server's clock (the login's server time) at TIME, e.g. 2026-12-12T13:00 (a Saturday).
// --answers FILE adds answers in the format of answers.txt, in place of those it names (lists
// with rows: mails, friends, guild members).
//
//   GameServer <port> [--answers FILE] [--login-id NAME] [--uid N] [--unique-id N] [--level N] [--grade N] [--gp N] [--cash N] [--drink N] [--items FILE] [--round-exp N] [--quests N,N...] [--time TIME]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    public class Settings
    {
        public int Port;
        public string LoginId = "Player";
        public long Uid = 1000001;
        public int UniqueId = 1;
        public int Level = 1, Grade, Gp, Cash, Drink;
        public int RoundExp, Exp;
        // the server's clock: this machine's, or from the time --time gave at the start
        public TimeSpan Clock;
        public DateTime Now { get { return DateTime.Now + Clock; } }
        public List<Item> Items = new List<Item>();
        public string AnswersFile;
        public string Quests = "";
        // the tour rounds' starts by tournament and round (Answers.TakeTourFee)
        public Dictionary<(int, int), int> TourStarts = new Dictionary<(int, int), int>();
        // the tour info answered: the answers' TOUR_INFO row with the rounds played written in (Answers.TourRound)
        public byte[] TourInfo = new byte[Answers.TOUR_INFO_SIZE];

        public static Settings Parse(string[] args)
        {
            Settings s = new Settings();
            s.Port = int.Parse(args[0]);
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--answers": s.AnswersFile = args[i + 1]; break;
                    case "--login-id": s.LoginId = args[i + 1]; break;
                    case "--uid": s.Uid = long.Parse(args[i + 1]); break;
                    case "--unique-id": s.UniqueId = int.Parse(args[i + 1]); break;
                    case "--level": s.Level = int.Parse(args[i + 1]); break;
                    case "--grade": s.Grade = int.Parse(args[i + 1]); break;
                    case "--gp": s.Gp = int.Parse(args[i + 1]); break;
                    case "--cash": s.Cash = int.Parse(args[i + 1]); break;
                    case "--drink": s.Drink = int.Parse(args[i + 1]); break;
                    case "--round-exp": s.RoundExp = int.Parse(args[i + 1]); break;
                    case "--quests": s.Quests = args[i + 1]; break;
                    case "--time": s.Clock = DateTime.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture) - DateTime.Now; break;
                    case "--items":
                        string path = File.Exists(args[i + 1]) ? args[i + 1] : Path.Combine(AppContext.BaseDirectory, args[i + 1]);
                        s.Items = Item.Load(path);
                        break;
                    default: throw new ArgumentException("unknown option " + args[i]);
                }
            }
            return s;
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: GameServer <port> [--answers FILE] [--login-id NAME] [--uid N] [--unique-id N] [--level N] [--grade N] [--gp N] [--cash N] [--drink N] [--items FILE] [--round-exp N] [--quests N,N...] [--time TIME]");
                return 2;
            }
            Settings settings = Settings.Parse(args);
            Dictionary<int, Answers.Entry> table = Answers.Load(Path.Combine(AppContext.BaseDirectory, "answers.txt"));
            if (settings.AnswersFile != null)
                foreach (KeyValuePair<int, Answers.Entry> entry in Answers.Load(settings.AnswersFile))
                    table[entry.Key] = entry.Value;
            Server server = new Server(settings, table);
            server.Run();
            return 0;
        }
    }

    public class Server
    {
        readonly Settings settings;
        readonly Dictionary<int, Answers.Entry> table;
        readonly List<Session> chatSessions = new List<Session>();
        // the guild the player made (the create answer), the player's guild until it is left
        byte[] myGuild;
        // the quests completed (their rewards taken), QUEST_INFO's bits for the next login
        readonly byte[] quests = new byte[125];
        // the play-time rewards taken, and the level rewards taken: the bits of their indexes by package key
        int timeBonusClaims;
        readonly SortedDictionary<int, int> levelRewards = new SortedDictionary<int, int>();
        // the practice's stars saved by course and tee, and the saves counted (the login's practice key)
        readonly SortedDictionary<(int, int), int[]> practiceStars = new SortedDictionary<(int, int), int[]>();
        int practiceSaves;
        // the missions' rewards taken (their kind, mission and date)
        readonly HashSet<string> missionRewards = new HashSet<string>();
        // the team event's individual goals taken since the answers' TEAM_EVENT_INFO
        int teamGoals;

        public Server(Settings settings, Dictionary<int, Answers.Entry> table)
        {
            this.settings = settings;
            this.table = table;
            table[Answers.GAME_REQ_TOUR_INFO].Head.CopyTo(settings.TourInfo, 0);
            foreach (string quest in settings.Quests.Split(',', StringSplitOptions.RemoveEmptyEntries))
                quests[int.Parse(quest) / 8] |= (byte)(1 << int.Parse(quest) % 8);
        }

        public void Run()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, settings.Port);
            listener.Start();
            Console.WriteLine("GameServer listening on 127.0.0.1:" + settings.Port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;  // an answer and the notices after it go out at once
                Session session = new Session(this, client);
                new Thread(session.Loop) { IsBackground = true }.Start();
            }
        }

        public class Session
        {
            readonly Server server;
            readonly TcpClient client;
            readonly NetworkStream stream;
            readonly object sendLock = new object();
            public string ChatLoginId = string.Empty;
            // the tournament of the single round this connection started, for its finish answer
            public int SingleTournament;
            // the request being answered, whose body the log line shows
            public byte[] Request = new byte[0];
            // the room this connection's player made and its round (Room.cs)
            public Room Room = new Room();

            public Session(Server server, TcpClient client)
            {
                this.server = server;
                this.client = client;
                stream = client.GetStream();
            }

            public void Loop()
            {
                Console.WriteLine("connect " + client.Client.RemoteEndPoint);
                try
                {
                    int id;
                    byte[] payload;
                    bool md5Ok;
                    while (Frame.Read(stream, out id, out payload, out md5Ok))
                    {
                        if (!md5Ok)
                        {
                            Console.WriteLine("request " + id + ": fingerprint mismatch, dropped");
                            continue;
                        }
                        server.Answer(this, id, payload);
                    }
                }
                catch (Exception e) when (e is IOException || e is InvalidDataException || e is SocketException)
                {
                    Console.WriteLine("connection error: " + e.Message);
                }
                lock (server.chatSessions) server.chatSessions.Remove(this);
                client.Close();
                Console.WriteLine("close");
            }

            public void Send(int id, byte[] payload)
            {
                byte[] frame = Frame.Make(id, payload);
                lock (sendLock) stream.Write(frame, 0, frame.Length);
            }
        }

        void Answer(Session s, int id, byte[] req)
        {
            s.Request = req;
            List<KeyValuePair<int, byte[]>> room = s.Room.Answer(settings, table, id, req);
            if (room != null)
            {
                foreach (KeyValuePair<int, byte[]> notice in room)
                    Reply(s, id, notice.Key, notice.Value);
                return;
            }
            switch (id)
            {
                case Answers.CODE_BASE:
                    return;
                case Answers.CDN_REQ_CDN_VER_INFO:
                    Reply(s, id, Answers.CDN_ANS_CDN_VER_INFO, Answers.CdnVerInfo(settings));
                    return;
                case Answers.AUTH_REQ_CONNECT:
                    Reply(s, id, Answers.AUTH_ANS_CONNECT, Answers.AuthConnect(settings));
                    return;
                case Answers.GAME_REQ_LOGIN_AUTH:
                    Reply(s, id, Answers.GAME_ANS_LOGIN_AUTH, Answers.LoginAuth(settings));
                    return;
                case Answers.GAME_REQ_RECONNECT:
                    Reply(s, id, Answers.GAME_ANS_RECONNECT, Answers.Reconnect(settings));
                    return;
                case Answers.GAME_REQ_CHAR_INFO:
                    Reply(s, id, Answers.GAME_ANS_CHAR_INFO, Answers.CharInfo(settings, quests, practiceSaves));
                    // the profile notices follow the character: the items of the items file
                    foreach (int not in Answers.ProfileNotices)
                        Reply(s, id, not, Item.Notice(settings.Items, not));
                    return;
                case Answers.GAME_REQ_GUILD_CREATE:
                    myGuild = Answers.GuildCreate(settings, req);
                    Reply(s, id, Answers.GAME_ANS_GUILD_CREATE, myGuild);
                    return;
                case Answers.GAME_REQ_MY_GUILD_INFO:
                    if (myGuild == null) break;
                    Reply(s, id, Answers.GAME_ANS_MY_GUILD_INFO, myGuild);
                    return;
                case Answers.GAME_REQ_GUILD_LEAVE:
                    myGuild = null;
                    break;
                case Answers.GAME_REQ_SEND_EMOTICON:
                    // the emoticon shown to the room is the one sent (the request's emoticon goes back)
                    Reply(s, id, Answers.GAME_ANS_SEND_EMOTICON, new Writer().U8(1).U16(0).Bytes(req, req.Length).ToArray());
                    return;
                case Answers.GAME_REQ_DAILY_TIME_BONUS_REWARD:
                    // the play-time reward taken is the one asked for (the request's index goes back)
                    timeBonusClaims++;
                    Reply(s, id, Answers.GAME_ANS_DAILY_TIME_BONUS_REWARD, new Writer().U8(1).U16(0).Bytes(req, req.Length).ToArray());
                    return;
                case Answers.GAME_REQ_MISSION_REWARD:
                    // the mission's reward taken is the one asked for (the request's kind, mission and date go back);
                    // a reward taken before is refused (err 1)
                    bool taken;
                    lock (missionRewards) taken = !missionRewards.Add(Convert.ToHexString(req));
                    Reply(s, id, Answers.GAME_ANS_MISSION_REWARD, new Writer().U8(taken ? 0 : 1).U16(taken ? 1 : 0).Bytes(req, req.Length).ToArray());
                    return;
                case Answers.GAME_REQ_QUEST_COMPLETE:
                    // the quest completed is the one asked for (its index goes back), kept for the next login
                    int quest = BitConverter.ToInt32(req, 0);
                    quests[quest / 8] |= (byte)(1 << quest % 8);
                    Reply(s, id, Answers.GAME_ANS_QUEST_COMPLETE, new Writer().U8(1).U16(0).Bytes(req, req.Length).ToArray());
                    return;
                case Answers.GAME_REQ_DAILY_BONUS_INFO:
                    // the bonus row of the answers with the play-time rewards taken since counted
                    Reply(s, id, Answers.GAME_ANS_DAILY_BONUS_INFO, Answers.DailyBonusInfo(table[id].Head, timeBonusClaims));
                    return;
                case Answers.GAME_REQ_LEVEL_REWARD_GAIN:
                    // the reward asked for (its package key and list index) is taken, credited once, the balances sent
                    int key = BitConverter.ToInt32(req, 0), index = BitConverter.ToInt32(req, 4);
                    levelRewards.TryGetValue(key, out int bits);
                    if ((bits & 1 << index) == 0) Answers.LevelReward(settings, key, index);
                    levelRewards[key] = bits | 1 << index;
                    Shop.Money(settings, s);
                    Reply(s, id, Answers.GAME_ANS_LEVEL_REWARD_GAIN, Answers.LevelRewards(levelRewards));
                    return;
                case Answers.GAME_REQ_LEVEL_REWARD_INFO:
                    Reply(s, id, Answers.GAME_ANS_LEVEL_REWARD_INFO, Answers.LevelRewards(levelRewards));
                    return;
                case Answers.GAME_REQ_ACHIEVE_COMPLETE:
                    // the achievement taken is the one asked for (the request's index goes back)
                    Reply(s, id, Answers.GAME_ANS_ACHIEVE_COMPLETE, new Writer().U8(1).U16(0).Bytes(req, req.Length).ToArray());
                    return;
                case Answers.GAME_REQ_FREEROUNDING_PROGRESS_SAVE:
                    // the stars sent for the course and tee are kept (the answer is answers.txt's)
                    int[] stars = new int[req[8]];
                    for (int i = 0; i < stars.Length; i++)
                        stars[i] = BitConverter.ToInt32(req, 9 + 4 * i);
                    practiceStars[(BitConverter.ToInt32(req, 0), BitConverter.ToInt32(req, 4))] = stars;
                    practiceSaves++;
                    break;
                case Answers.GAME_REQ_FREEROUNDING_PROGRESS_INFO:
                    Reply(s, id, Answers.GAME_ANS_FREEROUNDING_PROGRESS_INFO, Answers.FreeRoundingProgressInfo(practiceStars));
                    return;
                case Answers.GAME_REQ_GRADE_BONUS_RECV:
                    // the grade bonus is taken now
                    Reply(s, id, Answers.GAME_ANS_GRADE_BONUS_RECV, new Writer().U8(1).U16(0).Time(settings.Now).ToArray());
                    return;
                case Answers.GAME_REQ_TEAM_EVENT_INDIVIDUAL_REWARD:
                    // the goal taken is the player's next one: the team event info's goal index and those taken since, plus one
                    teamGoals++;
                    Reply(s, id, Answers.GAME_ANS_TEAM_EVENT_INDIVIDUAL_REWARD, new Writer().U8(1).U16(0).I32(Answers.TeamGoal(table[Answers.GAME_REQ_TEAM_EVENT_INFO].Head, teamGoals)).ToArray());
                    return;
                case Answers.GAME_REQ_TEAM_EVENT_INFO when teamGoals > 0 && table[id].Head.Length >= 11:
                    // the info's row with the goals taken
                    byte[] teamInfo = (byte[])table[id].Head.Clone();
                    BitConverter.GetBytes(Answers.TeamGoal(teamInfo, teamGoals)).CopyTo(teamInfo, 7);
                    Reply(s, id, table[id].AnswerId, teamInfo);
                    return;
                case Sponsor.CONTRACT:
                    Reply(s, id, Sponsor.ANS_CONTRACT, Sponsor.Contract(table, req));
                    return;
                case Answers.GAME_REQ_GUILDWAR_MATCHING_SELECT:
                    // the guild picked is the one asked for (the request's guild id goes back)
                    Reply(s, id, Answers.GAME_ANS_GUILDWAR_MATCHING_SELECT, new Writer().U8(1).U16(0).Bytes(req, req.Length).ToArray());
                    return;
                case Answers.GAME_REQ_WORLD_CAREER_COMPLETE_QUEST:
                    // the mission completed is the one asked for (the request's career, stage, tournament and mission go back)
                    Reply(s, id, Answers.GAME_ANS_WORLD_CAREER_COMPLETE_QUEST, new Writer().U8(1).U16(0).Bytes(req, req.Length).ToArray());
                    return;
                case Answers.GAME_REQ_SELECT_LANGUAGE:
                    // the language set is the one asked for (the request's code goes back)
                    Reply(s, id, Answers.GAME_ANS_SELECT_LANGUAGE, new Writer().U8(1).U16(0).U8(req[0]).ToArray());
                    return;
                case Answers.GAME_REQ_ITEM_EXPERIENCE_CHECK when !table.ContainsKey(id): // unless an --answers row answers it
                    Reply(s, id, Answers.GAME_ANS_ITEM_EXPERIENCE_CHECK, Answers.ItemExperienceCheck(req));
                    return;
                case Answers.GAME_REQ_SINGLE_GAME_START:
                    s.SingleTournament = BitConverter.ToInt32(req, 0);
                    // a fee above the balance refused (err 14, the GP short of the sponsor's select answer)
                    Reply(s, id, Answers.GAME_ANS_SINGLE_GAME_START, Answers.TakeRoundFee(settings, req) ? Answers.SingleGameStart(req) : new Writer().U8(0).U16(14).ToArray());
                    return;
                case Answers.GAME_REQ_TOUR_INFO:
                    Reply(s, id, table[id].AnswerId, settings.TourInfo);
                    return;
                case Answers.GAME_REQ_TOUR_FIRST_REWARD:
                    // the round's first-play reward taken, the tour info answered
                    Answers.TourFirstReward(settings, BitConverter.ToInt32(req, 0));
                    Reply(s, id, table[id].AnswerId, settings.TourInfo);
                    return;
                case Answers.GAME_REQ_SINGLE_GAME_RESULT:
                    Answers.TourResult(settings, req);
                    Reply(s, id, Answers.GAME_ANS_SINGLE_GAME_RESULT, Answers.SingleGameResult(settings, req));
                    return;
                case Answers.GAME_REQ_SINGLE_GAME_FINISH:
                    Reply(s, id, Answers.GAME_ANS_SINGLE_GAME_FINISH, Answers.SingleGameFinish(settings, req, s.SingleTournament));
                    return;
                case Answers.CHAT_REQ_CONNECT:
                    s.ChatLoginId = Answers.ReadChars(req, 0, 32);
                    lock (chatSessions) chatSessions.Add(s);
                    Reply(s, id, Answers.CHAT_ANS_CONNECT, new Writer().U8(1).U16(0).I32(1).ToArray());
                    return;
                case Answers.CHAT_REQ_CHAT_MESSAGE:
                    Reply(s, id, Answers.CHAT_ANS_CHAT_MESSAGE, new Writer().U8(1).U16(0).ToArray());
                    byte[] line = Answers.ChatLine(req, s.ChatLoginId);
                    Session[] all;
                    lock (chatSessions) all = chatSessions.ToArray();
                    foreach (Session other in all)
                        other.Send(Answers.CHAT_NOT_NORMAL_MESSAGE, line);
                    return;
                case Answers.CHAT_REQ_CHATROOM_MOVE:
                    Reply(s, id, Answers.CHAT_ANS_CHATROOM_MOVE, new Writer().U8(1).U16(0).U8(0).ToArray());
                    return;
            }

            int answer;
            byte[] payload;
            if (Locker.Answer(settings, id, req, out answer, out payload) || Shop.Answer(settings, table, id, req, s, out answer, out payload)
                || Custom.Answer(settings, table, id, req, out answer, out payload) || GuildShop.Answer(id, req, out answer, out payload)
                || Mail.Answer(settings, table, id, req, out answer, out payload) || Friends.Answer(table, id, req, out answer, out payload)
                || Coupon.Answer(table, id, req, out answer, out payload)
                || Boost.Answer(table, id, req, out answer, out payload)
                || Ability.Answer(table, id, req, out answer, out payload)
                || Trophies.Answer(settings, table, id, req, out answer, out payload))
            {
                Reply(s, id, answer, payload);
                return;
            }

            Answers.Entry entry;
            if (table.TryGetValue(id, out entry))
            {
                Reply(s, id, entry.AnswerId, entry.Head);
            }
            else
            {
                Console.WriteLine("request " + id + " (" + req.Length + " bytes): no answer, body " + Convert.ToHexString(req));
            }
        }

        static void Reply(Session s, int reqId, int ansId, byte[] payload)
        {
            Console.WriteLine("request " + reqId + " -> answer " + ansId + " (" + payload.Length + " bytes) body " + Convert.ToHexString(s.Request));
            s.Send(ansId, payload);
        }
    }
}
