/*
 * Runs the friend window: three tabs share one scroll view of FriendListItem rows drawn from
 * Player.Instance.FriendDataMgr. Showing the window asks the server for the friend list and raises
 * a waiting indicator. The rows are built later, when the "FriendPanel.UpdateFriendListUI" event
 * calls UpdateScrollView, and again on each tab change. The add-friend tab also exposes a name
 * search box whose button checks the name before sending a request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FriendPanel : UIPanelBehaviour {

	GameObject CenterAnchor_;

	GameObject TabBtnContainer_;
	sjTabBtnGroup TabBtnGroup_;

	GameObject BtnClose_;

	GameObject FriendListContainer_;
	sjScrollView FriendListScrollView_;
	UIPanel FriendListPanel_;

	GameObject SearchFriend_;
	UILabel SearchFriendLabel_;
	GameObject BtnAddFriend_;
	UILabel FriendCount_;

	/// <summary>
	/// The current tab; UpdateScrollView reads it to choose both the list and the layout.
	/// </summary>
	FriendTabType CurFriendTabType_;

	protected override void OnAwake()
	{
		CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;

		TabBtnContainer_ = CenterAnchor_.transform.FindChild("Background/TabBtnContainer").gameObject;
		// Each tab button carries its FriendTabType value as its logic type, which OnClickTabBtn
		// casts back.
		TabBtnGroup_ = TabBtnContainer_.AddComponent<sjTabBtnGroup>();

		//好友
		TabBtnGroup_.AddBtn(EnvVariablesMgr.Instance.GetGameString(1084), (int)FriendTabType.FriendList, OnClickTabBtn);
		//添加好友
		TabBtnGroup_.AddBtn(EnvVariablesMgr.Instance.GetGameString(1085), (int)FriendTabType.AddFriend, OnClickTabBtn);
		//战友管理
		TabBtnGroup_.AddBtn(EnvVariablesMgr.Instance.GetGameString(1086), (int)FriendTabType.FriendManager, OnClickTabBtn);

		BtnClose_ = CenterAnchor_.transform.FindChild("Background/CloseButton").gameObject;
		UIEventListener.Get(BtnClose_).onClick = OnClickCloseBtn;

		FriendListContainer_ = CenterAnchor_.transform.FindChild("Background/FriendListContainer").gameObject;
		FriendListScrollView_ = UIGlobal.CreateNew<sjScrollView>( FriendListContainer_ );
		FriendListPanel_ = FriendListScrollView_.GetComponent<UIPanel>();

		FriendCount_ = CenterAnchor_.transform.FindChild("Background/FriendCount").GetComponent<UILabel>();

		SearchFriend_ = CenterAnchor_.transform.FindChild("Background/SearchFriend").gameObject;
		SearchFriendLabel_ = SearchFriend_.transform.FindChild("Input/Label").GetComponent<UILabel>();
		BtnAddFriend_ = SearchFriend_.transform.FindChild("ButtonAdd").gameObject;
		UIEventListener.Get(BtnAddFriend_).onClick = OnClickAddFriend;

		// The search box is only needed on the add-friend tab; UpdateScrollView switches it on and
		// off per tab.
		SearchFriend_.SetActive(false);
	}

	void OnClickTabBtn(GameObject go)
	{
		UIGlobal.PlayUISound("SFX_Button01");

		sjTabBtn tabBtn = go.GetComponent<sjTabBtn>();
		if(tabBtn != null)
		{
			FriendTabType newType = (FriendTabType)tabBtn.LogicType;
			// Clicking the tab already shown does nothing, so the list is not rebuilt.
			if(newType != CurFriendTabType_)
			{
				CurFriendTabType_ = newType;
				TabBtnGroup_.UpdateTabBtnState((int)newType);

				UpdateScrollView();
			}
		}
	}

	void OnClickCloseBtn(GameObject go)
	{
		UIGlobal.PlayUISound("SFX_Button01");
		UIManager.OnCloseWindow<FriendPanel>();
	}

	void OnClickAddFriend(GameObject go)
	{
		UIGlobal.PlayUISound("SFX_Button01");
		string addName = SearchFriendLabel_.text;
		// The checks run in order: empty name, own name, friend limit, already a friend. The first
		// one that fails shows its tip, and no request is sent.
		if(string.IsNullOrEmpty(addName))
		{
			//请输入玩家名字
			Tips.Text(EnvVariablesMgr.Instance.GetGameString(1087));
			return;
		}
		else if(addName == Player.Instance.GetName())
		{
			//不能添加自己呀
			Tips.Text(EnvVariablesMgr.Instance.GetGameString(1070));
			return;
		}

		if(Player.Instance.FriendDataMgr.FriendList_.Count > GameConfig.Instance.GetFriendLimit())
		{
			Tips.Text(EnvVariablesMgr.Instance.GetGameString(1058));
			return;
		}

		if(Player.Instance.FriendDataMgr.IsInSelfFriendList(addName))
		{
			//该玩家已在好友列表里面了
			Tips.Text(EnvVariablesMgr.Instance.GetGameString(1106));
			return;
		}

		FriendMsgHandle.Instance.OnC2GSRequestAddFriend(SearchFriendLabel_.text);
		dordetec.EventDispatcher.TriggerEvent<bool>("HomeUI.WaitingRetMsg", true);
	}

	protected override void OnUpdate()
	{
	}

	protected override System.Collections.IEnumerator OnStart()
	{		
		yield break;
	}

	protected override void OnBeginDestroy()
	{
	}

	protected override void OnShow(params object[] args)
	{
		// Every show resets to the friend list tab and blanks the count until the event-driven
		// redraw fills it.
		CurFriendTabType_ = FriendTabType.FriendList;

		FriendCount_.text = string.Empty;

		TabBtnGroup_.UpdateTabBtnState(0);
		FriendMsgHandle.Instance.OnC2GSRequestFriendList();
		dordetec.EventDispatcher.TriggerEvent<bool>("HomeUI.WaitingRetMsg", true);
	}

	void UpdateScrollView()
	{
		// The count always shows the friend list against the limit, even on the request tab, for
		// example 12/50.
		FriendCount_.text = Player.Instance.FriendDataMgr.FriendList_.Count + "/" + GameConfig.Instance.GetFriendLimit();

		// Reset clears the old rows before the chosen tab adds its own.
		FriendListScrollView_.Reset();
		switch(CurFriendTabType_)
		{
		case FriendTabType.FriendList:

			SearchFriend_.SetActive(false);

			List<FriendData> friendList = Player.Instance.FriendDataMgr.FriendList_;
			for(int i=0; i<friendList.Count; ++i)
			{
				// Each row gets the tab type and its record, in the order FriendListItem.UpdateUI
				// reads them as args[0] and args[1].
				FriendListScrollView_.Add<FriendListItem>(CurFriendTabType_, friendList[i]);
			}
			FriendListPanel_.baseClipRegion = new Vector4(0, 0, 554, 750);

			break;

		case FriendTabType.AddFriend:
			
			SearchFriend_.SetActive(true);
			
			List<pb.RequestSelfPlayerBaseInfo> requestFriendList = Player.Instance.FriendDataMgr.RequestFriendList_;
			for(int i=0; i<requestFriendList.Count; ++i)
			{
				FriendListScrollView_.Add<FriendListItem>(CurFriendTabType_, requestFriendList[i]);
			}
			// With centre y 40 and height 670, the top edge stays at 375 as on the other tabs,
			// while the bottom rises from -375 to -295.
			FriendListPanel_.baseClipRegion = new Vector4(0, 40, 554, 670);
			
			break;

		case FriendTabType.FriendManager:

			SearchFriend_.SetActive(false);

			List<FriendData> managerFriendList = Player.Instance.FriendDataMgr.FriendList_;
			for(int i=0; i<managerFriendList.Count; ++i)
			{
				FriendListScrollView_.Add<FriendListItem>(CurFriendTabType_, managerFriendList[i]);
			}
			FriendListPanel_.baseClipRegion = new Vector4(0, 0, 554, 750);
			// Only this tab moves the list container, to y = -69.
			FriendListContainer_.transform.localPosition = new Vector3(0f, -69f, 0f);
						
			break;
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
		// The list is built only when this event fires, not in OnShow.
		dordetec.EventDispatcher.AddEventListener("FriendPanel.UpdateFriendListUI", UpdateScrollView);
	}

	protected override void OnUnregEvent()
	{
		dordetec.EventDispatcher.RemoveEventListener("FriendPanel.UpdateFriendListUI", UpdateScrollView);
	}
}
