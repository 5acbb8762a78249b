/*
 * Holds the tutorial state: config steps grouped by guide ID, the current guide ID and its step
 * list, a step index and a text index, plus flags the battle tutorial reads and sets.
 * SetCurGuideID stores the ID in local storage and reloads CurGuideData_. GetCurSubGuideData and
 * GetNextSubGuideData then index that list with CurSubGuideDataIndex_. The board queries look only
 * at the first step of the current guide.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuideDataManager
{
    /// <summary>
    /// 当前引导的ID
    /// </summary>
    public int CurGuidingID_ = 1;

    /// <summary>
    /// 引导配置数据集
    /// </summary>
    private Dictionary<int, List<GuideDatas>> GuidConfigDataDict_ = new Dictionary<int, List<GuideDatas>>();

    /// <summary>
    /// 当前引导上卡的数据列表
    /// </summary>
    public List<GuideDatas> CurGuideData_ = null;

    /// <summary>
    /// 当前获取的分步操作引导的索引
    /// </summary>
    public int CurSubGuideDataIndex_ = 0;

    /// <summary>
    /// 当前的棋盘等级
    /// </summary>
    private int CurLimiteLevel_;

    /// <summary>
    /// 当前提示文字状态
    /// </summary>
    public int CurSubTextIndex_ = 0;

    /// <summary>
    ///  Todd功能hint
    /// </summary>
    public bool IsWaitingBattleOver_ = false;

    /// <summary>
    /// 保存当前TODDBoardController的状态
    /// </summary>
    public bool CurBoardControllerShownStatus_ = false;

    /// <summary>
    /// 如果棋盘中没有棋子了，提示自己玩家选棋子
    /// </summary>
    public bool IsFirstChooseBoard_ = false;

    /// <summary>
    /// 是否正在进行引导
    /// </summary>
    public bool IsGuiding_ = false;

    /// <summary>
    /// 是否第一次开始引导,用于解决回合结束时开始引导时决定是否开启第一个棋盘协程的问题
    /// </summary>
    public bool StartingGuiding_ = false;

    /// <summary>
    /// 是否获取完引导战斗的奖励了
    /// </summary>
    public bool HasGetGuideBattleReward_ = false;

    /// <summary>
    /// 引导对战结束之后特清理棋盘的一个协程结束标记
    /// </summary>
    public bool IsWaitingEnsureGuideBattleOver_ = false;

    /// <summary>
    /// 第一次打引导战斗，需要显示成长影响界面
    /// </summary>
    public bool IsNeedShowGrowLevUI_ = false;


    /// <summary>
    /// 用于显示胜利页面的奖励金
    /// </summary>
    public int GuideBattlerRewardMoney_ = 0;

    /// <summary>
    /// 用于显示胜利页面的经验
    /// </summary>
    public int GuideBattlerRewardExp_ = 0;

    /// <summary>
    /// 回合指引使用道具的自己回合数
    /// </summary>
    public int GuideWithItemSelfRound_ = 0;

    /// <summary>
    /// 回合指引使用道具的对手回合数
    /// </summary>
    public int GuideWithItemRivalRound_ = 0;

    /// <summary>
    /// 回合指引是否有特殊的特殊条件功能
    /// </summary>
    public bool WaitingUseItem_ = false;

    /// <summary>
    /// 是否暂停新手引导战斗
    /// </summary>
    public bool IsPuasingBattle_ = false;

    /// <summary>
    /// 是否获得新手引导副本的胜利
    /// </summary>
    public bool IsWin_ = false;

    /// <summary>
    /// All three start true and are only stored here for other code to read and set.
    /// </summary>
    public bool CanDrag_ = true;
    public bool CanRotate_ = true;
    public bool CanFlip_ = true;

    public string RivalName_ = "电脑";

    public GuideDataManager()
    {
    }
    /// <summary>
    /// Steps sharing a GuideID are appended in load order, so the list index is the step order as
    /// the config was read; the first record for an ID creates its list.
    /// </summary>
    public void AddGuidCongifData(pb.Guide configData)
    {
        int id = configData.GuideID;
        if (!GuidConfigDataDict_.ContainsKey(id))
        {
            List<GuideDatas> datas = new List<GuideDatas>();
            datas.Add(new GuideDatas(configData));
            GuidConfigDataDict_.Add(id, datas);
        }
        else
        {
            GuidConfigDataDict_[id].Add(new GuideDatas(configData));
        }
    }
    /// <summary>
    /// 通过引导的ID获取不同分步骤的指引配表数据
    /// </summary>
    /// <param name="id">引导的ID</param>
    /// <returns></returns>
    public List<GuideDatas> GetGuideConfigDataByGuideID(int id)
    {
        if (GuidConfigDataDict_.ContainsKey(id))
        {
            return GuidConfigDataDict_[id];
        }
        else
        {
            // Null for an unknown ID; SetCurGuideID passes this straight into CurGuideData_.
            return null;
        }
    }

    /// <summary>
    /// 该阶段引导的棋盘上ue该有棋子,如果引导阶段需要棋盘就表示该阶段有战斗引导
    /// </summary>
    /// <returns></returns>
    //不等0就需要战斗引导的意思
    public bool NeedBattleGuide()
    {
        if (GuidConfigDataDict_.ContainsKey(CurGuidingID_))
        {
            List<GuideDatas> datas = GuidConfigDataDict_[CurGuidingID_]; //(初始是1)
            // Only the first step decides: its BoardIDList must be non-empty and not "0", the same
            // rule GuideDatas uses before parsing a board.
            if (datas.Count > 0 && datas[0] != null && !string.IsNullOrEmpty(datas[0].GetConfigData().BoardIDList) && datas[0].GetConfigData().BoardIDList != "0")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取配表中预设的棋子数据集,列表中的棋子已经按照是正序排序
    /// </summary>
    /// <returns></returns>
    public List<e_ShapeType> GetSelfBoardShapeList()
    {
        // The dictionary is indexed without a check, so CurGuidingID_ must have config. The first
        // step must also use the '|' board form, the only form that fills the per-camp lists.
        List<GuideDatas> datas = GuidConfigDataDict_[CurGuidingID_];
        if (datas.Count > 0 && datas[0] != null)
        {
            return datas[0].GetBoardShapeListByCamp(e_Camp.Blue);
        }
        return null;
    }

    /// <summary>
    /// 获取配表中预设的棋子数据集
    /// </summary>
    /// <returns></returns>
    public List<e_ShapeType> GetRivalBoardShapeList()
    {
        // Same preconditions as GetSelfBoardShapeList, reading the Red camp instead of Blue.
        List<GuideDatas> datas = GuidConfigDataDict_[CurGuidingID_];
        if (datas.Count > 0 && datas[0] != null)
        {
            return datas[0].GetBoardShapeListByCamp(e_Camp.Red);
        }
        return null;
    }

    /// <summary>
    /// 设置指引ID并保存到存储文件
    /// </summary>
    /// <param name="id"></param>
    public void SetCurGuideID(int id)
    {

        CurGuidingID_ = id;
        // The ID is saved before the step list is reloaded; CurSubGuideDataIndex_ and
        // CurSubTextIndex_ are not reset here.
        LocalStorage.Instance.SaveRecord("GuideID", CurGuidingID_.ToString(), false);

        CurGuideData_ = GetGuideConfigDataByGuideID(CurGuidingID_);
    }

    /// <summary>
    /// 获取当前所有分步中最新开始的分步操作
    /// </summary>
    /// <returns></returns>
    public GuideDatas GetCurSubGuideData()
    {
        // After the battle reward, the step before the index is returned, so the index must be at
        // least 1 here; for example, an index of 3 returns element 2. No bounds check applies on
        // this path.
        if (HasGetGuideBattleReward_ && CurGuideData_ != null)
        {
            return CurGuideData_[CurSubGuideDataIndex_ - 1];
        }
        //这里是通过标记位设置当前引导的索引
        if (CurGuideData_ != null && CurSubGuideDataIndex_ < CurGuideData_.Count)
        {
            return CurGuideData_[CurSubGuideDataIndex_];
        }
        return null;
    }

    /// <summary>
    /// 获取下一步操作的指引
    /// </summary>
    /// <returns></returns>
    public GuideDatas GetNextSubGuideData()
    {
        // Returns null when the current step is the last one or no guide is loaded.
        if (CurGuideData_ != null && CurSubGuideDataIndex_ + 1 < CurGuideData_.Count)
        {
            return CurGuideData_[CurSubGuideDataIndex_ + 1];
        }
        return null;
    }

    /// <summary>
    /// 设置当前棋盘等级
    /// </summary>
    /// <param name="lev">棋盘等级</param>
    public void SetCurLimiteLevel(int lev)
    {
        // Only stored; in this class nothing but GetCurLimiteLevel reads it.
        CurLimiteLevel_ = lev;
    }
    /// <summary>
    /// 获取当前棋盘等级
    /// </summary>
    /// <returns>当前棋盘等级</returns>
    public int GetCurLimiteLevel()
    {
        return CurLimiteLevel_;
    }
    public void ClearAllData()
    {

    }
}
