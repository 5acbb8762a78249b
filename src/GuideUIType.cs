/// <summary>
/// What a guide sub-step shows; pb.Guide.UIType holds these values (GuideMask.UpdateUIByUIType).
/// 0 is no type, which closes the guide.
/// </summary>
public enum GuideUIType
{
    Dialog = 1,
    ArrowMaskDesc = 2,
    FingerMaskDesc = 3,
    MaskAndDesc = 4,
    OnlyMoveBoardController = 5,
    UnLockBoardController = 6,
    ComputerPlaceBoard = 7,
    OnlyRotateBoardController = 8,
    UnLockBoardControllerFlip = 9,
    PlayerFree = 10,
    BattleOver = 11,
    ShineCombinePoint = 12,
    WaingBattleOver = 13,
    Waiting = 14,
    UseItem = 15,
    PuaseBattle = 16,
    CloseBattleItemEffect = 17
}
