/// <summary>
/// Values are implicit, counted from None = 0 in declaration order: ToHomeUI is 20 and
/// PvpBattlePanel_ is 43. Inserting or moving a member renumbers every member after it.
/// </summary>
public enum e_GuideButtonType
{
    None,
    /// <summary>
    /// 金币爆发
    /// </summary>
    HomeUI_BattleListItem_PvpQuickBattle,
    /// <summary>
    /// 闯关挑战
    /// </summary>
    HomeUI_BattleListItem_PveSim,
    /// <summary>
    /// 时空洪流
    /// </summary>
    HomeUI_BattleListItem_PveStage,
    /// <summary>
    /// 快速试炼
    /// </summary>
    HomeUI_BattleListItem_PvpPractice,
    /// <summary>
    /// 商城
    /// </summary>
    HomeUI_Shop,
    /// <summary>
    /// 排行榜
    /// </summary>
    HomeUI_Rank,
    /// <summary>
    /// 任务
    /// </summary>
    HomeUI_Task,
    /// <summary>
    /// 白银场
    /// </summary>
    PvpSelectPanel_Primary,
    /// <summary>
    /// 黄金场
    /// </summary>
    PvpSelectPanel_Senior,
    /// <summary>
    /// 简单
    /// </summary>
    DifficultySelectPanel_Easy,
    /// <summary>
    /// 普通
    /// </summary>
    DifficultySelectPanel_Middle,
    /// <summary>
    /// 困难
    /// </summary>
    DifficultySelectPanel_Hard,
    /// <summary>
    /// 关卡列表中的节点
    /// </summary>
    PveStagePanel_StageItem,
    /// <summary>
    /// 开始练习
    /// </summary>
    PvpPracticePanel_StartPractice,
    /// <summary>
    /// 闯关挑战结算面板
    /// </summary>
    PveAccountPanel_Quit,
    /// <summary>
    /// 金币爆发结算面板
    /// </summary>
    PvpAccountPanel_Quit,
    /// <summary>
    /// 快速试炼结算面板
    /// </summary>
    PvpPracticeAccountPanel_Quit,
    /// <summary>
    /// 任务面板成就任务tab
    /// </summary>
    TaskPanel_TabAchievement,
    /// <summary>
    /// 金币标签
    /// </summary>
    ShopPanel_TabMoney,
    /// <summary>
    /// 全部界面返回到HomeUI
    /// </summary>
    ToHomeUI,
    /// <summary>
    /// 敏捷 "HelpPanel"
    /// </summary>
    ToHomeUI_HelpPanel,
    /// <summary>
    /// ToHomeUI_ShopPanel is 22; the ToHomeUI_ members run from 20 to 41.
    /// </summary>
    ToHomeUI_ShopPanel,
    /// <summary>
    /// 敏捷 RankPanel
    /// </summary>
    ToHomeUI_RankPanel,
    /// <summary>
    /// 敏捷 TaskPanel
    /// </summary>
    ToHomeUI_TaskPanel,
    /// <summary>
    /// 敏捷 PvpSelectPanel
    /// </summary>
    ToHomeUI_PvpSelectPanel_,
    /// <summary>
    /// 敏捷 DifficultySelectPanel
    /// </summary>
    ToHomeUI_DifficultySelectPanel,
    /// <summary>
    /// 敏捷 PveStagePanel
    /// </summary>
    ToHomeUI_PveStagePanel,
    ToHomeUI_PvpPracticePanel,
    ToHomeUI_PvpPracticeAccountPanel,
    ToHomeUI_GrowLevTipPanel,
    /// <summary>
    /// 临时战斗界面
    /// </summary>
    ToHomeUI_BattlePanel,
    ToHomeUI_MailPanel,
    ToHomeUI_MailReadPanel,
    /// <summary>
    /// 购买界面
    /// </summary>
    ToHomeUI_PurchasePanel,
    ToHomeUI_PveAccountPanel,
    ToHomeUI_RankDetailPanel,
    ToHomeUI_ScoreDetailPanel,
    ToHomeUI_SettingPanel,
    ToHomeUI_SharePanel,
    ToHomeUI_SigninPanel,
    /// <summary>
    /// ToHomeUI_StatusTipPanel, value 41, ends the ToHomeUI_ run.
    /// </summary>
    ToHomeUI_StatusTipPanel,
    /// <summary>
    /// 战斗界面返回主界面
    /// </summary>
    PveBattlePanel_,
    /// <summary>
    /// Last member, value 43. Appending after it leaves existing values unchanged.
    /// </summary>
    PvpBattlePanel_
}
