/*
 * Wraps one daily sign-in reward config entry together with its display state. The state starts as
 * Cannot and is set by SigninDataManager from the player's sign-in count. SignSuccessToday moves
 * an entry from Wait to Finish and changes no other state.
 */
using pb;

public class SigninData
{
    private SignInReward TypeRef_;
    private e_SignState State_;

    private ItemType RewardItemType_;

    public SigninData(SignInReward pbData)
    {
        TypeRef_ = pbData;
        State_ = e_SignState.Cannot;

        // The reward item type is looked up only when both the item id and the count are positive.
        // Otherwise GetRewardItemType returns null.
        if (TypeRef_.ItemTypeID > 0 && TypeRef_.ItemCount > 0)
        {
            RewardItemType_ = DataConfigMgr.Instance.GetItemType(TypeRef_.ItemTypeID);
        }
    }

    public void SetState(e_SignState state)
    {
        if (state == State_)
        {
            return;
        }
        State_ = state;
    }

    /// <summary>
    /// The config Id serves as the day number. SigninDataManager queries rewards with days 1 up to
    /// the configured maximum.
    /// </summary>
    public int GetTimes()
    {
        return TypeRef_.Id;
    }

    public string GetTimesStr()
    {
        string strTimes = string.Format(EnvVariablesMgr.Instance.GetGameString(1093), GetTimes());

        return strTimes;
    }

    public e_SignState GetState()
    {
        return State_;
    }

    public int GetRewardMoney()
    {
        return TypeRef_.Money;
    }

    public ItemType GetRewardItemType()
    {
        return RewardItemType_;
    }

    public int GetRewardItemNum()
    {
        return TypeRef_.ItemCount;
    }

    /// <summary>
    /// Ignored unless the entry is in Wait, so an entry already in Finish or Cannot stays as it is.
    /// </summary>
    public void SignSuccessToday()
    {
        if (GetState() != e_SignState.Wait)
        {
            return;
        }

        State_ = e_SignState.Finish;
    }
}
