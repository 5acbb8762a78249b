/*
 * Displays one mail and its reward, and lets the player claim the attachment or delete the mail.
 * OnShow takes the MailData from args[0], and UpdateUI fills the title, content and reward icons.
 * One condition, an attachment not yet received, picks both the button label and what a click
 * does, so the label and the action stay in step. A "MailReadPanel.ProcUpdateUI" event reruns
 * UpdateUI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using pb;
using dordetec;

public class MailReadPanel : UIPanelBehaviour
{
    GameObject CenterAnchor_;
    UILabel Title_;
    UILabel Content_;
    GameObject RewardContainer_;
    sjRewardTipItemGroup RewardTipGroup_;
    GameObject Btn_Close;
    GameObject Btn_Receive;
    UILabel Btn_ReceiveText;
    MailData Data_;

    // 阅读界面的面板
    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        Title_ = CenterAnchor_.transform.FindChild("Background/Title").GetComponent<UILabel>();
        Content_ = CenterAnchor_.transform.FindChild("Background/ContainerBackground/Content/Text").GetComponent<UILabel>();
        RewardContainer_ = CenterAnchor_.transform.FindChild("Background/ContainerBackground/Reward").gameObject;
        RewardTipGroup_ = RewardContainer_.AddComponent<sjRewardTipItemGroup>();
        Btn_Close = CenterAnchor_.transform.FindChild("Background/Btn_Close").gameObject;
        Btn_Receive = CenterAnchor_.transform.FindChild("Background/Btn_Receive").gameObject;
        Btn_ReceiveText = CenterAnchor_.transform.FindChild("Background/Btn_Receive/Text").GetComponent<UILabel>();

        UIEventListener.Get(Btn_Close).onClick = OnClickBtnClose;
        UIEventListener.Get(Btn_Receive).onClick = OnClickBtnReceive;
    }

    protected override void OnUpdate()
    {

    }

    protected override IEnumerator OnStart()
    {
        yield break;
    }

    protected override void OnBeginDestroy()
    {

    }

    protected override void OnShow(params object[] args)
    {
        Data_ = (MailData)args[0];

        UpdateUI();
    }
    void UpdateUI()
    {
        Title_.text = Data_.GetTopic();
        Content_.text = Data_.GetContent();
        // Reset runs first so rewards from an earlier call are not shown alongside the new ones.
        RewardTipGroup_.Reset();
        RewardTipGroup_.AddMoney(Data_.GetRewardMoney());
        RewardTipGroup_.AddExp(Data_.GetReardExp());
        RewardTipGroup_.AddItemList(Data_.GetRewardItemList());

        // Label 1110 when there is an unreceived attachment, otherwise 1063.
        if (Data_.HasAppendix() && !Data_.IsReceiveReward())
        {
            Btn_ReceiveText.text = EnvVariablesMgr.Instance.GetGameString(1110);
        }
        else
        {
            Btn_ReceiveText.text = EnvVariablesMgr.Instance.GetGameString(1063);
        }

        
    }

    protected override void OnReShow()
    {

    }

    protected override void OnClose()
    {

    }

    protected override void OnRegEvent()
    {
        dordetec.EventDispatcher.AddEventListener(
                "MailReadPanel.ProcUpdateUI",
                ProcUpdateUI);
    }

    protected override void OnUnregEvent()
    {
        dordetec.EventDispatcher.RemoveEventListener(
                "MailReadPanel.ProcUpdateUI",
                ProcUpdateUI);
    }

    void OnClickBtnClose(GameObject go)
    {
        UIManager.OnCloseWindow<MailReadPanel>();
    }

    void OnClickBtnReceive(GameObject go)
    {
        // The flag is set before the request is sent, so a second click already takes the delete
        // branch even if the label has not been refreshed. The panel stays open after a claim.
        if (Data_.HasAppendix() && !Data_.IsReceiveReward())
        {
            Data_.SetReceiveRewardFlag(true);
            Player.Instance.SendMsg_ReceiveAppendix(Data_.GetOID());
        }
        else
        {
            // Without a claimable attachment, the click deletes the mail and closes the window.
            Player.Instance.SendMsg_DeleteMail(
                C2GSDeleteMail.DELETETYPE.DELETE_CUR,
               (MAILTYPE)Data_.GetMailType(),
                Data_.GetOID());

            UIManager.OnCloseWindow<MailReadPanel>();
        }
    }

    void ProcUpdateUI()
    {
        UpdateUI();
    }
}
