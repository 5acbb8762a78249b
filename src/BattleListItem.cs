/*
 * Drives one entry of a battle-mode list. UpdateUI reads the entry's type from its first argument
 * and sets the title, sprites and guide registration; for the two ranked PvP types it also shows
 * the entry cost and a level lock. A click then acts on that stored type: it opens another window,
 * or for ranked PvP it checks level and money before asking to wait for a match. Awake must run
 * before UpdateUI because it caches every child widget; it also subscribes to an open-level event
 * that re-evaluates the lock, and OnDestroy unsubscribes.
 */
using UnityEngine;

public class BattleListItem : sjScrollViewListItem {
	private UISprite Title_;
	private UILabel TitleText_;
	private UISprite Frame_;
	/// <summary>
	/// Set only by UpdateUI and None until then, so Update and the click switch match no case
	/// before the first UpdateUI call.
	/// </summary>
	private e_BattleListType BattleListType_ = e_BattleListType.None;

	private UISprite Container_;
	private UILabel Tip_;
	/// <summary>
	/// Time of the last practice-tip refresh. Its default value lies far in the past, so the first
	/// Update after the type becomes PvpPractice refreshes at once.
	/// </summary>
	private System.DateTime Timer_;

	private GameObject PvpContainer_;
	private UILabel LimiteLev_;
	private UILabel LimitCost_;
	/// <summary>
	/// Entry data for the ranked mode, fetched in UpdateUI and reused by the click handler, which
	/// treats null as zero cost.
	/// </summary>
	private PvpBattleData PvpEnterData_ = null;

	/// <summary>
	/// World-space y of this item, copied every frame in Update for other code to read.
	/// </summary>
	public float y;

	private void Awake()
	{
		Frame_ = gameObject.GetComponent<UISprite>();

		Title_ = transform.FindChild("Title").GetComponent<UISprite>();
		TitleText_ = transform.FindChild("Title/Text").GetComponent<UILabel>();

		Container_ = transform.FindChild("Container").GetComponent<UISprite>();
		Tip_ = transform.FindChild("Tip").GetComponent<UILabel>();
		// Hidden by default and only turned on for the practice type in UpdateUI.
		Tip_.gameObject.SetActive(false);

		PvpContainer_ = transform.FindChild("PvpContainer").gameObject;
		LimitCost_ = PvpContainer_.transform.FindChild("Cost/Value").GetComponent<UILabel>();
		LimiteLev_ = PvpContainer_.transform.FindChild("Lock/Lev/Value").GetComponent<UILabel>();

		UIEventListener.Get(gameObject).onClick 	= OnClickListItem;

		// Paired with the removal in OnDestroy so a destroyed item is no longer called back.
		dordetec.EventDispatcher.AddEventListener("HomeUI.ProcUpdateOpenLev", ProcUpdateOpenLev);
	}

	// Use this for initialization
	private void Start () 
	{


	}

	private void ResetTimer()
	{
		Timer_ = System.DateTime.Now;
	}

	private bool IsOverTimer()
	{
		System.DateTime timerNow = System.DateTime.Now;
		// Wall-clock time since the last reset: a reset 1,200 ms ago returns true, one 800 ms ago
		// returns false.
		double timerInterval = timerNow.Subtract(Timer_).TotalMilliseconds;

		if(timerInterval >= 1000.0)//1sec
		{
			return true;
		}

		return false;
	}

	// Update is called once per frame
	private void Update () 
	{
		if(BattleListType_ == e_BattleListType.PvpPractice)
		{
			if(IsOverTimer())
			{
				// Resetting before fetching makes the next refresh wait another full second, so
				// GetPracticeTip runs about once a second rather than every frame.
				ResetTimer();
				Tip_.text = Player.Instance.PvpPracticeMgr.GetPracticeTip();
			}
		}

		y = transform.position.y;
	}

