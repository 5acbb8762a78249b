// Stand-in for the publisher's servers: PvP pairing, the battle room that relays moves, statuses,
// scores, items and emotes between the two clients, the turn clock, the result, the friend
// challenge and the practice event.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using pb;

namespace GameServer
{
    public static class Pvp
    {
        static readonly List<Room> Rooms_ = new List<Room>();
        static Timer Timer_;

        public static void Register(Handlers h)
        {
            h.On<C2GSPvpBattleStatus>(MsgDef.C2GSPvpBattleStatus, BattleStatus);
            h.On<C2GSPvpAttack>(MsgDef.C2GSPvpAttack, (s, msg) => { if (s.Account.Room != null) s.Account.Room.Attack(s.Account, msg); });
            h.On<C2GSUseItem>(MsgDef.C2GSUseItem, UseItem);
            h.On<C2GSShowExpression>(MsgDef.C2GSShowExpression, (s, msg) =>
            {
                Account rival = World.ByOID(msg.RivalOID);
                if (rival != null && rival.Room != null && rival.Room == s.Account.Room)
                    rival.Send(MsgDef.GS2CShowExpressionRet, new GS2CShowExpressionRet { ExpressionID = msg.ExpressionID });
            });
            h.On<C2GSBattleWithFriendRequestRet>(MsgDef.C2GSBattleWithFriendRequestRet, AnswerChallenge);
            Timer_ = new Timer(_ =>
            {
                lock (World.Lock)
                {
                    foreach (Room room in Rooms_.ToList())
                        room.Tick(Clock.Now);
                }
            }, null, 1000, 1000);
        }

        /// <summary>
        /// WaitingForBattle pairs the role with another waiting for the same mode; NotInPvpRoom
        /// cancels the wait, or leaves the battle; ReadyToStart, Surrender and ExitRoom go to the
        /// role's battle, when they name its mode.
        /// </summary>
        static void BattleStatus(Session s, C2GSPvpBattleStatus msg)
        {
            Account a = s.Account;
            Room room = a.Room != null && a.Room.Mode == msg.BattleMode ? a.Room : null;
            switch (msg.PvpStatus)
            {
                case PvpBattleStatus.WaitingForBattle:
                    if (a.Room != null)
                        return;
                    a.Waiting = msg.BattleMode;
                    Account rival = World.Accounts.Find(o => o != a && o.Waiting == msg.BattleMode && o.Online && o.Room == null);
                    if (rival != null)
                        Start(rival, a, msg.BattleMode);
                    break;
                case PvpBattleStatus.NotInPvpRoom:
                    a.Waiting = 0;
                    if (room != null)
                        room.Finish(room.Other(a).Online ? a : room.Other(a));
                    break;
                case PvpBattleStatus.ReadyToStart:
                    if (room != null)
                        room.Ready(a);
                    break;
                case PvpBattleStatus.Surrender:
                    if (room != null)
                    {
                        room.Status(room.Camp(a), PvpBattleStatus.Surrender);
                        room.Finish(a);
                    }
                    break;
                case PvpBattleStatus.ExitRoom:
                    if (room != null)
                    {
                        room.Status(room.Camp(a), PvpBattleStatus.ExitRoom);
                        room.Left = a;
                        room.Finish(a);
                    }
                    break;
            }
        }

