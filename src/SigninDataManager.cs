/*
 * Tracks the player's daily sign-in progress. UpdateSignInInfo works out whether the player
 * already signed in today and rebuilds one SigninData per configured day. Sign sends the request
 * only for an entry in Wait. SignSuccess marks today as signed and moves that entry to Finish.
 */
using System;
using pb;
using dordetec;
using System.Collections.Generic;

public class SigninDataManager
{
    private List<SigninData> SignList_ = new List<SigninData>();
    private int LastTimes_;

    private Boolean IsSignToday_;

    /// <summary>
    /// Example with 7 maximum days, lastTimes 3 and no sign-in today: days 1 to 3 are Finish, day 4
    /// is Wait, and days 5 to 7 are Cannot. If today is already signed, day 4 stays Cannot. Days
    /// with no reward config are skipped, so the list can be shorter than the maximum.
    /// </summary>
    public void UpdateSignInInfo(int lastTimes, long lastSigninDate)
    {
        LastTimes_ = lastTimes;
        // Must run before the loop, because the Wait state depends on IsSignToday.
        UpdateIsSginToday(lastSigninDate);

        int maxSigninDays = GameConfig.Instance.GetMaxSigninDays();
        SignList_.Clear();

        for (int i = 0; i < maxSigninDays; ++i)
        {
            int times = i+1;
            SignInReward reward = DataConfigMgr.Instance.QuerySignInReward(times);
            if (null == reward)
            {
                continue;
            }
            SigninData data = new SigninData(reward);
            data.SetState(e_SignState.Cannot);
            if (times <= LastTimes_)
            {
                data.SetState(e_SignState.Finish);
            }
            else if (times == LastTimes_ + 1 && !IsSignToday())
            {
                data.SetState(e_SignState.Wait);
            }

            SignList_.Add(data);
        }
    }

    public List<SigninData> GetSignList()
    {
        return SignList_;
    }

    public Boolean IsSignToday()
    {
        return IsSignToday_;
    }

    public void UpdateIsSginToday(long lastSigninDate)
    {
        long tick = GameLogic.Instance.GetCurTick();
        DateTime dt = new DateTime(1970, 1, 1);
        // Treats the tick as seconds since 1970, adds eight hours and multiplies by 10,000,000 to
        // get 100-ns DateTime ticks. For example, tick 0 gives 1970-01-01 08:00, so the day
        // boundary falls at midnight UTC+8.
        DateTime utc8 = new System.DateTime((tick + 8 * 3600) * 10000000L + dt.Ticks);
        string todayStr = string.Format(EnvVariablesMgr.Instance.GetGameString(1094), utc8.Year, utc8.Month, utc8.Day);
        // The formatted date must read as a whole number, since Convert.ToInt64 throws otherwise.
        // It is then compared directly with the server's lastSigninDate.
        long today = Convert.ToInt64(todayStr);
        if (lastSigninDate != today)
        {
            IsSignToday_ = false;
        }
        else
        {
            IsSignToday_ = true;
        }
    }

    public void Sign(SigninData data)
    {
        if (null == data)
        {
            GameLog.LogError("请求Sign错误, SignData == null");
            return;
        }
        // Only the entry in Wait may be signed. Any other state shows a tip and sends nothing.
        if (data.GetState() != e_SignState.Wait)
        {
            Tips.Text(EnvVariablesMgr.Instance.GetGameString(1095));
            return;
        }
        Player.Instance.SendMsg_SignInReward();
    }

    /// <summary>
    /// Returns at once if today is already marked. Otherwise it marks today and finishes the first
    /// Wait entry, raising the panel event just before that state change.
    /// </summary>
    public void SignSuccess()
    {
        if (IsSignToday())
        {
            return;
        }
        IsSignToday_ = true;
        if (null == SignList_)
        {
            GameLog.LogError("this.SignList_ == null");
            return;
        }
        for (int i = 0; i < SignList_.Count; ++i)
        {
            SigninData data = SignList_[i];
            if (data.GetState() == e_SignState.Wait)
            {
                EventDispatcher.TriggerEvent<bool>("SigninPanel.SignSuccess", true);
                data.SignSuccessToday();
                break;
            }
        }
    }

    public void Clear()
    {
        SignList_.Clear();
    }
}
