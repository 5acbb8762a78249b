/*
 * Keeps one shared battle state for a two-side match, with a BattleActor for Red and one for Blue,
 * plus battle-wide flags such as game start, freeze time, current turn and item use. Most methods
 * look up the actor for the given camp and forward the call to it. Self and rival lookups both
 * start from SelfCamp_, so SetSelfCamp must run before them. The current game mode decides which
 * game-over rule applies. In PVE, each placed board is recorded and later converted into request
 * data.
 */
using UnityEngine;
using System.Collections.Generic;
using pb;
public class BattleActorManager
{
    /// <summary>
    /// A static field creates one instance when the class is first used, and its state carries over
    /// from board to board; ResetForNextBoard clears only part of it.
    /// </summary>
    public static BattleActorManager Instance = new BattleActorManager();
    bool IsGameStart_ = false;
    e_Camp SelfCamp_;
    bool IsFreezonTime_ = false;
    bool UseFirstAttack_ = false;
    bool UseMoneyGain_ = false;
    bool RivalUseMoneyGain_ = false;
    /// <summary>
    /// Only Red and Blue are ever added, in the constructor. An unguarded lookup with any other
    /// camp throws KeyNotFoundException. The few methods that check ContainsKey return null or
    /// false, or do nothing, instead.
    /// </summary>
    Dictionary<e_Camp, BattleActor> MapActor_ = new Dictionary<e_Camp, BattleActor>();
    e_GameMode CurGameMode_ = e_GameMode.Pve;
    /// <summary>
    /// Maps an item type to whether it is currently flagged as in use. Entries are added or
    /// overwritten by SetItemsUsingList and read as a whole by CanUseClearItem.
    /// </summary>
    Dictionary<e_ItemType, bool> ItemsUsingList_ = new Dictionary<e_ItemType, bool>();

    bool IsUsingTipsItem_ = false;

    e_Camp CurTurn_;

    /// <summary>
    /// Holds every board placed during the current PVE board, in placement order. ResetForNextBoard
    /// empties it and GetPveSimPlacedBoardListData reads it.
    /// </summary>
    List<PlacedBoardData> PveHasPlacedBoardList_ = new List<PlacedBoardData>();

    public BattleActorManager()
    {
        MapActor_.Add(e_Camp.Red, new BattleActor(e_Camp.Red, e_Faction.None));
        MapActor_.Add(e_Camp.Blue, new BattleActor(e_Camp.Blue, e_Faction.None));
    }

    //重开，开始新一轮Board
    public void ResetForNextBoard(e_GameMode gameMode)
    {
        // Only this list, both actors and the block grid are reset. Game start, freeze time, the
        // first-attack and money-gain flags, item-use entries, tips use, current turn and self
        // camp all keep their values.
        PveHasPlacedBoardList_.Clear();

        foreach (var actor in MapActor_)
        {
            actor.Value.ResetForNextBoard();
        }
        BlockGirdManager.Instance.ResetForNextBoard();

        CurGameMode_ = gameMode;
    }

    public void SetCurGameModeByGuideWithItem()
    {
        CurGameMode_ = e_GameMode.GuideWithItem;
    }

    public void SetFaction(e_Camp camp, e_Faction faction)
    {
        MapActor_[camp].SetFaction(faction);
    }

    public void SetSelfCamp(e_Camp camp)
    {
        SelfCamp_ = camp;
    }

    public void AddBoardFrame(e_Camp camp, BoardFrame boardFrame)
    {
        MapActor_[camp].AddBoardFrame(boardFrame);
    }

    public List<BoardFrame> GetBoardFrameList(e_Camp camp)
    {
        return MapActor_[camp].GetBoardFrameList();
    }

    public void RemoveBoardFrame(e_Camp camp, e_ShapeType shapeType)
    {
        e_Camp selfCamp = SelfCamp_;
        // The actor is told whether the removed frame belongs to the local player's own camp,
        // compared against SelfCamp_ as it stands now.
        bool isSelf = selfCamp == camp;
        MapActor_[camp].RemoveBoardFrame(shapeType, isSelf);
    }

    public int GetRemainBoardFrameCount(e_Camp camp)
    {
        return MapActor_[camp].GetBoardFrameCount();
    }

    public List<BoardData> GetRemainBoardDataList(e_Camp camp)
    {
        return MapActor_[camp].GetRemainBoardDataList();
    }

    public BoardFrame GetBoardFrame(e_Camp camp, e_ShapeType shapeType)
    {
        return MapActor_[camp].GetBoardFrame(shapeType);
    }

    public void ClearBoardFrameList(e_Camp camp)
    {
        MapActor_[camp].ClearBoardFrame();
    }

    public e_Faction GetFaction(e_Camp camp)
    {
        return MapActor_[camp].GetFaction();
    }

    public bool IsCampGameOver(e_Camp camp)
    {
        // Pve and GuideWithItem use the actor's PVE rule, and every other mode uses the PVP rule.
        if (CurGameMode_ == e_GameMode.Pve || CurGameMode_ == e_GameMode.GuideWithItem)
        {
            return MapActor_[camp].IsPveGameOver();
        }
        else
        {
            return MapActor_[camp].IsPvpGameOver();
        }
    }

