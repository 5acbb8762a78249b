/// <summary>
/// Ids are grouped in thousands by name prefix: 1000s HomeUI, 2000s BattlePanel, 3000s
/// DifficultyChoose, 4000s TaskPanel, 5000s ShopPanel, 6000s ShopPurchasePanel. Between Board00 at
/// 2001 and Board1313 at 2196, and between BoardFrame0 at 2201 and BoardFrame20 at 2221, no values
/// are named. Zero matches no member.
/// </summary>
public enum eGuideComponentID
{
    HomeUI_PveSim = 1001,
    HomeUI_PveSim2 = 1002,
    HomeUI_PvPPrimary = 1003,
    HomeUI_PVEStage = 1004,
    HomeUI_PvPSenior = 1005,
    HomeUI_TaskEnter = 1006,
    HomeUI_ShopEnter = 1007,
    HomeUI_PvPPrimary2 = 1008,
    BattlePanel_Board00 = 2001,
    BattlePanel_Board1313 = 2196,
    BattlePanel_FlipBtnUp = 2197,
    BattlePanel_FlipBtnDown = 2198,
    BattlePanel_FlipBtnLeft = 2199,
    BattlePanel_FlipBtnRight = 2200,
    BattlePanel_BoardFrame0 = 2201,
    BattlePanel_BoardFrame20 = 2221,
    BattlePanel_GirdContainer = 2222,
    BattlePanel_SelfBoarFrameContainer = 2223,
    BattlePanel_Score = 2224,
    BattlePanel_BoardController = 2225,
    BattlePanel_Item = 2226,
    DifficultyChoose_Easy = 3001,
    DifficultyChoose_Middle = 3002,
    DifficultyChoose_Hard = 3003,
    TaskPanel_AchiveBtn = 4001,
    ShopPanel_GoldBtn = 5001,
    ShopPanel_PurchaseBtn1 = 5002,
    ShopPurchasePanel_PurchaseBtn = 6001
}
