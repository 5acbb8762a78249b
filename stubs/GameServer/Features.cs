// Stand-in for the publisher's servers: the game server's answers to the home screen's requests
// (sign-in, gift codes, mail, shop, tasks, ranking, friends, the guide and PvE results), each
// worked out from the request, the account and the game's config tables.
using System;
using System.Collections.Generic;
using System.Linq;
using pb;

namespace GameServer
{
    public static partial class Game
    {
        static void RegisterFeatures(Handlers h)
        {
            h.On<C2GSSignInReward>(MsgDef.C2GSSignInReward, SignIn);
            h.On<C2GSExchangeGiftsCode>(MsgDef.C2GSExchangeGiftsCode, ExchangeGiftsCode);
            h.On<C2GSReadMail>(MsgDef.C2GSReadMail, (s, msg) => s.Account.Mails.Where(m => m.MailOID == msg.MailOID).ToList().ForEach(m => m.ReadFlag = true));
            h.On<C2GSReceiveAppendix>(MsgDef.C2GSReceiveAppendix, ReceiveAppendix);
            h.On<C2GSDeleteMail>(MsgDef.C2GSDeleteMail, DeleteMail);
            h.On<C2GSPurchaseCommodity>(MsgDef.C2GSPurchaseCommodity, Purchase);
            h.On<C2GSVerifyUCOrderInfo>(MsgDef.C2GSVerifyUCOrderInfo, VerifyUCOrder);
            h.On<C2GSReceiveTaskReward>(MsgDef.C2GSReceiveTaskReward, ReceiveTaskReward);
            h.On<C2GSRequestRankList>(MsgDef.C2GSRequestRankList, (s, msg) =>
            {
                GS2CRequestRankListRet ret = new GS2CRequestRankListRet { BattleMode = msg.BattleMode };
                ret.RankList.AddRange(RankList(msg.BattleMode));
                s.Send(MsgDef.GS2CRequestRankListRet, ret);
            });
            h.On<C2GSRequestFriendList>(MsgDef.C2GSRequestFriendList, (s, msg) =>
            {
                GS2CRequestFriendListRet ret = new GS2CRequestFriendListRet();
                ret.FriendList.AddRange(s.Account.Friends.Select(oid => FriendInfo(s.Account, World.ByOID(oid))));
                ret.RequestSelfList.AddRange(s.Account.Requests);
                s.Send(MsgDef.GS2CRequestFriendListRet, ret);
            });
            h.On<C2GSRequestAddFriend>(MsgDef.C2GSRequestAddFriend, RequestAddFriend);
            h.On<C2GSProcessAddFriendRequest>(MsgDef.C2GSProcessAddFriendRequest, ProcessAddFriendRequest);
            h.On<C2GSProcessManageFriends>(MsgDef.C2GSProcessManageFriends, ManageFriend);
            h.On<C2GSCurFinishedGuiedID>(MsgDef.C2GSCurFinishedGuiedID, (s, msg) =>
            {
                s.Account.GuideFinished = Math.Max(s.Account.GuideFinished, msg.GuideID);
                s.Send(MsgDef.GS2CNextGuideID, new GS2CNextGuideID { NextGuideID = NextGuide(s.Account) });
            });
            h.On<C2GSRequestGuideReward>(MsgDef.C2GSRequestGuideReward, GuideReward);
            h.On<C2GSRequestPveAccount>(MsgDef.C2GSRequestPveAccount, PveAccount);
        }

        /// <summary>Today's sign-in gives the next row of the sign-in table, once a day.</summary>
        static void SignIn(Session s, C2GSSignInReward msg)
        {
            Account a = s.Account;
            List<SignInReward> rows = Config.Tables.SignInRewardManager;
            bool ok = a.LastSigninDate != Clock.Today && a.SigninDays < rows.Count;
            if (ok)
            {
                SignInReward row = rows[a.SigninDays];
                a.SigninDays++;
                a.LastSigninDate = Clock.Today;
                AddMoney(a, row.Money, SOURCETYPE.SignInReward);
                AddItems(a, ItemList(row.ItemTypeID, row.ItemCount));
            }
            s.Send(MsgDef.GS2CSigninRewardRet, new GS2CSigninRewardRet { Result = ok });
        }