	public override void UpdateUI(params object[] args)
	{
		// Only args[0] is read, and it must hold an e_BattleListType value.
		BattleListType_ = (e_BattleListType)args[0];

		string titleName = string.Empty;
		string titleIconSprite = string.Empty;
		string frameSprite = string.Empty;
		string containerSprite = string.Empty;

		switch(BattleListType_)
		{
		case e_BattleListType.PvpQuickBattle:
			titleName = EnvVariablesMgr.Instance.GetGameString(1109);
			titleIconSprite = "icon_kuaisu";
			frameSprite = "frame_kuaisu";
			containerSprite = "bg_tm_kuaisutiaozhan";

			// Lets tutorial steps target this item; the quick-battle type leaves PvpContainer_ in
			// whatever state it already has.
			GuideButtonManager.Instance.AddBtn(e_GuideButtonType.HomeUI_BattleListItem_PvpQuickBattle, gameObject);
			break;
		case e_BattleListType.PvpPrimary:
			titleName = EnvVariablesMgr.Instance.GetGameString(1100);
			titleIconSprite = "icon_kuaisu";
			frameSprite = "frame_kuaisu";
			containerSprite = "bg_tm_kuaisutiaozhan";

			PvpContainer_.SetActive(true);

			// The cost shown here comes from the primary 1v1 entry data, which the click handler
			// reuses for its money check.
			PvpEnterData_ = PvpBattleDataManager.Instance.QueryPvpBattleData(pb.PvpBattleMode.Mode_1v1_Primary);
			LimitCost_.text = PvpEnterData_.GetCostMoney().ToString();

			int primaryOpenLev = GameConfig.Instance.GetPvpPrimaryOpenLev();
			// The lock node is the label's grandparent and shows only while the player is below
			// the open level: level 9 against an open level of 10 shows it, level 10 hides it.
			LimiteLev_.transform.parent.parent.gameObject.SetActive(Player.Instance.GetLev() < primaryOpenLev);
			LimiteLev_.text = primaryOpenLev.ToString();

			break;
		case e_BattleListType.PvpSenior:
			titleName = EnvVariablesMgr.Instance.GetGameString(1101);
			titleIconSprite = "icon_kuaisu";
			frameSprite = "frame_kuaisu";
			containerSprite = "bg_tm_kuaisutiaozhan";

			PvpContainer_.SetActive(true);

			PvpEnterData_ = PvpBattleDataManager.Instance.QueryPvpBattleData(pb.PvpBattleMode.Mode_1v1_Senior);
			LimitCost_.text = PvpEnterData_.GetCostMoney().ToString();

			int seniorOpenLev = GameConfig.Instance.GetPvpSeniorOpenLev();
			LimiteLev_.transform.parent.parent.gameObject.SetActive(Player.Instance.GetLev() < seniorOpenLev);
			LimiteLev_.text = seniorOpenLev.ToString();

			break;
		case e_BattleListType.PveSim:
			titleName = EnvVariablesMgr.Instance.GetGameString(1105);
			titleIconSprite = "icon_moni";
			frameSprite = "frame_moni";
			containerSprite = "bg_tm_monitiaozhan";

			GuideButtonManager.Instance.AddBtn(e_GuideButtonType.HomeUI_BattleListItem_PveSim, gameObject);

			PvpContainer_.SetActive(false);

			break;
		case e_BattleListType.PveStage:
			titleName =  EnvVariablesMgr.Instance.GetGameString(1103);
			titleIconSprite = "icon_canju";
			frameSprite = "frame_canju";
			containerSprite = "bg_tm_canjutiaozhan";

			GuideButtonManager.Instance.AddBtn(e_GuideButtonType.HomeUI_BattleListItem_PveStage, gameObject);

			PvpContainer_.SetActive(false);

			break;
		case e_BattleListType.PvpPractice:
			titleName =  EnvVariablesMgr.Instance.GetGameString(1104);
			titleIconSprite = "icon_fazhen";
			frameSprite = "frame_fazhen";
			containerSprite = "bg_tm_zhenfatiaozhan";

			Tip_.gameObject.SetActive(true);
			Tip_.text = Player.Instance.PvpPracticeMgr.GetPracticeTip();

			GuideButtonManager.Instance.AddBtn(e_GuideButtonType.HomeUI_BattleListItem_PvpPractice, gameObject);

			PvpContainer_.SetActive(false);
			break;
		}


		// Applied once after the switch, so each case only has to pick the four values.
		Title_.spriteName = titleIconSprite;
		TitleText_.text = titleName;
		Frame_.spriteName = frameSprite;
		Container_.spriteName = containerSprite;
	}

