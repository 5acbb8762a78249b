/*
 * Renders one row of the friend window, reused for the friend list, incoming add requests and
 * friend management tabs. UpdateUI decides which record the row holds and writes the two button
 * labels. The click handlers then pick their action by comparing the current label text with game
 * strings, so the labels act as the row's mode. Button enabling is driven both locally and by
 * broadcast events that every row receives and filters by player OID. A 90-second limit on repeat
 * fight requests is kept on the FriendData record and restored when the row is redrawn.
 */
using UnityEngine;

public class FriendListItem : sjScrollViewListItem {

	UISprite RoleIcon_;
	UILabel Lev_;
	UISprite Faction_;
	UILabel Name_;

	BoxCollider BtnFightBoxCollider_;
	UIButton BtnFight_;
	UILabel BtnFightLabel_;

	BoxCollider BtnSendMsgBoxCollider_;
	UIButton BtnSendMsg_;
	UILabel BtnSendMsgLabel_;

	UILabel Score_;
	GameObject OnlineTips_;

	/// <summary>
	/// After UpdateUI exactly one of these is non-null: Data1_ for the friend list and manager
	/// tabs, Data2_ for the add-friend tab.
	/// </summary>
	FriendData Data1_;
	pb.RequestSelfPlayerBaseInfo Data2_;

	void Awake()
	{
		RoleIcon_ = transform.FindChild("RoleIconDi/RoleIcon").GetComponent<UISprite>();

		Lev_ = transform.FindChild("RoleIconDi/Lev/Value").GetComponent<UILabel>();

		Faction_ = transform.FindChild("NameDi/Faction").GetComponent<UISprite>();

		Name_ = transform.FindChild("NameDi/Name").GetComponent<UILabel>();

		BtnFightBoxCollider_ = transform.FindChild("ButtonFight").GetComponent<BoxCollider>();
		BtnFight_ = BtnFightBoxCollider_.GetComponent<UIButton>();
		BtnFightLabel_ = BtnFightBoxCollider_.transform.FindChild("Label").GetComponent<UILabel>();

		BtnSendMsgBoxCollider_ = transform.FindChild("ButtonSend").GetComponent<BoxCollider>();
		BtnSendMsg_ = BtnSendMsgBoxCollider_.GetComponent<UIButton>();
		BtnSendMsgLabel_ = BtnSendMsgBoxCollider_.transform.FindChild("Label").GetComponent<UILabel>();

		Score_ = transform.FindChild("HighestScore/Value").GetComponent<UILabel>();

		OnlineTips_ = transform.FindChild("OnlineTips").gameObject;

		UIEventListener.Get(BtnFightBoxCollider_.gameObject).onClick = OnClickFight;
		UIEventListener.Get(BtnSendMsgBoxCollider_.gameObject).onClick = OnClickSendMsg;

		// Every row subscribes, so one broadcast reaches all rows, and the handlers filter by OID
		// or by label. These must stay paired with the removals in OnDestroy.
		dordetec.EventDispatcher.AddEventListener<string, bool>("FriendPanel.UpdateItemBtnStatus", UpdateBtnOkClickStatus);
		dordetec.EventDispatcher.AddEventListener<string, int, bool>("FriendPanel.DelayUpdateItemBtnOkStatus", DelayUpdateItemBtnOkStatus);
		dordetec.EventDispatcher.AddEventListener("FriendPanel.ChangeSheilderLabel", ChangeManagerLeftBtnStatus);
	}

	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// Branches on the label that UpdateUI or ChangeManagerLeftBtnStatus wrote: string 1055
	/// requests a fight, 1057 accepts an add request, and 1059 and 1060 send block and unblock.
	/// </summary>
	void OnClickFight(GameObject go)
	{
		if(BtnFightLabel_.text == EnvVariablesMgr.Instance.GetGameString(1055))
		{
			FriendMsgHandle.Instance.OnC2GSProcessManageFriends(Data1_.Data_.OID, pb.ManageFriendType.BattleWithFriend);
			// Disabling also closes any open message box, so it has to come before Tips.MsgBox, or
			// the new box would be shut at once.
			UpdateBtnOkClickStatus(Data1_.Data_.OID, false);

			Tips.MsgBox(EnvVariablesMgr.Instance.GetGameString(1056), OnClickCancelFight, EnvVariablesMgr.Instance.GetGameString(1067));
			TipsPanel.Instance.DelayCloseMsgBox(30);
		}
		else if(BtnFightLabel_.text == EnvVariablesMgr.Instance.GetGameString(1057))
		{
			// Accepting is refused once the friend count is above the configured limit.
			if(Player.Instance.FriendDataMgr.FriendList_.Count > GameConfig.Instance.GetFriendLimit())
			{
				Tips.Text(EnvVariablesMgr.Instance.GetGameString(1058));
				return;
			}

			FriendMsgHandle.Instance.OnC2GSProcessAddFriendRequest(Data2_.OID, true);
		}
		else if(BtnFightLabel_.text == EnvVariablesMgr.Instance.GetGameString(1059))
		{
			FriendMsgHandle.Instance.OnC2GSProcessManageFriends(Data1_.Data_.OID, pb.ManageFriendType.Shield);
			UpdateBtnOkClickStatus(Data1_.Data_.OID, false);
		}
		else if(BtnFightLabel_.text == EnvVariablesMgr.Instance.GetGameString(1060))
		{
			FriendMsgHandle.Instance.OnC2GSProcessManageFriends(Data1_.Data_.OID, pb.ManageFriendType.CancelShiled);
			UpdateBtnOkClickStatus(Data1_.Data_.OID, false);
		}
	}

