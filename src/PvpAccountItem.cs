/*
 * One score row on a battle result screen, filled from PvP account data by UpdateUI or from the
 * PvE result message by UpdatePveUI. Both show the name, the win or lose word, a shine and win
 * effect for the winner, the faction sprite and a total score. The score data is kept for the
 * detail panel opened by the Detail button. The add-friend button shows only for other players who
 * are not friends yet, and showing or hiding it moves the Detail button.
 */
using UnityEngine;
using dordetec;
using pb;
using System.Collections.Generic;

public class PvpAccountItem : MonoBehaviour
{
    AccountDetailInfo Data_;
    GameObject Shine_;
    UIPanel ResultPanel_;
    UISprite Result_;
    UILabel Name_;
    UISprite Faction_;
    UILabel Score_;
    GameObject Btn_Detail;
    GameObject WinEffect_;
    UIButton BtnAddFriend_;
    /// <summary>
    /// Set by either update method and passed to ScoreDetailPanel; when it is null, the score shows
    /// 0.
    /// </summary>
    BattleScoresData ScoreData_;
    GameObject HighScoreEffect_;

    void Awake()
    {
        Shine_ = gameObject.transform.FindChild("Shine1").gameObject;
        ResultPanel_ = transform.FindChild("ResultPanel").GetComponent<UIPanel>();
        Result_ = ResultPanel_.transform.FindChild("Result/Word").GetComponent<UISprite>();
        Name_ = gameObject.transform.FindChild("NameContainer/NameDi/Text").GetComponent<UILabel>();
        Faction_ = gameObject.transform.FindChild("NameContainer/Faction").GetComponent<UISprite>();
        Score_ = gameObject.transform.FindChild("Score/Value").GetComponent<UILabel>();
        Btn_Detail = gameObject.transform.FindChild("Btn_Detail").gameObject;
        BtnAddFriend_ = transform.FindChild("Btn_AddFriend").GetComponent<UIButton>();
        UIEventListener.Get(Btn_Detail).onClick = OnClickBtnDetail;
        UIEventListener.Get(BtnAddFriend_.gameObject).onClick = OnClickAddFriend;
    }

    public void UpdateUI(AccountDetailInfo data)
    {
        Data_ = data;

        // Null data returns before anything is drawn, so the row keeps its earlier contents.
        if (Data_ == null)
        {
            return;
        }

        ScoreData_ = Data_.ScoresData;
        Name_.text = Data_.Name;
        Result_.spriteName = Data_.IsWin ? "font_win_s" : "font_lose_s";
        Result_.MakePixelPerfect();
        Shine_.SetActive(Data_.IsWin);
        if (ScoreData_ != null)
        {
            // The total is the sum of the three parts, e.g. 100 base, 20 obstruction and 5 bonus
            // show 125.
            Score_.text = (ScoreData_.BaseScores + ScoreData_.ObstructRivalScores + ScoreData_.AdditionalRewardScores).ToString();
        }
        else
        {
            Score_.text = "0";
        }
        // On a loss the win effect is hidden, not destroyed, so ShowWinEffect can reuse it.
        if (Data_.IsWin)
        {
            ShowWinEffect();
        }
        else if (WinEffect_ != null)
        {
            WinEffect_.SetActive(false);
        }

        Dictionary<e_Camp, BattleActor> actors = BattleActorManager.Instance.GetMapActor();
        // The faction comes from the battle actor whose OID matches this row; with no match, the
        // sprite keeps its previous name.
        foreach (e_Camp camp in actors.Keys)
        {
            if (actors[camp].GetOID() == Data_.OID)
            {
                e_Faction faction = actors[camp].GetFaction();
                Faction_.spriteName = Player.Instance.GetFactionSpriteNameByType(faction);
            }
        }

        // Add-friend appears only for someone other than the local player who has no existing
        // friend entry.
        if (Data_.OID != Player.Instance.GetOID()
            && Player.Instance.FriendDataMgr.GetFriendDataByOID(Data_.OID) == null)
        {
            ShowAddFriendBtn(true);
        }
        else
        {
            ShowAddFriendBtn(false);
        }
    }