        /// <summary>
        /// Starts a battle: the one holding the automatic first-move item moves first (Red),
        /// otherwise chance decides; each pays the mode's entry cost and is told of the battle,
        /// then the automatic items are used.
        /// </summary>
        public static void Start(Account x, Account y, PvpBattleMode mode)
        {
            ItemType first = AutoItem(e_ItemType.ITEMTYPE_FirstAttack), gain = AutoItem(e_ItemType.ITEMTYPE_MoneyGain);
            bool xHas = Has(x, first), yHas = Has(y, first);
            bool xFirst = xHas != yHas ? xHas : World.Random.Next(2) == 0;
            Room room = new Room { Mode = mode, Red = xFirst ? x : y, Blue = xFirst ? y : x };
            Rooms_.Add(room);
            PvpBattleType cost = Config.Tables.PvpBattleTypeManager.Find(t => t.BattleModeType == (int)mode);
            int rows = Math.Max(Config.Game.ChessBoardRowNum, 10), columns = Math.Max(Config.Game.ChessBoardColumnNum, 10);
            foreach (Account p in room.Players)
            {
                p.Waiting = 0;
                p.Challenged = null;
                p.Room = room;
                if (cost != null)
                    Game.AddMoney(p, -Math.Min(cost.CostMoney, p.Money), room.Source);
                Account other = room.Other(p);
                GS2CSNotifyStartPvpBattle start = new GS2CSNotifyStartPvpBattle
                {
                    BattleMode = mode, FirstAttackOID = room.Red.OID, SelfFaction = p.Faction,
                    RedCampStartBlock = new BlockData { Row = 4, Column = 4 },
                    BlueCampStartBlock = new BlockData { Row = rows - 5, Column = columns - 5 }
                };
                start.RivalList.Add(new RivalPlayerInfo { OID = other.OID, Name = other.Name, Lev = other.Lev, HeadIcon = other.HeadIcon, Faction = other.Faction });
                p.Send(MsgDef.GS2CSNotifyStartPvpBattle, start);
            }
            if (Has(room.Red, first) && Game.TakeItem(room.Red, first.ID))
                room.Red.Send(MsgDef.GS2CNotifyUseItemRet, new GS2CNotifyUseItemRet { OID = room.Red.OID, ItemID = first.ID });
            foreach (Account p in room.Players.Where(p => Has(p, gain) && Game.TakeItem(p, gain.ID)))
            {
                room.MoneyGain.Add(p);
                room.SendBoth(MsgDef.GS2CNotifyUseItemRet, new GS2CNotifyUseItemRet { OID = p.OID, ItemID = gain.ID });
            }
            Console.WriteLine("[pvp] {0} battle: {1} (red) against {2} (blue)", mode, room.Red.Name, room.Blue.Name);
        }

        static ItemType AutoItem(e_ItemType type)
        {
            return Config.Tables.ItemTypeManager.Find(t => t.Type == (int)type && t.IsAutoEffect == 1);
        }

        static bool Has(Account a, ItemType item)
        {
            int count;
            return item != null && a.Items.TryGetValue(item.ID, out count) && count > 0;
        }

        /// <summary>
        /// A battle item: taken from the role, told to both sides, and its effect on the turn
        /// clock applied (halving the rival's time, freezing one's own for ContinueTime, the
        /// screen cover lifted after ContinueTime, the clearing hand). In the guide's item battle,
        /// played against the computer, only the user is told.
        /// </summary>
        static void UseItem(Session s, C2GSUseItem msg)
        {
            Account a = s.Account;
            Room room = a.Room;
            ItemType type = Config.Item(msg.ItemID);
            GS2CNotifyUseItemRet used = new GS2CNotifyUseItemRet { OID = a.OID, ItemID = msg.ItemID, FreezonedBoardFrameShapeID = msg.FreezonedBoardFrameShapeID };
            if (msg.IsInGuide)
            {
                Game.TakeItem(a, msg.ItemID);
                s.Send(MsgDef.GS2CNotifyUseItemRet, used);
                return;
            }
            if (room == null || type == null || !Game.TakeItem(a, msg.ItemID))
            {
                Console.WriteLine("[pvp] item {0} of {1} refused", msg.ItemID, a.Name);
                return;
            }
            room.SendBoth(MsgDef.GS2CNotifyUseItemRet, used);
            room.UseItem(a, type);
        }

        /// <summary>The challenged friend's answer: accepted, the friend battle starts.</summary>
        static void AnswerChallenge(Session s, C2GSBattleWithFriendRequestRet msg)
        {
            Account a = s.Account, challenger = World.ByOID(msg.RequestOID);
            if (challenger == null || challenger.Challenged != a.OID)
                return;
            challenger.Challenged = null;
            bool agreed = msg.RetCode == C2GSBattleWithFriendRequestRet.RequestRetCode.AgreeBattle && challenger.Online && challenger.Room == null && a.Room == null;
            ManageFriendRetCode code = agreed ? ManageFriendRetCode.Success
                : msg.RetCode == C2GSBattleWithFriendRequestRet.RequestRetCode.RefuseBattle ? ManageFriendRetCode.Refuse : ManageFriendRetCode.FriendBusy;
            challenger.Send(MsgDef.GS2CProcessManageFriendsRet, new GS2CProcessManageFriendsRet
            {
                RetCode = code, ManageType = ManageFriendType.BattleWithFriend, FrindOID = agreed ? challenger.OID : a.OID
            });
            if (agreed)
                Start(challenger, a, PvpBattleMode.Mode_1v1_WithFriend);
        }

