/*
 * Lets the player choose between primary and senior 1v1 PvP. OnShow reads each mode's battle data
 * for the cost labels and compares the player's level with the configured opening levels to show
 * lock overlays. The click handlers repeat the level check and then check money against the cached
 * cost. Only when both checks pass do they close the panel and send a waiting-for-battle status
 * for that mode. The buttons are also registered with the guide manager, and
 * GetDifficurtyBtnByType returns them by index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PvpSelectPanel : UIPanelBehaviour
{
    private GameObject CenterAnchor_;

    private GameObject Btn_Primary;
    private GameObject PrimaryLock_;
    private UILabel PrimaryOpenLev_;

    private GameObject Btn_Senior;
    private GameObject SeniorLock_;
    private UILabel SeniorOpenLev_;

    private GameObject Btn_Close;

    /// <summary>
    /// Battle data cached by OnShow and read again by the click handlers for the cost; null when
    /// the manager has no entry for the mode.
    /// </summary>
    private PvpBattleData PrimaryData_;
    private PvpBattleData SeniorData_;

	private UILabel PrimaryCost_;
	private UILabel SeniorCost_;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;

        Btn_Primary = CenterAnchor_.transform.FindChild("Background/Btn_Primary").gameObject;
        PrimaryLock_ = Btn_Primary.transform.FindChild("Lock").gameObject;
        PrimaryOpenLev_ = PrimaryLock_.transform.FindChild("Lev/Value").GetComponent<UILabel>();

        Btn_Senior = CenterAnchor_.transform.FindChild("Background/Btn_Senior").gameObject;
        SeniorLock_ = Btn_Senior.transform.FindChild("Lock").gameObject;
        SeniorOpenLev_ = SeniorLock_.transform.FindChild("Lev/Value").GetComponent<UILabel>();
	
        Btn_Close = CenterAnchor_.transform.FindChild("Background/Btn_Close").gameObject;

		PrimaryCost_ = CenterAnchor_.transform.FindChild("Background/Btn_Primary/Cost/Value").GetComponent<UILabel>();
		SeniorCost_ = CenterAnchor_.transform.FindChild("Background/Btn_Senior/Cost/Value").GetComponent<UILabel>();

        UIEventListener.Get(Btn_Primary).onClick = OnClickBtnPrimary;
        UIEventListener.Get(Btn_Senior).onClick = OnClickBtnSenior;
        UIEventListener.Get(Btn_Close).onClick = OnClickBtnClose;

        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.PvpSelectPanel_Primary, Btn_Primary);
        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.PvpSelectPanel_Senior, Btn_Senior);
        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_PvpSelectPanel_, Btn_Close);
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
        PrimaryData_ = PvpBattleDataManager.Instance.QueryPvpBattleData(pb.PvpBattleMode.Mode_1v1_Primary);
        // With no data, the cost label keeps whatever text it already had.
        if(PrimaryData_ != null)
        {
            PrimaryCost_.text = PrimaryData_.GetCostMoney().ToString();
        }

        SeniorData_ = PvpBattleDataManager.Instance.QueryPvpBattleData(pb.PvpBattleMode.Mode_1v1_Senior);	
        if(SeniorData_ != null)
        {
            SeniorCost_.text = SeniorData_.GetCostMoney().ToString();
        }
	
        int playerLev = Player.Instance.GetLev();

        int openLev_1 = GameConfig.Instance.GetPvpPrimaryOpenLev();
        // The lock overlay shows only when the opening level is strictly above the player's level;
        // with an opening level of 10, a level-10 player sees the button unlocked.
        PrimaryLock_.SetActive(openLev_1 > playerLev);
        PrimaryOpenLev_.text = openLev_1.ToString();

        int openLev_2 = GameConfig.Instance.GetPvpSeniorOpenLev();
        SeniorLock_.SetActive(openLev_2 > playerLev);
        SeniorOpenLev_.text = openLev_2.ToString();
    }

    protected override void OnReShow()
    {
    }

    protected override void OnClose()
    {
        
    }

    protected override void OnRegEvent()
    {
        
    }
    
    protected override void OnUnregEvent()
    {
        
    }

    public void OnClickBtnPrimary(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        int openLev = GameConfig.Instance.GetPvpPrimaryOpenLev();
        int playerLev = Player.Instance.GetLev();

        // The level is checked again at click time rather than relying on the overlay; tip 1047 is
        // formatted with the opening level.
        if(openLev > playerLev)
        {
            Tips.Text(string.Format(EnvVariablesMgr.Instance.GetGameString(1047), openLev));
            return;
        }

		// With no cached data the cost stays 0, so the money check passes for any non-negative
		// balance.
		int costMoney = 0;
		if(PrimaryData_ != null)
		{
			costMoney = PrimaryData_.GetCostMoney();
		}

		if(Player.Instance.GetMoney() < costMoney)
		{
			Tips.Text(EnvVariablesMgr.Instance.GetGameString(1048));
			return;
		}

        // The panel closes before the status message is sent.
        UIManager.OnCloseWindow<PvpSelectPanel>();
        Player.Instance.SendMsg_PvpBattleStatus(pb.PvpBattleStatus.WaitingForBattle, pb.PvpBattleMode.Mode_1v1_Primary, Player.Instance.GetFaction());
    }

    public void OnClickBtnSenior(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        int openLev = GameConfig.Instance.GetPvpSeniorOpenLev();
        int playerLev = Player.Instance.GetLev();

        if(openLev > playerLev)
        {
            // Same level gate as the primary button, using the senior opening level and tip 1049.
            Tips.Text(string.Format(EnvVariablesMgr.Instance.GetGameString(1049), openLev));
            return;
        }

		int costMoney = 0;
		if(SeniorData_ != null)
		{
			costMoney = SeniorData_.GetCostMoney();
		}

		if(Player.Instance.GetMoney() < costMoney)
		{
			// Both modes use tip 1048 for too little money.
			Tips.Text(EnvVariablesMgr.Instance.GetGameString(1048));
			return;
		}

        UIManager.OnCloseWindow<PvpSelectPanel>();
        Player.Instance.SendMsg_PvpBattleStatus(pb.PvpBattleStatus.WaitingForBattle, pb.PvpBattleMode.Mode_1v1_Senior, Player.Instance.GetFaction());
    }

    private void OnClickBtnClose(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        UIManager.OnCloseWindow<PvpSelectPanel>();
    }

    /// <summary>
    /// Maps 1 to the primary button and 2 to the senior button; any other index gives null.
    /// </summary>
    public GameObject GetDifficurtyBtnByType(int index)
    {
        if(index == 1)
        {
            return Btn_Primary;
        }
        else if(index == 2)
        {
            return Btn_Senior;
        }
        return null;
    }
}
