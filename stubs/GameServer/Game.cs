// Stand-in for the publisher's servers: the game server's sign-in, role creation, initial pushes,
// heartbeat and reconnect, and the changes to a role's money, exp, level, items and tasks.
using System;
using System.Collections.Generic;
using System.Linq;
using pb;

namespace GameServer
{
    public static partial class Game
    {
        static readonly Handlers Handlers_ = new Handlers();

        static Game()
        {
            Handlers_.On<C2GSLogin>(MsgDef.C2GSLogin, Login);
            Handlers_.On<C2GSRequestName>(MsgDef.C2GSRequestName, RequestName);
            Handlers_.On<C2GSReconnect>(MsgDef.C2GSReconnect, Reconnect);
            Handlers_.On<C2GSHeartTick>(MsgDef.C2GSHeartTick, HeartTick);
            Handlers_.On<C2GSUpdatePlayerIcon>(MsgDef.C2GSUpdatePlayerIcon, (s, msg) => s.Account.HeadIcon = msg.IconOID);
            Handlers_.On<C2GSTestAddExp>(MsgDef.C2GSTestAddExp, TestAddExp);
            RegisterFeatures(Handlers_);
            Pvp.Register(Handlers_);
        }

        /// <summary>
        /// Game-server messages; before sign-in only sign-in, reconnect, heartbeat and the name
        /// request of role creation are taken. A null body is the link closing.
        /// </summary>
        public static void Dispatch(Session session, int id, byte[] body)
        {
            if (body == null)
            {
                Account account = session.Account;
                if (account != null && account.Session == session)
                {
                    account.Session = null;
                    account.Waiting = 0;
                    Pvp.Offline(account);
                }
                return;
            }
            if (session.Account == null && id != (int)MsgDef.C2GSLogin && id != (int)MsgDef.C2GSReconnect && id != (int)MsgDef.C2GSHeartTick && id != (int)MsgDef.C2GSRequestName)
                return;
            Handlers_.Dispatch(session, id, body);
        }

        /// <summary>
        /// Signs in with the OID and key the gate handed out. IsNew creates the role (a name
        /// already taken, or none, is refused); otherwise the role must exist. Then the initial
        /// pushes follow.
        /// </summary>
        static void Login(Session session, C2GSLogin msg)
        {
            Account account = World.ByOID(msg.OID);
            if (account == null || account.Key != msg.Key || (!msg.IsNew && account.Name == null))
            {
                session.Send(MsgDef.GS2CLoginRet, new GS2CLoginRet { Success = false });
                return;
            }
            session.Account = account;
            if (msg.IsNew)
            {
                if (account.Name != null || string.IsNullOrEmpty(msg.Name) || World.ByName(msg.Name) != null)
                {
                    session.Send(MsgDef.GS2CCreateUserRet, new GS2CCreateUserRet { Result = 1 });
                    return;
                }
                World.CreateRole(account, msg.Name, msg.HeadIcon, msg.Faction);
                Console.WriteLine("[game] role {0} created for account {1}", msg.Name, account.OID);
            }
            if (account.Room != null)
                account.Room.Finish(account);
            account.Session = session;
            CheckDay(account, false);
            if (msg.IsNew)
                session.Send(MsgDef.GS2CCreateUserRet, new GS2CCreateUserRet { Result = 0 });
            else
                session.Send(MsgDef.GS2CLoginRet, new GS2CLoginRet { Success = true });
            SendInitialData(account);
        }

        static void SendInitialData(Account a)
        {
            a.Send(MsgDef.GS2CTimeSync, new GS2CTimeSync { CurTick = Clock.Now });
            a.Send(MsgDef.GS2CReqUserInfoRet, new GS2CReqUserInfoRet
            {
                OID = a.OID, HeadIcon = a.HeadIcon, Name = a.Name, Money = a.Money, Exp = a.Exp, Lev = a.Lev,
                CurSigninDays = a.SigninDays, LastSigninDate = a.LastSigninDate, Faction = a.Faction,
                PvpBattleCount = a.PvpBattleCount, PvpWinCount = a.PvpWinCount, CreateTick = a.CreateTick
            });
            GS2CItemInfo items = new GS2CItemInfo();
            items.ItemList.AddRange(a.Items.Where(i => i.Value > 0).Select(i => new ItemInfo { TypeID = i.Key, Num = i.Value }));
            a.Send(MsgDef.GS2CItemInfo, items);
            GS2CInitTaskList tasks = new GS2CInitTaskList();
            tasks.TaskList.AddRange(a.Tasks);
            a.Send(MsgDef.GS2CInitTaskList, tasks);
            GS2CMailList mails = new GS2CMailList();
            mails.MailList.AddRange(a.Mails);
            a.Send(MsgDef.GS2CMailList, mails);
            GS2CPassedStageList stages = new GS2CPassedStageList();
            stages.PassedStageIDList.AddRange(a.PassedStages);
            a.Send(MsgDef.GS2CPassedStageList, stages);
            a.Send(MsgDef.GS2CPvpPracticeConfig, Pvp.PracticeConfig(a));
            GS2CInitPracticeList practice = new GS2CInitPracticeList { CurTick = Clock.Now };
            practice.InfoList.AddRange(a.Practice);
            a.Send(MsgDef.GS2CInitPracticeList, practice);
            GS2CInitCommodityList commodities = new GS2CInitCommodityList();
            commodities.CommodityList.AddRange(a.Purchases.Select(p => new CommodityInfo { ID = p.Key, PurchaseNum = p.Value }));
            a.Send(MsgDef.GS2CInitCommodityList, commodities);
            a.Send(MsgDef.GS2CNextGuideID, new GS2CNextGuideID { NextGuideID = NextGuide(a) });
            a.Send(MsgDef.GS2CLogServerInfo, new GS2CLogServerInfo { Ip = "127.0.0.1", Port = Settings.GetInt("LogPort") });
            a.Send(MsgDef.GS2CReqInitDataRet, new GS2CReqInitDataRet { Over = true });
        }