	public void OnClickListItem(GameObject go)
	{
		// The sound plays on every click, before any level or money check.
		UIGlobal.PlayUISound("SFX_Button01", false);

		switch(BattleListType_)
		{
		case e_BattleListType.PvpQuickBattle:
			UIManager.OnShowWindow<PvpSelectPanel>(UIWindowShowMode.DoNothing_SecondWindow);
			break;
		case e_BattleListType.PvpPrimary:
			{
				//判断等级是否满足要求
				int primaryOpenLev = GameConfig.Instance.GetPvpPrimaryOpenLev();
				int playerLev = Player.Instance.GetLev();
				// Same condition that keeps the lock visible, so a locked entry shows a tip with
				// the open level formatted into the game string and sends nothing.
				if(primaryOpenLev > playerLev)
				{
					Tips.Text(string.Format(EnvVariablesMgr.Instance.GetGameString(1047), primaryOpenLev));
					return;
				}

				//检查消耗是否足够
				int primaryCostMoney = 0;
				// Without entry data the cost counts as zero, leaving the level check as the only
				// block.
				if(PvpEnterData_ != null)
				{
					primaryCostMoney = PvpEnterData_.GetCostMoney();
				}

				// Money must reach the cost: with 50 money and a cost of 100 the shortage tip
				// shows and nothing is sent.
				if(Player.Instance.GetMoney() < primaryCostMoney)
				{
					Tips.Text(EnvVariablesMgr.Instance.GetGameString(1048));
					return;
				}

				// Sent only after both checks pass, carrying the mode and the player's faction,
				// and followed by the click tracking event.
				Player.Instance.SendMsg_PvpBattleStatus(pb.PvpBattleStatus.WaitingForBattle, 
				                                        pb.PvpBattleMode.Mode_1v1_Primary,
				                                        Player.Instance.GetFaction());
				Player.Instance.TrackEvent_PVP_Clicked(pb.PvpBattleMode.Mode_1v1_Primary);
			}
			break;
		// Mirrors the primary branch with the senior open level, level string and mode; the
		// money-shortage string is shared.
		case e_BattleListType.PvpSenior:
			{
				//判断等级是否满足要求
				int seniorOpenLev = GameConfig.Instance.GetPvpSeniorOpenLev();
				int playerLev = Player.Instance.GetLev();
				if(seniorOpenLev > playerLev)
				{
					Tips.Text(string.Format(EnvVariablesMgr.Instance.GetGameString(1049), seniorOpenLev));
					return;
				}
				
				//检查消耗是否足够
				int seniorCostMoney = 0;
				if(PvpEnterData_ != null)
				{
					seniorCostMoney = PvpEnterData_.GetCostMoney();
				}
				
				if(Player.Instance.GetMoney() < seniorCostMoney)
				{
					Tips.Text(EnvVariablesMgr.Instance.GetGameString(1048));
					return;
				}
				
				Player.Instance.SendMsg_PvpBattleStatus(pb.PvpBattleStatus.WaitingForBattle, 
				                                        pb.PvpBattleMode.Mode_1v1_Senior,
				                                        Player.Instance.GetFaction());
				Player.Instance.TrackEvent_PVP_Clicked(pb.PvpBattleMode.Mode_1v1_Senior);
			}
			break;
		case e_BattleListType.PveSim:
			{
				// Opens the difficulty window for simulated confrontation, with no level or cost
				// check.
				UIManager.OnShowWindow<DifficultySelectPanel>(UIWindowShowMode.DoNothing_SecondWindow, pb.PveBattleMode.Mode_SimulatedConfrontation);
			}
			break;
		case e_BattleListType.PveStage:
			{
				// This type has no lock display, so its level is checked only here, when clicked.
				int playerLev = Player.Instance.GetLev();
				int stageOpenLev = GameConfig.Instance.GetPveStageOpenLev();
				if(playerLev < stageOpenLev)
				{
					Tips.Text(string.Format(EnvVariablesMgr.Instance.GetGameString(1108), stageOpenLev));
					return;
				}

				UIManager.OnShowWindow<PveStagePanel>(UIWindowShowMode.DoNothing_SecondWindow, pb.PveBattleMode.Mode_Stage);
			}
			break;
		case e_BattleListType.PvpPractice:
			UIManager.OnShowWindow<PvpPracticePanel>(UIWindowShowMode.DoNothing_SecondWindow);
			break;
		}
	}

	/// <summary>
	/// Returns None until UpdateUI has run.
	/// </summary>
	public e_BattleListType GetBattleListType()
	{
		return BattleListType_;
	}

	private void ProcUpdateOpenLev()
	{
		// Only the two ranked types react; lock visibility is recomputed from the current level
		// and open level, but the level text and cost labels are left as they are.
		if(BattleListType_ == e_BattleListType.PvpPrimary)
		{
			int primaryOpenLev = GameConfig.Instance.GetPvpPrimaryOpenLev();
			LimiteLev_.transform.parent.parent.gameObject.SetActive(Player.Instance.GetLev() < primaryOpenLev);
		}
		else if(BattleListType_ == e_BattleListType.PvpSenior)
		{
			int seniorOpenLev = GameConfig.Instance.GetPvpSeniorOpenLev();
			LimiteLev_.transform.parent.parent.gameObject.SetActive(Player.Instance.GetLev() < seniorOpenLev);
		}
	}

	private void OnDestroy()
	{
		dordetec.EventDispatcher.RemoveEventListener("HomeUI.ProcUpdateOpenLev", ProcUpdateOpenLev);
	}
}