        /// <summary>
        /// A code listed in seed.json gives, once per role, the rewards of the mail its gift type
        /// names (the gift type whose prefix the code starts with), up to the type's MaxLimit.
        /// </summary>
        static void ExchangeGiftsCode(Session s, C2GSExchangeGiftsCode msg)
        {
            Account a = s.Account;
            string code = (msg.ExchangeCode ?? string.Empty).Trim().ToUpperInvariant();
            ExchangeGiftsType gift = World.Seed.GiftCodes.Contains(code)
                ? Config.Tables.ExchangeGiftsTypeManager.Find(g => code.StartsWith(g.GiftsPrefix.ToUpperInvariant()))
                : null;
            GS2CExchangeGiftsCodeRet ret = new GS2CExchangeGiftsCodeRet { RetCode = ExchangeGiftsRetCode.NotExist, GiftName = string.Empty };
            int count;
            a.GiftCounts.TryGetValue(gift != null ? gift.ID : 0, out count);
            if (gift != null && a.UsedCodes.Contains(code))
                ret.RetCode = ExchangeGiftsRetCode.HasExchanged;
            else if (gift != null && gift.MaxLimit > 0 && count >= gift.MaxLimit)
                ret.RetCode = ExchangeGiftsRetCode.OverMaxLimit;
            else if (gift != null)
            {
                a.UsedCodes.Add(code);
                a.GiftCounts[gift.ID] = count + 1;
                MailType mail = Config.Mail(gift.MailID) ?? new MailType();
                List<ItemSimpleInfo> items = ItemList(mail.ItemID_1, mail.ItemNum_1, mail.ItemID_2, mail.ItemNum_2);
                AddMoney(a, mail.Money, SOURCETYPE.ExchangeGifts);
                AddItems(a, items);
                GS2CRewardInfo reward = new GS2CRewardInfo { Type = GS2CRewardInfo.RewardType.ExchangeGifts, Money = mail.Money };
                reward.ItemList.AddRange(items);
                s.Send(MsgDef.GS2CRewardInfo, reward);
                ret.RetCode = ExchangeGiftsRetCode.ExchangedSuccess;
                ret.GiftName = gift.Name;
            }
            s.Send(MsgDef.GS2CExchangeGiftsCodeRet, ret);
        }

        /// <summary>Gives a mail's money, exp and items once; the mail stays, marked as taken.</summary>
        static void ReceiveAppendix(Session s, C2GSReceiveAppendix msg)
        {
            MailBaseInfo mail = s.Account.Mails.Find(m => m.MailOID == msg.MailOID);
            if (mail != null && !mail.ReceiveRewardFlag)
            {
                mail.ReceiveRewardFlag = mail.ReadFlag = true;
                AddMoney(s.Account, mail.Money, SOURCETYPE.MailAppendix);
                AddExp(s.Account, mail.Exp, SOURCETYPE.MailAppendix);
                AddItems(s.Account, mail.ItemList);
            }
            s.Send(MsgDef.GS2CReceiveAppendixRet, new GS2CReceiveAppendixRet { mailOID = msg.MailOID, RevFlag = mail != null && mail.ReceiveRewardFlag });
        }

        /// <summary>Deletes the named mail, every read one, or all, of the given mail type.</summary>
        static void DeleteMail(Session s, C2GSDeleteMail msg)
        {
            List<MailBaseInfo> mails = s.Account.Mails.Where(m => msg.MailType == MAILTYPE.ALL || m.MailType == msg.MailType).Where(m =>
                msg.DelType == C2GSDeleteMail.DELETETYPE.DELETE_ALL
                || (msg.DelType == C2GSDeleteMail.DELETETYPE.DELETE_READ && m.ReadFlag)
                || (msg.DelType == C2GSDeleteMail.DELETETYPE.DELETE_CUR && m.MailOID == msg.MailOID)).ToList();
            s.Account.Mails.RemoveAll(mails.Contains);
            GS2CDeleteMailRet ret = new GS2CDeleteMailRet();
            ret.OIDList.AddRange(mails.Select(m => m.MailOID));
            s.Send(MsgDef.GS2CDeleteMailRet, ret);
        }