	void OnClickCancelFight()
  {
    // Runs as the message box's cancel callback and tells the server to withdraw the fight
    // request.
    FriendMsgHandle.Instance.OnC2GSProcessManageFriends(Data1_.Data_.OID, pb.ManageFriendType.CancelBattleWithFriend);
	}

	void OnClickSendMsg(GameObject go)
	{
		if(BtnSendMsgLabel_.text == EnvVariablesMgr.Instance.GetGameString(1061))
		{
			Tips.Text(EnvVariablesMgr.Instance.GetGameString(1064));
		}
		else if(BtnSendMsgLabel_.text == EnvVariablesMgr.Instance.GetGameString(1062))
		{
			FriendMsgHandle.Instance.OnC2GSProcessAddFriendRequest(Data2_.OID, false);
		}
		else if(BtnSendMsgLabel_.text == EnvVariablesMgr.Instance.GetGameString(1063))
		{
			// NGUI colour tags wrap the friend's name; the delete request is sent only from
			// DeleteFriend, the confirm callback.
			Tips.CheckBox(EnvVariablesMgr.Instance.GetGameString(1065) + "[ffff00]" + Data1_.Data_.Name + "[-]", DeleteFriend, CancelDeleteFriend);
			TipsPanel.Instance.SetCheckBoxBtnLabel(EnvVariablesMgr.Instance.GetGameString(1066), EnvVariablesMgr.Instance.GetGameString(1067));
		}
	}

	void DeleteFriend()
	{
		FriendMsgHandle.Instance.OnC2GSProcessManageFriends(Data1_.Data_.OID, pb.ManageFriendType.Delete);
	}

	void CancelDeleteFriend()
	{
	}

	public override void UpdateUI (params object[] args)
	{
		// args[0] is the tab type and args[1] the record for that tab.
		FriendTabType type = (FriendTabType)(int)args[0];
		switch(type)
		{
		case FriendTabType.FriendList:
			
			Data1_ = (FriendData)args[1];
			Data2_ = null;

			BtnFightLabel_.text = EnvVariablesMgr.Instance.GetGameString(1055);
			BtnSendMsgLabel_.text = EnvVariablesMgr.Instance.GetGameString(1061);
			UpdateItemUI(Data1_.Data_.Name, Data1_.Data_.HeadIcon, Data1_.Data_.Lev, Data1_.Data_.HighestScore, Data1_.Data_.IsOnline, Data1_.Data_.Faction);

			if(Data1_.LimiteRequestFight_)
			{
				// The cast applies to TotalMilliseconds before the integer division, so 45,800 ms
				// gives 45 whole seconds, and the re-enable below is scheduled 90 - 45 = 45
				// seconds ahead.
				int nCurSecond = (int)(System.DateTime.Now - Data1_.StartLimitTime_).TotalMilliseconds / 1000;
				// Past 90 seconds the limit has lapsed, so only the flag is cleared.
				if(nCurSecond > 90) //结束了
				{
					Data1_.LimiteRequestFight_ = false;
				}
				else
				{
					UpdateBtnOkClickStatus(Data1_.Data_.OID, false);
					Invoke("EnableRequestFight",90 - nCurSecond);
				}
			}
			
			break;

		case FriendTabType.AddFriend:

			Data1_ = null;
			Data2_ = (pb.RequestSelfPlayerBaseInfo)args[1];
			
			BtnFightLabel_.text = EnvVariablesMgr.Instance.GetGameString(1057);
			BtnSendMsgLabel_.text = EnvVariablesMgr.Instance.GetGameString(1062);
			UpdateItemUI(Data2_.Name, Data2_.HeadIcon, Data2_.Lev, Data2_.HighestScore, false, Data2_.Faction);
			// Request and manager rows always start with the fight button enabled.
			UpdateBtnOkClickStatus(Data2_.OID, true);

			break;

		case FriendTabType.FriendManager:

			Data1_ = (FriendData)args[1];
			Data2_ = null;

			if(Data1_.Data_.HasShiled)
			{
				BtnFightLabel_.text = EnvVariablesMgr.Instance.GetGameString(1060);
			}
			else
			{
				BtnFightLabel_.text = EnvVariablesMgr.Instance.GetGameString(1059);
			}
			BtnSendMsgLabel_.text = EnvVariablesMgr.Instance.GetGameString(1063);
			UpdateItemUI(Data1_.Data_.Name, Data1_.Data_.HeadIcon, Data1_.Data_.Lev, Data1_.Data_.HighestScore, Data1_.Data_.IsOnline, Data1_.Data_.Faction);
			UpdateBtnOkClickStatus(Data1_.Data_.OID, true);
			
			break;
		}
	}

