// Stand-in for the publisher's servers: the in-memory accounts, seeded at start from seed.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using pb;

namespace GameServer
{
    /// <summary>
    /// One account and its role. Name is null until the role is created.
    /// </summary>
    public class Account
    {
        public string OID, Sid, Key, LoginName, Password, Name, HeadIcon = string.Empty;
        public int Faction = 1, Lev = 1, Exp, Money, PvpBattleCount, PvpWinCount;
        public long CreateTick;
        public Dictionary<int, int> Items = new Dictionary<int, int>();
        public List<MailBaseInfo> Mails = new List<MailBaseInfo>();
        public List<TaskInfo> Tasks = new List<TaskInfo>();
        public int SigninDays, LastSigninDate, TaskDay;
        public List<string> Friends = new List<string>();
        public HashSet<string> Shielded = new HashSet<string>();
        public List<RequestSelfPlayerBaseInfo> Requests = new List<RequestSelfPlayerBaseInfo>();
        public List<int> PassedStages = new List<int>();
        /// <summary>Rank entry per PvP battle mode.</summary>
        public Dictionary<PvpBattleMode, PvpRankInfo> Ranks = new Dictionary<PvpBattleMode, PvpRankInfo>();
        public HashSet<string> UsedCodes = new HashSet<string>();
        public Dictionary<int, int> GiftCounts = new Dictionary<int, int>();
        public Dictionary<int, int> Purchases = new Dictionary<int, int>();
        public int GuideFinished;
        public HashSet<int> GuideRewarded = new HashSet<int>();
        public List<PvpPracticeInfo> Practice = new List<PvpPracticeInfo>();
        public long PracticeTurn;
        public Session Session;
        public Room Room;
        /// <summary>The battle mode this account waits to be paired for, 0 when not waiting.</summary>
        public PvpBattleMode Waiting;
        /// <summary>The friend this account challenged, while the answer is pending, and when that lapses.</summary>
        public string Challenged;
        public long ChallengeEnd;

        public bool Online { get { return Session != null && !Session.Closed; } }

        public void Send(MsgDef id, object msg)
        {
            if (Online)
                Session.Send(id, msg);
        }

        public PvpRankInfo Rank(PvpBattleMode mode)
        {
            PvpRankInfo rank;
            if (!Ranks.TryGetValue(mode, out rank))
            {
                rank = new PvpRankInfo { OID = OID, Name = Name, Lev = Lev };
                Ranks[mode] = rank;
            }
            return rank;
        }
    }

    public class SeedItem { public int ID; public int Num; }
    public class SeedMail { public string Topic, Content, Sender; public int Money, Exp; public List<SeedItem> Items = new List<SeedItem>(); }
    public class SeedAccount
    {
        public string Sid, Name, HeadIcon;
        public int Faction, Lev, Exp, Money, PvpBattleCount, PvpWinCount;
        public Dictionary<string, int> RankPoints = new Dictionary<string, int>();
        public Dictionary<string, int> HighestScore = new Dictionary<string, int>();
        public List<string> Friends = new List<string>();
        /// <summary>Sends a friend request to every new role.</summary>
        public bool RequestNewPlayers;
        /// <summary>Takes every friend request at once (it has no client to answer).</summary>
        public bool AutoAccept;
    }
    public class SeedNewAccount { public int Money; public List<SeedItem> Items = new List<SeedItem>(); }
    public class SeedPractice { public int CycleHour, CDHour, StageLimit; }
    public class Seed
    {
        public SeedNewAccount NewAccount = new SeedNewAccount();
        public List<SeedMail> Mails = new List<SeedMail>();
        public List<SeedAccount> Accounts = new List<SeedAccount>();
        /// <summary>Gift codes, in capitals; each gives the rewards of the gift type its prefix names.</summary>
        public List<string> GiftCodes = new List<string>();
        public SeedPractice Practice = new SeedPractice();
    }

    /// <summary>
    /// Every account, found by OID, SDK session id or role name. All state is guarded by Lock.
    /// </summary>
    public static class World
    {
        public static readonly object Lock = new object();
        public static readonly List<Account> Accounts = new List<Account>();
        public static Seed Seed = new Seed();
        public static string Announcements = "{}";
        public static readonly HashSet<string> PaidOrders = new HashSet<string>();
        public static readonly List<string> AnalyticsEvents = new List<string>();  // the posted events, oldest first
        static int NextId_ = 10000;
        public static readonly Random Random = new Random();

        public static string NewId(string prefix)
        {
            return prefix + (++NextId_);
        }

        public static Account ByOID(string oid) { return Accounts.Find(a => a.OID == oid); }
        public static Account BySid(string sid) { return Accounts.Find(a => a.Sid == sid); }
        public static Account ByName(string name) { return Accounts.Find(a => a.Name == name); }

        public static Account NewAccount(string sid)
        {
            Account account = new Account { OID = NewId(string.Empty), Sid = sid };
            Accounts.Add(account);
            Console.WriteLine("[server] new account {0} for sid {1}", account.OID, sid);
            return account;
        }