        /// <summary>
        /// Buys items of the shop table with the role's money, from the shop's opening level; a
        /// purchase the money does not cover is refused, and the money is pushed again.
        /// </summary>
        static void Purchase(Session s, C2GSPurchaseCommodity msg)
        {
            Account a = s.Account;
            CommodityType row = Config.Commodity(msg.CommodityID);
            if (row == null || row.Type != (int)e_CommodityType.Item || msg.CommodityNum <= 0 || a.Lev < Config.Game.ShopOpenLev || row.Price * msg.CommodityNum > a.Money)
            {
                Console.WriteLine("[game] purchase of {0} x{1} refused", msg.CommodityID, msg.CommodityNum);
                a.Send(MsgDef.GS2CAttrUpdate, new GS2CAttrUpdate { RoleOID = a.OID, AttrType = ROLEATTRTYPE.MONEY, AttrValue = a.Money, SoureType = SOURCETYPE.Purchase });
                return;
            }
            AddMoney(a, -row.Price * msg.CommodityNum, SOURCETYPE.Purchase);
            AddItems(a, ItemList(row.ItemID, msg.CommodityNum));
            Bought(a, row.ID, msg.CommodityNum);
            Progress(a, TASKTYPE.DAILY, 3);
        }

        static void Bought(Account a, int commodity, int num)
        {
            int count;
            a.Purchases.TryGetValue(commodity, out count);
            a.Purchases[commodity] = count + num;
            a.Send(MsgDef.GS2CPurchaseCommodityRet, new GS2CPurchaseCommodityRet { CommodityID = commodity, PurchaseNum = num });
        }

        /// <summary>
        /// The client sends this only for an order the billing SDK reports paid: it gives, once
        /// per order, the gems of the gem row whose price is the order's amount.
        /// </summary>
        static void VerifyUCOrder(Session s, C2GSVerifyUCOrderInfo msg)
        {
            CommodityType row = Config.Tables.CommodityTypeManager.Find(c => c.Type == (int)e_CommodityType.Gem && c.Price == (int)Math.Round(msg.OrderAmount));
            if (row == null || string.IsNullOrEmpty(msg.OrderID) || !World.PaidOrders.Add(msg.OrderID))
            {
                Console.WriteLine("[game] order {0} of {1} not granted", msg.OrderID, msg.OrderAmount);
                return;
            }
            AddMoney(s.Account, row.Money, SOURCETYPE.Purchase);
            Bought(s.Account, row.ID, 1);
        }

        /// <summary>A finished task's table rewards, once, from the task panel's opening level.</summary>
        static void ReceiveTaskReward(Session s, C2GSReceiveTaskReward msg)
        {
            Account a = s.Account;
            TaskInfo task = a.Tasks.Find(t => t.OID == msg.OID);
            HANDLETYPE handle = task != null && task.TaskType == TASKTYPE.DAILY ? HANDLETYPE.Task_ReceiveDailyReward : HANDLETYPE.Task_ReceiveAchievementReward;
            if (task == null || !task.IsAccomplish || task.IsReceiveReward || a.Lev < Config.Game.TaskOpenLev)
            {
                s.Send(MsgDef.GS2CHandleRet, new GS2CHandleRet { OperType = handle, IsSuccess = false });
                return;
            }
            int money, exp;
            List<ItemSimpleInfo> items;
            if (task.TaskType == TASKTYPE.DAILY)
            {
                TaskDailyType row = Config.Tables.TaskDailyTypeManager.Find(r => r.ID == task.ID) ?? new TaskDailyType();
                money = row.RewardMoney;
                exp = row.RewardExp;
                items = ItemList(row.RewardItem1ID, row.RewardItem1Num, row.RewardItem2ID, row.RewardItem2Num);
            }
            else
            {
                TaskAchievementType row = Config.Tables.TaskAchievementTypeManager.Find(r => r.ID == task.ID) ?? new TaskAchievementType();
                money = row.RewardMoney;
                exp = row.RewardExp;
                items = ItemList(row.RewardItem1ID, row.RewardItem1Num, row.RewardItem2ID, row.RewardItem2Num);
            }
            task.IsReceiveReward = true;
            GS2CUpdateTaskStatus status = new GS2CUpdateTaskStatus();
            status.TaskList.Add(task);
            s.Send(MsgDef.GS2CUpdateTaskStatus, status);
            AddMoney(a, money, SOURCETYPE.TaskReward);
            AddExp(a, exp, SOURCETYPE.TaskReward);
            AddItems(a, items);
            s.Send(MsgDef.GS2CReceiveTaskRewardRet, new GS2CReceiveTaskRewardRet { TaskType = task.TaskType, RewardMoney = money });
            s.Send(MsgDef.GS2CHandleRet, new GS2CHandleRet { OperType = handle, IsSuccess = true });
        }