        public static void Offline(Account a)
        {
            if (a.Room != null)
                a.Room.GoOffline(a);
        }

        /// <summary>
        /// The practice round: CycleHour hours open then CDHour hours closed, rounds counted from
        /// the start of the game day; seed.json sets the hours and the battles a round allows.
        /// </summary>
        public static GS2CPvpPracticeConfig PracticeConfig(Account a)
        {
            SeedPractice p = World.Seed.Practice;
            return new GS2CPvpPracticeConfig
            {
                CurTurnStartTick = a.PracticeTurn, CurTurnEndTick = a.PracticeTurn + (p.CycleHour + p.CDHour) * 3600L,
                CycleHour = p.CycleHour, CDHour = p.CDHour, StageLimit = p.StageLimit, CurTick = Clock.Now
            };
        }

        /// <summary>A new practice round clears the role's practice results.</summary>
        public static void CheckPracticeTurn(Account a, bool push)
        {
            long period = (World.Seed.Practice.CycleHour + World.Seed.Practice.CDHour) * 3600L;
            if (period <= 0)
                return;
            long start = Clock.DayStart + (Clock.Now - Clock.DayStart) / period * period;
            if (a.PracticeTurn == start)
                return;
            a.PracticeTurn = start;
            a.Practice.Clear();
            if (!push)
                return;
            a.Send(MsgDef.GS2CPvpPracticeConfig, PracticeConfig(a));
            a.Send(MsgDef.GS2CClearPracticeList, new GS2CClearPracticeList { CurTick = Clock.Now });
        }

        public static void Remove(Room room)
        {
            Rooms_.Remove(room);
        }
    }

    /// <summary>
    /// One PvP battle. Red moves first; a camp that cannot move any more (IsGameOver) is skipped;
    /// the battle ends when both are done, on surrender or leaving, or when a side stays offline
    /// past OfflineTimeOut. A camp that times out three turns running is taken as done.
    /// </summary>
    public class Room
    {
        public PvpBattleMode Mode;
        public Account Red, Blue, Left;
        public readonly HashSet<Account> MoneyGain = new HashSet<Account>();
        readonly HashSet<Account> Ready_ = new HashSet<Account>(), Over_ = new HashSet<Account>();
        readonly Dictionary<Account, BattleScoresData> Scores_ = new Dictionary<Account, BattleScoresData>();
        readonly Dictionary<Account, long> OfflineSince_ = new Dictionary<Account, long>();
        readonly Dictionary<Account, int> Timeouts_ = new Dictionary<Account, int>();
        Account Turn_, Last_;
        long TurnEnd_, NextTurnAt_, PausedUntil_, JamUntil_;
        bool Ended_;

        static int Grace { get { return Settings.GetInt("TurnGraceSeconds"); } }

        public Account[] Players { get { return new[] { Red, Blue }; } }
        public Account Other(Account a) { return a == Red ? Blue : Red; }
        public PvpCamp Camp(Account a) { return a == Red ? PvpCamp.Red : PvpCamp.Blue; }

        public SOURCETYPE Source
        {
            get { return Mode == PvpBattleMode.Mode_1v1_Primary ? SOURCETYPE.PvpMode_1v1_Primary : Mode == PvpBattleMode.Mode_1v1_Senior ? SOURCETYPE.PvpMode_1v1_Senior : SOURCETYPE.Default; }
        }

        bool Ranked { get { return Mode == PvpBattleMode.Mode_1v1_Primary || Mode == PvpBattleMode.Mode_1v1_Senior; } }

        int Remaining(long now) { return (int)Math.Max(0, TurnEnd_ - Grace - now); }