        public static void LoadSeed(string path)
        {
            string text = File.ReadAllText(path);
            Seed = JsonMapper.ToObject<Seed>(text);
            JsonData json = JsonMapper.ToObject(text);
            if (json.ContainsKey("Announcements"))
                Announcements = json["Announcements"].ToJson();
            foreach (SeedAccount seed in Seed.Accounts)
            {
                Account account = NewAccount(seed.Sid);
                account.Name = seed.Name;
                account.HeadIcon = seed.HeadIcon ?? string.Empty;
                account.Faction = seed.Faction;
                account.Lev = Math.Max(1, seed.Lev);
                account.Exp = seed.Exp;
                account.Money = seed.Money;
                account.PvpBattleCount = seed.PvpBattleCount;
                account.PvpWinCount = seed.PvpWinCount;
                account.CreateTick = Clock.Now;
                foreach (KeyValuePair<string, int> points in seed.RankPoints)
                {
                    PvpRankInfo rank = account.Rank((PvpBattleMode)int.Parse(points.Key));
                    rank.RankPoints = rank.OrigRankPoints = points.Value;
                }
                foreach (KeyValuePair<string, int> score in seed.HighestScore)
                {
                    PvpRankInfo rank = account.Rank((PvpBattleMode)int.Parse(score.Key));
                    rank.HighestScore = rank.OrigHighestScore = score.Value;
                }
            }
            foreach (SeedAccount seed in Seed.Accounts)
            {
                foreach (string friend in seed.Friends)
                    MakeFriends(ByName(seed.Name), ByName(friend));
            }
        }

        public static void MakeFriends(Account a, Account b)
        {
            if (!a.Friends.Contains(b.OID))
                a.Friends.Add(b.OID);
            if (!b.Friends.Contains(a.OID))
                b.Friends.Add(a.OID);
        }

        /// <summary>
        /// Gives a new role its name and what every new role starts with: the money and items
        /// of the seed's NewAccount, the seed's mails, its tasks, and the friend requests of the
        /// seeded accounts that send one to every new player.
        /// </summary>
        public static void CreateRole(Account account, string name, string headIcon, int faction)
        {
            account.Name = name;
            account.HeadIcon = headIcon ?? string.Empty;
            account.Faction = faction;
            account.CreateTick = Clock.Now;
            account.Money = Seed.NewAccount.Money;
            foreach (SeedItem item in Seed.NewAccount.Items)
                account.Items[item.ID] = item.Num;
            foreach (SeedMail seed in Seed.Mails)
            {
                MailBaseInfo mail = NewMail(account, seed.Topic, seed.Content, seed.Sender, seed.Money);
                mail.Exp = seed.Exp;
                foreach (SeedItem item in seed.Items)
                    mail.ItemList.Add(new ItemSimpleInfo { TypeID = item.ID, Num = item.Num });
                account.Mails.Add(mail);
            }
            foreach (TaskAchievementType task in Config.Tables.TaskAchievementTypeManager.Where(t => t.IsInvalid == 0))
                account.Tasks.Add(new TaskInfo { TaskType = TASKTYPE.ACHIEVEMENT, OID = NewId("T"), ID = task.ID });
            NewTaskDay(account);
            foreach (SeedAccount seed in Seed.Accounts.Where(s => s.RequestNewPlayers))
                account.Requests.Add(RequestFrom(ByName(seed.Name)));
        }

        public static MailBaseInfo NewMail(Account account, string topic, string content, string sender, int money)
        {
            return new MailBaseInfo
            {
                MailOID = NewId("M"), Topic = topic, Content = content, SenderName = sender, SenderOID = string.Empty,
                ReceiverOID = account.OID, MailType = MAILTYPE.SYSTEM, SendTick = Clock.Now, Money = money
            };
        }

        /// <summary>A mail made from a row of the mail table.</summary>
        public static MailBaseInfo NewMail(Account account, MailType type)
        {
            MailBaseInfo mail = NewMail(account, type.Topic, type.Content, type.Sender, type.Money);
            mail.TypeID = type.TypeID;
            if (type.ItemID_1 > 0)
                mail.ItemList.Add(new ItemSimpleInfo { TypeID = type.ItemID_1, Num = type.ItemNum_1 });
            if (type.ItemID_2 > 0)
                mail.ItemList.Add(new ItemSimpleInfo { TypeID = type.ItemID_2, Num = type.ItemNum_2 });
            return mail;
        }

        /// <summary>
        /// A new day of daily tasks: TaskDailyUpdateTypeNum rows of the daily task table, each
        /// picked with its ProbabilityPercent.
        /// </summary>
        public static void NewTaskDay(Account account)
        {
            account.TaskDay = Clock.Today;
            account.Tasks.RemoveAll(t => t.TaskType == TASKTYPE.DAILY);
            List<TaskDailyType> rows = Config.Tables.TaskDailyTypeManager.Where(t => t.IsInvalid == 0).ToList();
            int count = Config.Game.TaskDailyUpdateTypeNum;
            foreach (TaskDailyType row in rows.OrderBy(t => Random.Next(100) < t.ProbabilityPercent ? 0 : 1).Take(count))
                account.Tasks.Add(new TaskInfo { TaskType = TASKTYPE.DAILY, OID = NewId("T"), ID = row.ID });
        }

        public static RequestSelfPlayerBaseInfo RequestFrom(Account from)
        {
            return new RequestSelfPlayerBaseInfo
            {
                OID = from.OID, Name = from.Name, HeadIcon = from.HeadIcon, Lev = from.Lev, Faction = from.Faction,
                HighestScore = from.Ranks.Values.Select(r => r.HighestScore).DefaultIfEmpty(0).Max(), RequestTick = Clock.Now
            };
        }
    }
}
