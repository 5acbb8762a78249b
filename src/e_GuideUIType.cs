/// <summary>
/// None is the implicit zero; the 23 panels after it take 1 to 23 in declaration order, so
/// reordering members changes their values.
/// </summary>
public enum e_GuideUIType
{
    None,
    HomeUI,
    PvpSelectPanel,
    DifficultySelectPanel,
    PveStagePanel,
    PvpPracticePanel,
    HelpPanel,
    ShopPanel,
    RankPanel,
    TaskPanel,
    StatusTipPanel,
    GrowLevTipPanel,
    BattlePanel,
    MailPanel,
    MailReadPanel,
    PurchasePanel,
    PveAccountPanel,
    PvpAccountPanel,
    PvpPracticeAccountPanel,
    RankDetailPanel,
    ScoreDetailPanel,
    SettingPanel,
    SharePanel,
    SigninPanel
}