        public void SendBoth(MsgDef id, object msg)
        {
            Red.Send(id, msg);
            Blue.Send(id, msg);
        }

        public void Status(PvpCamp camp, PvpBattleStatus status)
        {
            SendBoth(MsgDef.GS2CNotifyPvpBattleStatus, new GS2CNotifyPvpBattleStatus { Camp = camp, PvpStatus = status, CurTick = Clock.Now });
        }

        /// <summary>Both sides ready (their intro played): Red's first turn.</summary>
        public void Ready(Account a)
        {
            Ready_.Add(a);
            if (Ready_.Count == 2 && Last_ == null)
                StartTurn(Red);
        }

        void StartTurn(Account a)
        {
            Turn_ = Last_ = a;
            TurnEnd_ = Clock.Now + Config.Game.AttackCountDown + Grace;
            Status(Camp(a), PvpBattleStatus.StartAttack);
        }

        /// <summary>Relays the move to the rival, then both sides get the mover's scores.</summary>
        public void Attack(Account a, C2GSPvpAttack msg)
        {
            if (Turn_ != a)
                return;
            Turn_ = null;
            Timeouts_[a] = 0;
            if (msg.BlockList.Count > 0)
            {
                GS2CNotifyRivalPvpAttack relay = new GS2CNotifyRivalPvpAttack { RivalOID = a.OID, Faction = msg.Faction, ShapeType = msg.ShapeType };
                relay.BlockList.AddRange(msg.BlockList);
                Other(a).Send(MsgDef.GS2CNotifyRivalPvpAttack, relay);
            }
            Scores_[a] = msg.SelfScoresData ?? new BattleScoresData();
            SendBoth(MsgDef.GS2CNotifyPvpScoresData, new GS2CNotifyPvpScoresData { Camp = Camp(a), ScoresData = Scores_[a] });
            if (msg.IsGameOver)
                Done(a);
            NextTurn();
        }

        void Done(Account a)
        {
            if (Over_.Add(a))
                Status(Camp(a), PvpBattleStatus.GameOver);
        }

        /// <summary>The other camp moves next, unless it is done; both done ends the battle.</summary>
        void NextTurn()
        {
            if (Over_.Count == 2)
            {
                Finish(null);
                return;
            }
            StartTurn(Over_.Contains(Other(Last_)) ? Last_ : Other(Last_));
        }

        public void UseItem(Account a, ItemType type)
        {
            long now = Clock.Now;
            switch ((e_ItemType)type.Type)
            {
                case e_ItemType.ITEMTYPE_TimeHalved:
                    if (Turn_ != Other(a))
                        break;
                    int halved = Remaining(now) / Math.Max(2, type.Param1);
                    TurnEnd_ = now + halved + Grace;
                    SendBoth(MsgDef.GS2CUpdatePvpCountDown, new GS2CUpdatePvpCountDown { UpdateType = GS2CUpdatePvpCountDown.CountDownType.Reset, CountDown = halved, CurTick = now });
                    break;
                case e_ItemType.ITEMTYPE_TimeFreeze:
                    PausedUntil_ = now + type.ContinueTime;
                    SendBoth(MsgDef.GS2CUpdatePvpCountDown, new GS2CUpdatePvpCountDown { UpdateType = GS2CUpdatePvpCountDown.CountDownType.Pause, CountDown = Remaining(now), CurTick = now });
                    TurnEnd_ += type.ContinueTime;
                    break;
                case e_ItemType.ITEMTYPE_ScreenJamming:
                    JamUntil_ = now + type.ContinueTime;
                    break;
                case e_ItemType.ITEMTYPE_ClearFreezeAndJamming:
                    JamUntil_ = 0;
                    a.Send(MsgDef.GS2CRemoveObstacles, new GS2CRemoveObstacles { ObsType = GS2CRemoveObstacles.ObstaclesType.All, CountDown = Remaining(now), CurTick = now });
                    break;
            }
        }