        /// <summary>
        /// A mode's ranking: the roles that have played it (or were seeded in it) and the NPC
        /// rows of the rank NPC table, by rank points then highest score, RankNum long.
        /// </summary>
        public static List<PvpRankInfo> RankList(PvpBattleMode mode)
        {
            List<PvpRankInfo> list = World.Accounts.Where(a => a.Ranks.ContainsKey(mode)).Select(a => a.Ranks[mode]).ToList();
            list.AddRange(Config.Tables.PvpRankNpcTypeManager.Where(n => n.PvpBattleMode == (int)mode).Select(n =>
                new PvpRankInfo { OID = "npc" + n.ID, Name = n.Name, Lev = n.Level, HighestScore = n.HighestScore, RankPoints = n.RankPoints, OrigHighestScore = n.HighestScore, OrigRankPoints = n.RankPoints }));
            list = list.OrderByDescending(r => r.RankPoints).ThenByDescending(r => r.HighestScore).Take(Math.Max(1, Config.Game.RankNum)).ToList();
            for (int i = 0; i < list.Count; ++i)
            {
                list[i].CurRank = i + 1;
                if (list[i].OrigRank == 0)
                    list[i].OrigRank = i + 1;
            }
            return list;
        }

        static FriendPlayerBaseInfo FriendInfo(Account self, Account friend)
        {
            return new FriendPlayerBaseInfo
            {
                OID = friend.OID, Name = friend.Name, HeadIcon = friend.HeadIcon, Lev = friend.Lev, Faction = friend.Faction,
                HighestScore = friend.Ranks.Values.Select(r => r.HighestScore).DefaultIfEmpty(0).Max(),
                IsOnline = friend.Online, HasShiled = self.Shielded.Contains(friend.OID)
            };
        }

        /// <summary>
        /// A friend request by role name, within both friend limits; a seeded account marked
        /// AutoAccept takes it at once.
        /// </summary>
        static void RequestAddFriend(Session s, C2GSRequestAddFriend msg)
        {
            Account a = s.Account, target = World.ByName(msg.BeRequestName);
            int limit = Config.Game.FriendLimit > 0 ? Config.Game.FriendLimit : int.MaxValue;
            GS2CRequestAddFriendRet.RequestRetCode code = GS2CRequestAddFriendRet.RequestRetCode.Success;
            if (target == null)
                code = GS2CRequestAddFriendRet.RequestRetCode.NotExists;
            else if (target == a)
                code = GS2CRequestAddFriendRet.RequestRetCode.CannotRequestSelf;
            else if (a.Friends.Count >= limit)
                code = GS2CRequestAddFriendRet.RequestRetCode.SelfFriendListFull;
            else if (target.Friends.Count >= limit)
                code = GS2CRequestAddFriendRet.RequestRetCode.DestFriendListFull;
            else if (!a.Friends.Contains(target.OID) && !target.Requests.Any(r => r.OID == a.OID))
            {
                if (World.Seed.Accounts.Any(seed => seed.Name == target.Name && seed.AutoAccept))
                    BecomeFriends(a, target);
                else
                {
                    target.Requests.Add(World.RequestFrom(a));
                    GS2CAddRequestSelfPlayerBaseInfo push = new GS2CAddRequestSelfPlayerBaseInfo();
                    push.InfoList.Add(World.RequestFrom(a));
                    target.Send(MsgDef.GS2CAddRequestSelfPlayerBaseInfo, push);
                }
            }
            s.Send(MsgDef.GS2CRequestAddFriendRet, new GS2CRequestAddFriendRet { RetCode = code });
        }