    public bool IsCampNpcPlayer(e_Camp camp)
    {
        return MapActor_[camp].IsNpcPlayer();
    }

    public void SetGameOver(e_Camp camp, bool flag)
    {
        MapActor_[camp].SetGameOver(flag);
    }

    public void SetSurrender(e_Camp camp, bool isSurrender)
    {
        MapActor_[camp].SetSurrender(isSurrender);
    }

    public bool IsSurrender(e_Camp camp)
    {
        return MapActor_[camp].IsSurrender();
    }

    public BattleActor GetBattleActor(e_Camp camp)
    {
        if (!MapActor_.ContainsKey(camp))
        {
            // The missing camp is logged, but the lookup below still runs and then throws
            // KeyNotFoundException.
            GameLog.LogError("camp:" + camp);
        }
        return MapActor_[camp];
    }
    //return SelfCamp
    public e_Camp GetSelfCamp()
    {
        return SelfCamp_;
    }
    public e_Faction GetSelfFaction()
    {
        e_Camp camp = this.GetSelfCamp();
        return MapActor_[camp].GetFaction();
    }
    //return OppenonentCamp
    public e_Camp GetRivalCamp()
    {
        // Always the other of the two camps; for example, a SelfCamp_ of Red gives Blue.
        return GetOppenonentCamp(SelfCamp_);
    }

    public e_Camp GetOppenonentCamp(e_Camp camp)
    {
        // Any value other than Blue, including an unset camp, maps to Blue.
        return camp == e_Camp.Blue ? e_Camp.Red : e_Camp.Blue;
    }

    public BoardData GetAIBoardData(e_Camp camp, e_Difficulty difficulty)
    {
        return MapActor_[camp].GetAIBoardData(difficulty);
    }

    public void UpdatePvpBattleStatus(e_Camp camp, PvpBattleStatus status)
    {
        // Status updates for an unknown camp are dropped silently rather than throwing.
        if (MapActor_.ContainsKey(camp))
        {
            MapActor_[camp].UpdatePvpBattleStatus(status);
        }
    }

    public PvpBattleStatus GetPvpBattleStatus(e_Camp camp)
    {
        return MapActor_[camp].GetPvpBattleStatus();
    }

    public bool IsSelfGameOver()
    {
        return IsCampGameOver(SelfCamp_);
    }

    public bool IsRivalGameOver()
    {
        e_Camp camp = GetRivalCamp();
        return IsCampGameOver(camp);
    }

    public bool IsRivalNpcPlayer()
    {
        e_Camp camp = GetRivalCamp();
        return IsCampNpcPlayer(camp);
    }

    public void UpdateScoresData(e_Camp camp, BattleScoresData scoresData)
    {
        MapActor_[camp].UpdateScoresData(scoresData);
    }

    public int GetScores(e_Camp camp)
    {
        return MapActor_[camp].GetScores();
    }

    public void InitPlayerInfo(e_Camp camp, RivalPlayerInfo info)
    {
        MapActor_[camp].InitPlayerInfo(info);
    }

    public string GetRivalOID()
    {
        e_Camp camp = GetRivalCamp();

        return MapActor_[camp].GetOID();
    }

    public string GetRivalName()
    {
        e_Camp camp = GetRivalCamp();

        return MapActor_[camp].GetName();
    }

    public int GetRivalLev()
    {
        e_Camp camp = GetRivalCamp();
        return MapActor_[camp].GetLev();
    }

    public string GetRivalHeadIcon()
    {
        e_Camp camp = GetRivalCamp();
        return MapActor_[camp].GetHeadIcon();
    }

    public void SetSelectBoardFrame(e_Camp camp, BoardFrame boardFrame)
    {
        MapActor_[camp].SetSelectBoardFrame(boardFrame);
    }

    public bool GetFreezonTime()
    {
        return IsFreezonTime_;
    }

    public void SetFreezonTime(bool freezon)
    {
        IsFreezonTime_ = freezon;
    }

    public bool GetGameStart()
    {
        return IsGameStart_;
    }

    public void SetGameStart(bool gameStart)
    {
        IsGameStart_ = gameStart;
    }

    public Dictionary<e_Camp, BattleActor> GetMapActor()
    {
        return MapActor_;
    }