        /// <summary>
        /// A name made of a first and a last name of the NPC name table that no role has; once
        /// every such name is taken, a numbered one no role has.
        /// </summary>
        static void RequestName(Session session, C2GSRequestName msg)
        {
            List<NpcPlayerType> rows = Config.Tables.NpcPlayerTypeManager;
            List<string> free = rows.SelectMany(first => rows.Select(last => first.FirstName + (first.IsEnglish == 1 ? " " : string.Empty) + last.LastName))
                .Distinct().Where(n => World.ByName(n) == null).ToList();
            string name = free.Count > 0 ? free[World.Random.Next(free.Count)] : null;
            while (name == null || World.ByName(name) != null)
                name = "Player" + World.Random.Next(1000, 10000);
            session.Send(MsgDef.GS2CRequestNameRet, new GS2CRequestNameRet { Name = name });
        }

        /// <summary>Takes a dropped link back with the OID and key of its sign-in.</summary>
        static void Reconnect(Session session, C2GSReconnect msg)
        {
            Account account = World.ByOID(msg.OID);
            if (account == null || account.Key != msg.Key || account.Name == null)
            {
                session.Send(MsgDef.GS2CReconnectRet, new GS2CReconnectRet { Err = 1 });
                return;
            }
            session.Account = account;
            account.Session = session;
            session.Send(MsgDef.GS2CReconnectRet, new GS2CReconnectRet { Err = 0 });
            if (account.Room != null)
                account.Room.ReEnter(account);
        }

        static void HeartTick(Session session, C2GSHeartTick msg)
        {
            session.Send(MsgDef.GS2CHeartTickRet, new GS2CHeartTickRet { CurTick = Clock.Now });
            if (session.Account != null && session.Account.Session == session)
                CheckDay(session.Account, true);
        }

        /// <summary>The test tool's EXP: what the current level needs to rise.</summary>
        static void TestAddExp(Session session, C2GSTestAddExp msg)
        {
            GrowPlayerLev grow = Config.Grow(session.Account.Lev);
            AddExp(session.Account, grow != null && grow.NeedExp > 0 ? grow.NeedExp - session.Account.Exp : 100, SOURCETYPE.GM);
        }

        /// <summary>
        /// A new game day (UTC+8) brings new daily tasks, and a finished sign-in round starts
        /// again; pushed when asked. The practice round is checked too.
        /// </summary>
        public static void CheckDay(Account a, bool push)
        {
            Pvp.CheckPracticeTurn(a, push);
            if (a.TaskDay == Clock.Today)
                return;
            World.NewTaskDay(a);
            if (a.SigninDays >= Math.Max(Config.Game.MaxSigninDays, Config.Tables.SignInRewardManager.Count) && a.LastSigninDate != Clock.Today)
                a.SigninDays = 0;
            if (!push)
                return;
            GS2CResetDailyTaskList daily = new GS2CResetDailyTaskList();
            daily.TaskList.AddRange(a.Tasks.Where(t => t.TaskType == TASKTYPE.DAILY));
            a.Send(MsgDef.GS2CResetDailyTaskList, daily);
            a.Send(MsgDef.GS2CResetSigninInfo, new GS2CResetSigninInfo { CurTick = Clock.Now, CurSigninDays = a.SigninDays, LastSigninDate = a.LastSigninDate });
        }

        public static void AddMoney(Account a, int delta, SOURCETYPE source)
        {
            if (delta == 0)
                return;
            a.Money = Math.Max(0, a.Money + delta);
            a.Send(MsgDef.GS2CAttrUpdate, new GS2CAttrUpdate { RoleOID = a.OID, AttrType = ROLEATTRTYPE.MONEY, AttrValue = a.Money, SoureType = source });
        }