        static void BecomeFriends(Account a, Account b)
        {
            World.MakeFriends(a, b);
            foreach (Account[] pair in new[] { new[] { a, b }, new[] { b, a } })
            {
                GS2CAddFriendPlayerBaseInfo push = new GS2CAddFriendPlayerBaseInfo();
                push.InfoList.Add(FriendInfo(pair[0], pair[1]));
                pair[0].Send(MsgDef.GS2CAddFriendPlayerBaseInfo, push);
                Progress(pair[0], TASKTYPE.ACHIEVEMENT, 3);
            }
        }

        static void ProcessAddFriendRequest(Session s, C2GSProcessAddFriendRequest msg)
        {
            Account a = s.Account, from = World.ByOID(msg.StartRequestOID);
            if (a.Requests.RemoveAll(r => r.OID == msg.StartRequestOID) == 0)
                return;
            GS2CRemoveRequestSelfPlayerBaseInfo removed = new GS2CRemoveRequestSelfPlayerBaseInfo();
            removed.OIDList.Add(msg.StartRequestOID);
            s.Send(MsgDef.GS2CRemoveRequestSelfPlayerBaseInfo, removed);
            if (msg.AgreeFlag && from != null)
                BecomeFriends(a, from);
        }

        /// <summary>Shield, unshield, delete, remind, and the friend challenge and its cancel.</summary>
        static void ManageFriend(Session s, C2GSProcessManageFriends msg)
        {
            Account a = s.Account, friend = World.ByOID(msg.FrindOID);
            ManageFriendRetCode code = ManageFriendRetCode.Success;
            if (friend == null || !a.Friends.Contains(friend.OID))
                code = ManageFriendRetCode.NotExists;
            else if (msg.ManageType == ManageFriendType.Shield && !a.Shielded.Add(friend.OID))
                code = ManageFriendRetCode.HasShiled;
            else if (msg.ManageType == ManageFriendType.CancelShiled && !a.Shielded.Remove(friend.OID))
                code = ManageFriendRetCode.HasCancelShiled;
            else if (msg.ManageType == ManageFriendType.Delete)
            {
                a.Friends.Remove(friend.OID);
                friend.Friends.Remove(a.OID);
                a.Shielded.Remove(friend.OID);
                foreach (Account[] pair in new[] { new[] { a, friend }, new[] { friend, a } })
                {
                    GS2CRemoveFriendPlayerBaseInfo push = new GS2CRemoveFriendPlayerBaseInfo();
                    push.OIDList.Add(pair[1].OID);
                    pair[0].Send(MsgDef.GS2CRemoveFriendPlayerBaseInfo, push);
                }
            }
            else if (msg.ManageType == ManageFriendType.BattleWithFriend)
            {
                if (!friend.Online)
                    code = ManageFriendRetCode.FriendOffline;
                else if (friend.Room != null || friend.Waiting != 0 || (friend.Challenged != null && Clock.Now < friend.ChallengeEnd) || a.Room != null)
                    code = ManageFriendRetCode.FriendBusy;
                else
                {
                    a.Challenged = friend.OID;
                    a.ChallengeEnd = Clock.Now + Config.Game.FriendRequestTimeout;
                    friend.Send(MsgDef.GS2CBattleWithFriendRequest, new GS2CBattleWithFriendRequest { RequestOID = a.OID });
                    return; // the challenger is answered when the friend answers (Pvp.AnswerChallenge)
                }
            }
            else if (msg.ManageType == ManageFriendType.CancelBattleWithFriend && a.Challenged == friend.OID)
            {
                a.Challenged = null;
                friend.Send(MsgDef.GS2CCancelBattleWithFriendRequest, new GS2CCancelBattleWithFriendRequest { RequestOID = a.OID });
            }
            s.Send(MsgDef.GS2CProcessManageFriendsRet, new GS2CProcessManageFriendsRet { RetCode = code, ManageType = msg.ManageType, FrindOID = msg.FrindOID });
        }

        /// <summary>The next guide: the lowest GuideID of the guide table above the last finished one, 0 when none is left.</summary>
        public static int NextGuide(Account a)
        {
            return Config.Tables.GuideManager.Select(g => g.GuideID).Where(id => id > a.GuideFinished).DefaultIfEmpty(0).Min();
        }