    public List<BoardFrame> GetSelfFreezonBoardFrame()
    {
        // Returns null, not an empty list, when the self camp has no actor. IsFreezonBoard depends
        // on that null.
        if (!MapActor_.ContainsKey(SelfCamp_))
        {
            return null;
        }
        List<BoardFrame> list = MapActor_[SelfCamp_].GetBoardFrameList();

        // A new list is built on each call, so callers can change it without touching the actor's
        // frames.
        List<BoardFrame> listRet = new List<BoardFrame>();

        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].GetFreezon())
            {
                listRet.Add(list[i]);
            }
        }
        return listRet;
    }

    public bool IsFreezonBoard(e_ShapeType shape)
    {
        List<BoardFrame> list = GetSelfFreezonBoardFrame();
        if (null == list)
        {
            return false;
        }

        for (int i = 0; i < list.Count; ++i)
        {
            // Returns true on the first frozen frame with a matching shape. False covers a missing
            // self actor and an empty frozen list.
            if (list[i] != null && list[i].GetShapeType() == shape)
            {
                return true;
            }
        }
        return false;
    }

    public bool GetUseFirstAttack()
    {
        return UseFirstAttack_;
    }

    public void SetUseFirstAttack(bool value)
    {
        UseFirstAttack_ = value;
    }

    public bool GetUseMoneyGain()
    {
        return UseMoneyGain_;
    }

    public void SetUseMoneyGain(bool value)
    {
        UseMoneyGain_ = value;
    }

    public void SetRivalUseMoneyGain(bool value)
    {
        RivalUseMoneyGain_ = value;
    }

    public bool GetRivalUseMoneyGain()
    {
        return RivalUseMoneyGain_;
    }

    public e_GameMode GetCurGameMode()
    {
        return CurGameMode_;
    }

    public void SetItemsUsingList(e_ItemType itemtype, bool isUsing)
    {
        // Works as an upsert, so setting the same item type twice keeps one entry with the latest
        // value.
        if (ItemsUsingList_.ContainsKey(itemtype))
        {
            ItemsUsingList_[itemtype] = isUsing;
        }
        else
        {
            ItemsUsingList_.Add(itemtype, isUsing);
        }
    }

    public bool CanUseClearItem()
    {
        // True as soon as any item type is flagged in use. An empty map, or all entries false,
        // gives false.
        foreach (var it in ItemsUsingList_.Keys)
        {
            if (ItemsUsingList_[it])
            {
                return true;
            }
        }
        return false;
    }

    public void SetCurTurn(e_Camp camp)
    {
        CurTurn_ = camp;
    }

    public e_Camp GetCurTurn()
    {
        return CurTurn_;
    }

    public void AddPvePlacedBoard(e_Camp camp, e_ShapeType shapeType, List<Block> list)
    {
        PlacedBoardData placedBoard = new PlacedBoardData();
        placedBoard.Camp_ = camp;
        placedBoard.ShapeType_ = shapeType;
        // Keeps a reference to the caller's list rather than a copy, so later changes to that list
        // show up in this record.
        placedBoard.AttackedBlockList_ = list;
        PveHasPlacedBoardList_.Add(placedBoard);
    }

    public List<C2GSRequestPveAccount.PveBattleData> GetPveSimPlacedBoardListData()
    {
        List<C2GSRequestPveAccount.PveBattleData> list = new List<C2GSRequestPveAccount.PveBattleData>();
        for (int i = 0; i < PveHasPlacedBoardList_.Count; ++i)
        {
            PlacedBoardData placedBoard = PveHasPlacedBoardList_[i];

            C2GSRequestPveAccount.PveBattleData pData = new C2GSRequestPveAccount.PveBattleData();
            // Camp is cast to PvpCamp by its underlying enum value, and shape type is sent as its
            // int value.
            pData.Camp = (PvpCamp)placedBoard.Camp_;
            pData.ShapeType = (int)placedBoard.ShapeType_;
            // Each attacked block is reduced to its row and column, in list order.
            for (int j = 0; j < placedBoard.AttackedBlockList_.Count; ++j)
            {
                BlockData blockData = new BlockData();
                blockData.Row = placedBoard.AttackedBlockList_[j].GetRow();
                blockData.Column = placedBoard.AttackedBlockList_[j].GetColumn();
                pData.BlockList.Add(blockData);
            }
            list.Add(pData);
        }

        return list;
    }

    //pve  空白板 mess
    public void AddMessInitBoardShapeTypeList(e_Camp camp, e_ShapeType shape)
    {
        // Unknown camps are ignored here, and the getter below returns null for them.
        if(MapActor_.ContainsKey(camp))
        {
            MapActor_[camp].AddPveMessInitBoardShapeTypeList(shape);
        }
    }
    public List<e_ShapeType> GetPveMessInitBoardShapeTypeList(e_Camp camp)
    {
        if (MapActor_.ContainsKey(camp))
        {
            return MapActor_[camp].GetPveMessInitBoardShapeTypeList();
        }
        return null;
    }

    public void SetIsUsingTipsItem(bool value)
    {
        IsUsingTipsItem_ = value;
    }

    public bool GetIsUsingTipsItem()
    {
        return IsUsingTipsItem_;
    }
}

/// <summary>
/// One PVE placement: the camp that placed it, the shape, and the blocks it hit. Filled by
/// AddPvePlacedBoard.
/// </summary>
public class PlacedBoardData
{
    public e_Camp Camp_;
    public e_ShapeType ShapeType_;
    public List<Block> AttackedBlockList_ = new List<Block>();
};
