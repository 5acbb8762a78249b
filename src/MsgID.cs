/// <summary>
/// Ids of the requests Player and IOSBuyer send to the game server, as ints for SendToGS. Each is
/// the MsgDef id of the message it carries.
/// </summary>
public static class MsgID
{
    /// <summary>
    /// As constants, these values are fixed when the program is built from the current MsgDef
    /// numbering, so a renumbered MsgDef only takes effect after a rebuild; renaming a constant
    /// here changes no id sent.
    /// </summary>
    public const int MsgID_C2GS_Login = (int)MsgDef.C2GSLogin;
    public const int MsgID_TestAddExp = (int)MsgDef.C2GSTestAddExp;
    /// <summary>
    /// The constant's name need not match its MsgDef member: the sign-in request goes out as
    /// C2GSSignInReward.
    /// </summary>
    public const int MsgID_REQUEST_SIGNIN = (int)MsgDef.C2GSSignInReward;
    public const int MsgID_C2GS_Request_Name = (int)MsgDef.C2GSRequestName;
    public const int MsgID_C2GSUpdatePlayerIcon = (int)MsgDef.C2GSUpdatePlayerIcon;
    public const int MsgID_C2GSShowExpression = (int)MsgDef.C2GSShowExpression;
    public const int MsgID_C2GSExchangeGiftsCode = (int)MsgDef.C2GSExchangeGiftsCode;
    public const int MsgID_C2GSPvpBattleStatus = (int)MsgDef.C2GSPvpBattleStatus;
    public const int MsgID_PVP_Attack = (int)MsgDef.C2GSPvpAttack;
    public const int MsgID_REQUEST_RANK_LIST = (int)MsgDef.C2GSRequestRankList;
    /// <summary>
    /// Task rewards are asked for with C2GSReceiveTaskReward.
    /// </summary>
    public const int MsgID_REQUEST_TASK_REWARD = (int)MsgDef.C2GSReceiveTaskReward;
    /// <summary>
    /// Buying an item is sent as C2GSPurchaseCommodity.
    /// </summary>
    public const int MsgID_BuyItem = (int)MsgDef.C2GSPurchaseCommodity;
    public const int MsgID_UseItem = (int)MsgDef.C2GSUseItem;
    public const int MsgID_RequestPveAccount = (int)MsgDef.C2GSRequestPveAccount;
    public const int MsgID_ReadMail = (int)MsgDef.C2GSReadMail;
    public const int MsgID_ReceiveAppendix = (int)MsgDef.C2GSReceiveAppendix;
    public const int MsgID_DeleteMail = (int)MsgDef.C2GSDeleteMail;
    public const int MsgID_VerifyStoreItem = (int)MsgDef.C2GSVerifyStoreItem;
    public const int MsgID_BuyStoreItemFailed = (int)MsgDef.C2GSBuyStoreItemFailed;
}