        /// <summary>
        /// A guide's reward, once per guide: the guide reward row named by RewardID, else the
        /// guide type row of the guide. The exp is pushed with the guide-reward source even when
        /// it is 0, as that tells the guide its reward came.
        /// </summary>
        static void GuideReward(Session s, C2GSRequestGuideReward msg)
        {
            Account a = s.Account;
            GuideRewardType row = Config.Tables.GuideRewardTypeManager.Find(r => r.ID == msg.RewardID);
            GuideType type = Config.Tables.GuideTypeManager.Find(r => r.ID == msg.GuideID);
            int money = row != null ? row.RewardMoney : type != null ? type.RewardMoney : 0;
            int exp = row != null ? row.RewardExp : type != null ? type.RewardExp : 0;
            if (!a.GuideRewarded.Add(msg.GuideID))
                money = exp = 0;
            AddMoney(a, money, SOURCETYPE.GuideReward);
            if (exp > 0)
                AddExp(a, exp, SOURCETYPE.GuideReward);
            else
                a.Send(MsgDef.GS2CAttrUpdate, new GS2CAttrUpdate { RoleOID = a.OID, AttrType = ROLEATTRTYPE.EXP, AttrValue = a.Exp, SoureType = SOURCETYPE.GuideReward });
            s.Send(MsgDef.GS2CGuideRewardRet, new GS2CGuideRewardRet { GuideID = msg.GuideID, RewardMoney = money, RewardExp = exp });
        }

        public static int Total(BattleScoresData scores)
        {
            return scores == null ? 0 : scores.BaseScores + scores.ObstructRivalScores + scores.AdditionalRewardScores;
        }

        /// <summary>
        /// A PvE battle's result: the PvE reward row of the mode and score range (its win part
        /// only on a win), and on a stage won the stage's own rewards, the first time passing the
        /// stage. Nothing for a surrender. The rewards and any level-up go out before the result,
        /// which the client then holds behind the level-up panel.
        /// </summary>
        static void PveAccount(Session s, C2GSRequestPveAccount msg)
        {
            Account a = s.Account;
            int score = Total(msg.PlayerScoresData), money = 0, exp = 0;
            bool win = msg.IsWin && !msg.IsPlayerSurrender;
            if (!msg.IsPlayerSurrender)
            {
                foreach (PveRewardType row in Config.Tables.PveRewardTypeManager.Where(r => r.PveBattleMode == (int)msg.BattleMode && r.StartScore <= score && score <= r.EndScore))
                {
                    money += row.ScoreRewardMoney + (win ? row.WinRewardMoney : 0);
                    exp += row.ScoreRewardExp + (win ? row.WinRewardExp : 0);
                }
            }
            PveStageType stage = Config.Tables.PveStageTypeManager.Find(r => r.ID == msg.StageID);
            if (msg.BattleMode == PveBattleMode.Mode_Stage && stage != null && win)
            {
                money += stage.RewardMoney;
                exp += stage.RewardExp;
                if (!a.PassedStages.Contains(stage.ID))
                {
                    a.PassedStages.Add(stage.ID);
                    s.Send(MsgDef.GS2CAddPassedStage, new GS2CAddPassedStage { PassedStageID = stage.ID });
                    Progress(a, TASKTYPE.ACHIEVEMENT, 2);
                }
            }
            Progress(a, TASKTYPE.DAILY, 1);
            if (win)
                Progress(a, TASKTYPE.ACHIEVEMENT, 1);
            AddMoney(a, money, msg.BattleMode == PveBattleMode.Mode_Stage ? SOURCETYPE.PveMode_Stage : SOURCETYPE.PveMode_SimulatedConfrontation);
            AddExp(a, exp, msg.BattleMode == PveBattleMode.Mode_Stage ? SOURCETYPE.PveMode_Stage : SOURCETYPE.PveMode_SimulatedConfrontation);
            s.Send(MsgDef.GS2CRequestPveAccountRet, new GS2CRequestPveAccountRet
            {
                BattleMode = msg.BattleMode, IsWin = msg.IsWin, PlayerScoresData = msg.PlayerScoresData ?? new BattleScoresData(),
                ComputerScoresData = msg.ComputerScoresData ?? new BattleScoresData(), RewardExp = exp, RewardMoney = money
            });
        }
    }
}