        /// <summary>Once a second: the turn clock, the item timers and the offline limit.</summary>
        public void Tick(long now)
        {
            foreach (KeyValuePair<Account, long> offline in OfflineSince_.ToList())
            {
                if (now - offline.Value >= Config.Game.OfflineTimeOut)
                {
                    Finish(offline.Key);
                    return;
                }
            }
            if (PausedUntil_ > 0 && now >= PausedUntil_)
            {
                PausedUntil_ = 0;
                SendBoth(MsgDef.GS2CUpdatePvpCountDown, new GS2CUpdatePvpCountDown { UpdateType = GS2CUpdatePvpCountDown.CountDownType.Continue, CountDown = Remaining(now), CurTick = now });
            }
            if (JamUntil_ > 0 && now >= JamUntil_)
            {
                JamUntil_ = 0;
                SendBoth(MsgDef.GS2CRemoveObstacles, new GS2CRemoveObstacles { ObsType = GS2CRemoveObstacles.ObstaclesType.Screen, CountDown = Remaining(now), CurTick = now });
            }
            if (NextTurnAt_ > 0 && now >= NextTurnAt_)
            {
                NextTurnAt_ = 0;
                NextTurn();
            }
            else if (Turn_ != null && now >= TurnEnd_)
            {
                Account late = Turn_;
                Turn_ = null;
                Status(Camp(late), PvpBattleStatus.AttackTimeout);
                int count;
                Timeouts_.TryGetValue(late, out count);
                Timeouts_[late] = ++count;
                if (count >= 3)
                    Done(late);
                NextTurnAt_ = now + 2;
            }
        }

        public void GoOffline(Account a)
        {
            OfflineSince_[a] = Clock.Now;
            Status(Camp(a), PvpBattleStatus.Offline);
            if (OfflineSince_.Count == 2)
                Finish(null);
        }

        public void ReEnter(Account a)
        {
            if (OfflineSince_.Remove(a))
                Status(Camp(a), PvpBattleStatus.ReEntryRoom);
        }