	public void UpdateItemUI(string name, string headicon, int lev, int score, bool online, int faction)
	{
		Name_.text = name;
		// The head sprite is set to native size and then scaled to 0.65, so a 128-pixel sprite
		// ends up about 83 pixels.
		RoleIcon_.spriteName = headicon + "_L";
		RoleIcon_.MakePixelPerfect();
		RoleIcon_.transform.localScale = Vector3.one * 0.65f;
		Lev_.text = lev.ToString();
		Score_.text = score.ToString();
		OnlineTips_.SetActive(online);
		Faction_.spriteName = Player.Instance.GetFactionSpriteNameByType((e_Faction)faction);
	}

	public void UpdateBtnOkClickStatus(string oid, bool canClick)
	{
		// Every row hears the broadcast, so a row whose held OID differs returns; a row with
		// neither record set always applies the change.
		if((Data1_ != null && oid != Data1_.Data_.OID) || (Data2_ != null && Data2_.OID != oid))	
            return;

		BtnFightBoxCollider_.enabled = canClick;
		BtnFight_.isEnabled = canClick;

		BtnFight_.gameObject.SetActive(false);
		BtnFight_.gameObject.SetActive(true);

		if(TipsPanel.Instance != null)
            TipsPanel.Instance.CloseMsgBox();
	}

	/// <summary>
	/// Flips the block and unblock labels after a block change, on the rows whose friend's shield
	/// state no longer matches the label; labels other than those two are left as they are.
	/// </summary>
	public void ChangeManagerLeftBtnStatus()
	{
		// Data1_ is read only after the label matches 1059 or 1060, which only manager-tab rows
		// show, and those rows always hold Data1_.
		if(BtnFightLabel_.text == EnvVariablesMgr.Instance.GetGameString(1059) && Data1_.Data_.HasShiled)
		{
			BtnFightLabel_.text = EnvVariablesMgr.Instance.GetGameString(1060);
		}
		else if(BtnFightLabel_.text == EnvVariablesMgr.Instance.GetGameString(1060) && !Data1_.Data_.HasShiled)
		{
			BtnFightLabel_.text = EnvVariablesMgr.Instance.GetGameString(1059);
		}
	}

	public void UpdateBtnCancelClickStatus(bool canClick)
	{
		BtnSendMsgBoxCollider_.enabled = canClick;
		BtnSendMsg_.isEnabled = canClick;
	}

	public void DelayUpdateItemBtnOkStatus(string oid, int delaySec, bool canClick)
	{
		// Only a disable notice for this row's friend schedules the re-enable; the button itself
		// is not disabled here, and an enable notice is ignored.
		if(Data1_ != null && oid == Data1_.Data_.OID && canClick == false)
		{
			Invoke("EnableRequestFight", delaySec);
		}
	}

	/// <summary>
	/// Invoked by name once the fight-request limit ends; clearing the record's flag keeps a later
	/// redraw of this friend from disabling the button again.
	/// </summary>
	void EnableRequestFight()
	{
		if(Data1_ != null)
		{
			Data1_.LimiteRequestFight_ = false;
			UpdateBtnOkClickStatus(Data1_.Data_.OID, true);
		}
	}

	// Update is called once per frame
	void Update () {
	}

	void OnDestroy()
	{
		// Removes the same delegates Awake added, so the dispatcher stops calling a destroyed row.
		dordetec.EventDispatcher.RemoveEventListener<string, bool>("FriendPanel.UpdateItemBtnStatus", UpdateBtnOkClickStatus);
		dordetec.EventDispatcher.RemoveEventListener<string, int, bool>("FriendPanel.DelayUpdateItemBtnOkStatus", DelayUpdateItemBtnOkStatus);
		dordetec.EventDispatcher.RemoveEventListener("FriendPanel.ChangeSheilderLabel", ChangeManagerLeftBtnStatus);
	}
}