    void OnClickBtnDetail(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        UIManager.OnShowWindow<ScoreDetailPanel>(UIWindowShowMode.DoNothing_SecondWindow, ScoreData_);
    }

    void OnClickAddFriend(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        if (Data_.IsNpcPlayer)
        {
            Tips.Text(EnvVariablesMgr.Instance.GetGameString(1037));
        }
        else
        {
            FriendMsgHandle.Instance.OnC2GSRequestAddFriend(Data_.Name);
        }
        // The button is disabled after any click, NPC or not, so it cannot be clicked again.
        BtnAddFriend_.isEnabled = false;
    }

    void ShowAddFriendBtn(bool show)
    {
        BtnAddFriend_.gameObject.SetActive(show);
        if (show)
        {
            Btn_Detail.transform.localPosition = new Vector3(169, 36, 0);
        }
        else
        {
            Btn_Detail.transform.localPosition = new Vector3(169, -38, 0);
        }

    }

    /// <summary>
    /// isPlayer picks the side. True uses the local player's data and camp; false uses the
    /// computer's data, the guide's rival name and the rival camp.
    /// </summary>
    public void UpdatePveUI(GS2CRequestPveAccountRet msg, bool isPlayer)
    {
        if (isPlayer)
        {
            ScoreData_ = msg.PlayerScoresData;
            Name_.text = Player.Instance.GetName();
            Result_.spriteName = msg.IsWin ? "font_win_s" : "font_lose_s";
            Shine_.SetActive(msg.IsWin);
            e_Camp selfCamp = BattleActorManager.Instance.GetSelfCamp();
            Faction_.spriteName = Player.Instance.GetFactionSpriteNameByType(BattleActorManager.Instance.GetFaction(selfCamp));
            if (msg.IsWin)
            {
                ShowWinEffect();
            }
            else if (WinEffect_ != null)
            {
                WinEffect_.SetActive(false);
            }
        }
        else
        {
            ScoreData_ = msg.ComputerScoresData;
            Name_.text = Player.Instance.GuideDataMgr.RivalName_;
            // The rival's result is the opposite of the player's, so the word, shine and effect
            // are inverted here.
            Result_.spriteName = msg.IsWin ? "font_lose_s" : "font_win_s";
            Shine_.SetActive(!msg.IsWin);
            e_Camp rivalCamp = BattleActorManager.Instance.GetRivalCamp();
            Faction_.spriteName = Player.Instance.GetFactionSpriteNameByType(BattleActorManager.Instance.GetFaction(rivalCamp));
            if (!msg.IsWin)
            {
                ShowWinEffect();
            }
            else if (WinEffect_ != null)
            {
                WinEffect_.SetActive(false);
            }
        }
        if (ScoreData_ != null)
        {
            Score_.text = (ScoreData_.BaseScores + ScoreData_.ObstructRivalScores + ScoreData_.AdditionalRewardScores).ToString();
        }
        else
        {
            Score_.text = "0";
        }
        Result_.MakePixelPerfect();
        // PvE rows never offer add-friend.
        ShowAddFriendBtn(false);
    }

    void ShowWinEffect()
    {
        // Created once and reused; later calls only reposition and reactivate it.
        if (WinEffect_ == null)
        {
            WinEffect_ = UIGlobal.AddUIEffect(gameObject, "SE_WinWindow");
        }
        if (WinEffect_ != null)
        {
            WinEffect_.transform.localPosition = new Vector3(-202, 4.2f, 0);
            // Toggled off and then on, so the effect gets a fresh activation even if it was
            // already active.
            WinEffect_.SetActive(false);
            WinEffect_.SetActive(true);
        }
    }

    void Update()
    {
        // Each frame, raises the result panel's depth back to at least 20 if it has dropped below.
        if (ResultPanel_.depth < 20)
        {
            ResultPanel_.depth = 20;
        }
    }

    public void ShowHighScoreEffect()
    {
        // Created once on the score label, offset 110 to the right; later calls only reactivate
        // it.
        if (HighScoreEffect_ == null)
        {
            HighScoreEffect_ = UIGlobal.AddUIEffect(Score_.gameObject, "SE_HighScore");
            HighScoreEffect_.transform.localPosition = new Vector3(110, 0, 0);
        }
        HighScoreEffect_.SetActive(true);
    }
}