        /// <summary>
        /// Ends the battle: the loser named, else the higher score wins (a tie has no winner).
        /// Each side gets the PvP reward rows of the mode and its score (doubled by the money
        /// item), rank points in the ranked modes (a win +20, a loss -10, never below 0), its
        /// battle counts and tasks, in the practice event its practice result and, when the
        /// round is full, the practice reward row of its wins; then both get the result, except
        /// one who left the room.
        /// </summary>
        public void Finish(Account loser)
        {
            if (Ended_)
                return;
            Ended_ = true;
            Pvp.Remove(this);
            Account winner = loser != null ? Other(loser) : null;
            if (loser == null && Game.Total(Score(Red)) != Game.Total(Score(Blue)))
                winner = Game.Total(Score(Red)) > Game.Total(Score(Blue)) ? Red : Blue;
            Dictionary<Account, int> origRanks = Players.ToDictionary(p => p, p => RankOf(p));
            foreach (Account p in Players)
            {
                p.Room = null;
                PvpRankInfo rank = p.Rank(Mode);
                rank.OrigRank = origRanks[p];
                rank.OrigRankPoints = rank.RankPoints;
                rank.OrigHighestScore = rank.HighestScore;
                rank.HighestScore = Math.Max(rank.HighestScore, Game.Total(Score(p)));
                if (!Ranked)
                    continue;
                if (p == winner)
                {
                    rank.WinCount++;
                    rank.WinPoints += 20;
                    rank.RankPoints += 20;
                }
                else
                {
                    rank.FailCount++;
                    rank.FailPoints += Math.Min(10, rank.RankPoints);
                    rank.RankPoints = Math.Max(0, rank.RankPoints - 10);
                }
            }
            List<AccountDetailInfo> details = Players.Select(p => new AccountDetailInfo
            {
                OID = p.OID, Name = p.Name, OrigRank = origRanks[p], CurRank = RankOf(p), ScoresData = Score(p), IsWin = p == winner,
                HighestScore = p.Rank(Mode).HighestScore, OrigHighestScore = p.Rank(Mode).OrigHighestScore,
                OrigRankPoints = p.Rank(Mode).OrigRankPoints, CurRankPoints = p.Rank(Mode).RankPoints
            }).ToList();
            Dictionary<Account, GS2CNotifyPvpAccount> results = new Dictionary<Account, GS2CNotifyPvpAccount>();
            foreach (Account p in Players)
            {
                int score = Game.Total(Score(p));
                GS2CNotifyPvpAccount result = new GS2CNotifyPvpAccount { BattleMode = Mode };
                foreach (PvpRewardType row in Config.Tables.PvpRewardTypeManager.Where(r => r.PvpBattleMode == (int)Mode && r.StartScore <= score && score <= r.EndScore))
                {
                    result.RewardMoney += row.ScoreRewardMoney + (p == winner ? row.WinRewardMoney : 0);
                    result.RewardExp += row.ScoreRewardExp + (p == winner ? row.WinRewardExp : 0);
                    result.ItemList.AddRange(Game.ItemList(row.RewardItem1ID, row.RewardItem1Num, row.RewardItem2ID, row.RewardItem2Num));
                }
                if (MoneyGain.Contains(p))
                    result.RewardMoney *= Math.Max(2, AutoItemParam(e_ItemType.ITEMTYPE_MoneyGain));
                details.Find(d => d.OID == p.OID).RewardMoney = result.RewardMoney;
                result.AccountList.AddRange(details);
                results[p] = result;
            }
            foreach (Account p in Players)
            {
                GS2CNotifyPvpAccount result = results[p];
                p.PvpBattleCount++;
                p.Send(MsgDef.GS2CAttrUpdate, new GS2CAttrUpdate { RoleOID = p.OID, AttrType = ROLEATTRTYPE.PvpBattleCount, AttrValue = p.PvpBattleCount, SoureType = Source });
                if (p == winner)
                {
                    p.PvpWinCount++;
                    p.Send(MsgDef.GS2CAttrUpdate, new GS2CAttrUpdate { RoleOID = p.OID, AttrType = ROLEATTRTYPE.PvpWinCount, AttrValue = p.PvpWinCount, SoureType = Source });
                    Game.Progress(p, TASKTYPE.ACHIEVEMENT, 1);
                }
                if (Ranked)
                    Game.Progress(p, TASKTYPE.DAILY, 2);
                if (Mode == PvpBattleMode.Mode_1v1_Practice)
                    PracticeResult(p, p == winner);
                Game.AddMoney(p, result.RewardMoney, Source);
                Game.AddExp(p, result.RewardExp, Source);
                Game.AddItems(p, result.ItemList);
                if (p != Left)
                    p.Send(MsgDef.GS2CNotifyPvpAccount, result);
            }
            Console.WriteLine("[pvp] {0} battle over, winner {1}", Mode, winner != null ? winner.Name : "none");
        }

        void PracticeResult(Account p, bool win)
        {
            PvpPracticeInfo info = new PvpPracticeInfo { StageID = p.Practice.Count + 1, IsWin = win };
            p.Practice.Add(info);
            GS2CAddPracticeList added = new GS2CAddPracticeList();
            added.InfoList.Add(info);
            p.Send(MsgDef.GS2CAddPracticeList, added);
            if (p.Practice.Count != World.Seed.Practice.StageLimit)
                return;
            int wins = p.Practice.Count(i => i.IsWin);
            PvpActivityRewardType row = Config.Tables.PvpActivityRewardTypeManager.Find(r => r.PvpBattleMode == (int)Mode && r.WinCount == wins);
            if (row == null)
                return;
            Game.AddMoney(p, row.RewardMoney, SOURCETYPE.PvpPracticeReward);
            Game.AddExp(p, row.RewardExp, SOURCETYPE.PvpPracticeReward);
            Game.AddItems(p, Game.ItemList(row.RewardItem1ID, row.RewardItem1Num, row.RewardItem2ID, row.RewardItem2Num));
        }

        static int AutoItemParam(e_ItemType type)
        {
            ItemType item = Config.Tables.ItemTypeManager.Find(t => t.Type == (int)type);
            return item != null ? item.Param1 : 0;
        }

        BattleScoresData Score(Account a)
        {
            BattleScoresData scores;
            return Scores_.TryGetValue(a, out scores) ? scores : new BattleScoresData();
        }

        int RankOf(Account a)
        {
            return Game.RankList(Mode).FindIndex(r => r.OID == a.OID) + 1;
        }
    }
}