        /// <summary>
        /// Adds exp and raises the level while the exp reaches the level's NeedExp (up to the top
        /// level of the table); each new level gives its RewardMoney, and a level-up is pushed
        /// with the functions its levels open.
        /// </summary>
        public static void AddExp(Account a, int exp, SOURCETYPE source)
        {
            if (exp <= 0)
                return;
            int origLev = a.Lev, reward = 0;
            a.Exp += exp;
            for (GrowPlayerLev grow = Config.Grow(a.Lev); grow != null && grow.NeedExp > 0 && a.Exp >= grow.NeedExp && a.Lev < Config.MaxLev; grow = Config.Grow(a.Lev))
            {
                a.Exp -= grow.NeedExp;
                a.Lev++;
                GrowPlayerLev next = Config.Grow(a.Lev);
                reward += next != null ? next.RewardMoney : 0;
            }
            a.Send(MsgDef.GS2CAttrUpdate, new GS2CAttrUpdate { RoleOID = a.OID, AttrType = ROLEATTRTYPE.EXP, AttrValue = a.Exp, SoureType = source });
            if (a.Lev == origLev)
                return;
            foreach (PvpRankInfo rank in a.Ranks.Values)
                rank.Lev = a.Lev;
            a.Send(MsgDef.GS2CAttrUpdate, new GS2CAttrUpdate { RoleOID = a.OID, AttrType = ROLEATTRTYPE.LEV, AttrValue = a.Lev, SoureType = SOURCETYPE.GrowLev });
            AddMoney(a, reward, SOURCETYPE.GrowLev);
            GS2CGrowLev grew = new GS2CGrowLev { OrigLev = origLev, NewLev = a.Lev, RewardMoney = reward };
            GameConfiguration cfg = Config.Game;
            int[] openLevs = { cfg.PvpPrimaryOpenLev, cfg.PvpSeniorOpenLev, cfg.TaskOpenLev, cfg.PveStageOpenLev };
            OpenFunctionType[] functions = { OpenFunctionType.Pvp_Primary, OpenFunctionType.Pvp_Senior, OpenFunctionType.Task, OpenFunctionType.PveStage };
            for (int i = 0; i < functions.Length; ++i)
            {
                if (origLev < openLevs[i] && openLevs[i] <= a.Lev)
                    grew.TypeList.Add(functions[i]);
            }
            a.Send(MsgDef.GS2CGrowLev, grew);
        }

        /// <summary>Adds items; the push carries each item's new count.</summary>
        public static void AddItems(Account a, IEnumerable<ItemSimpleInfo> items)
        {
            GS2CAddItem added = new GS2CAddItem();
            foreach (ItemSimpleInfo item in items.Where(i => i.TypeID > 0 && i.Num > 0))
            {
                int count;
                a.Items.TryGetValue(item.TypeID, out count);
                a.Items[item.TypeID] = count + item.Num;
                added.ItemList.Add(new ItemInfo { TypeID = item.TypeID, Num = count + item.Num });
            }
            if (added.ItemList.Count > 0)
                a.Send(MsgDef.GS2CAddItem, added);
        }

        /// <summary>Takes one of an item if the role has it; the push carries the count taken.</summary>
        public static bool TakeItem(Account a, int id)
        {
            int count;
            if (!a.Items.TryGetValue(id, out count) || count <= 0)
                return false;
            a.Items[id] = count - 1;
            GS2CRemoveItem removed = new GS2CRemoveItem();
            removed.InfoList.Add(new ItemInfo { TypeID = id, Num = 1 });
            a.Send(MsgDef.GS2CRemoveItem, removed);
            return true;
        }

        public static List<ItemSimpleInfo> ItemList(params int[] idAndNum)
        {
            List<ItemSimpleInfo> list = new List<ItemSimpleInfo>();
            for (int i = 0; i + 1 < idAndNum.Length; i += 2)
            {
                if (idAndNum[i] > 0 && idAndNum[i + 1] > 0)
                    list.Add(new ItemSimpleInfo { TypeID = idAndNum[i], Num = idAndNum[i + 1] });
            }
            return list;
        }

        /// <summary>
        /// Moves on, by one, each unfinished task of the kind whose table row has this Type, and
        /// pushes the tasks that changed. The Type numbers are those of the task tables: daily 1
        /// = a battle against the computer, 2 = a ranked battle, 3 = a purchase; achievement 1 =
        /// a battle won, 2 = a stage passed, 3 = a friend made.
        /// </summary>
        public static void Progress(Account a, TASKTYPE kind, int type)
        {
            GS2CUpdateTaskStatus changed = new GS2CUpdateTaskStatus();
            foreach (TaskInfo task in a.Tasks.Where(t => t.TaskType == kind && !t.IsAccomplish))
            {
                int target;
                if (kind == TASKTYPE.DAILY)
                {
                    TaskDailyType row = Config.Tables.TaskDailyTypeManager.Find(r => r.ID == task.ID);
                    if (row == null || row.Type != type)
                        continue;
                    target = Config.TaskTarget(row.Param1, row.Param2, row.Param3);
                }
                else
                {
                    TaskAchievementType row = Config.Tables.TaskAchievementTypeManager.Find(r => r.ID == task.ID);
                    if (row == null || row.Type != type)
                        continue;
                    target = Config.TaskTarget(row.Param1, row.Param2, row.Param3);
                }
                task.CurProgress++;
                task.IsAccomplish = task.CurProgress >= target;
                changed.TaskList.Add(task);
            }
            if (changed.TaskList.Count > 0)
                a.Send(MsgDef.GS2CUpdateTaskStatus, changed);
        }
    }
}
