/*
 * Connects the client's friend features to the game server. Outgoing methods build protobuf
 * requests and send them through GameLogic.SendToGS with fixed message ids. Incoming handlers
 * deserialize the whole byte buffer, update Player's FriendDataMgr, show localized tips and fire
 * EventDispatcher events for the friend panel and home UI. One instance is shared through
 * Instance. A battle invitation goes out, comes back as a request, and is answered with an accept,
 * refuse or busy reply; the requester's id is kept in FriendDataMgr between the prompt and the
 * button click.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using pb;
using dordetec;

public class FriendMsgHandle
{
	static FriendMsgHandle instance;
	public FriendMsgHandle ()
	{}
	/// <summary>
	/// Created on first read, with no locking; the public constructor does not stop other instances
	/// from being made.
	/// </summary>
	public static FriendMsgHandle Instance
	{
		get 
		{
			if(instance == null)
			{
				instance = new FriendMsgHandle();
			}
			
			return instance;
		}
	}
	
	public void OnC2GSRequestFriendList()
	{
		GameLog.Log ("请求好友列表");
		C2GSRequestFriendList proto = new C2GSRequestFriendList();
		
		GameLogic.Instance.SendToGS(10142, proto);
	}
	
	public void OnC2GSRequestAddFriend(string name)
	{
		GameLog.Log ("申请好友");
		C2GSRequestAddFriend proto = new C2GSRequestAddFriend();
		proto.BeRequestName = name;
		
		GameLogic.Instance.SendToGS(10146, proto);
	}
	
	public void OnC2GSProcessAddFriendRequest(string requestOID, bool isAccept)
	{
		GameLog.Log ("处理好友申请回复");
		C2GSProcessAddFriendRequest proto = new C2GSProcessAddFriendRequest();
		proto.StartRequestOID = requestOID;
		proto.AgreeFlag = isAccept;
		
		GameLogic.Instance.SendToGS(10148, proto);
	}
	
	public void OnC2GSProcessManageFriends(string friendOID, ManageFriendType mgrType)
	{
		GameLog.Log ("请求操作:" + mgrType);
		C2GSProcessManageFriends proto = new C2GSProcessManageFriends();
		proto.FrindOID = friendOID;
		proto.ManageType = mgrType;
		
		GameLogic.Instance.SendToGS(10149, proto);
	}
	
	/// <summary>
	/// Callers in this class pass 1 from the accept button, 2 from the refuse button and 3 for
	/// automatic replies. The int is cast straight to the enum, so any value passes through
	/// unchanged.
	/// </summary>
	public void OnC2GSBattleWithFriendRequestRet(int ret, string oid)
	{
		GameLog.Log ("约战回复:" + (int)ret);
		C2GSBattleWithFriendRequestRet proto = new C2GSBattleWithFriendRequestRet();
		proto.RequestOID = oid;
		proto.RetCode = (C2GSBattleWithFriendRequestRet.RequestRetCode)(int)ret;
		
		GameLogic.Instance.SendToGS(10153, proto);
	}
	
	
	
	/// <summary>
	/// Answers the list request and carries both current friends and incoming friend requests. pid
	/// and msgSize are not read; the whole msgBuf is deserialized.
	/// </summary>
	public void OnGS2CRequestFriendListRet( int pid, byte[] msgBuf, int msgSize )
	{	
		GameLog.Log ("反馈好友列表（好友申请列表）");
		Stream mStream = new MemoryStream(msgBuf);
		GS2CRequestFriendListRet stProto = ProtoBuf.Serializer.Deserialize<GS2CRequestFriendListRet>(mStream);
		// Passes false to clear the home UI's waiting state before the lists are filled.
		EventDispatcher.TriggerEvent("HomeUI.WaitingRetMsg", false);
		Player.Instance.FriendDataMgr.AddFriend(stProto.FriendList);
		Player.Instance.FriendDataMgr.AddRequestFriend(stProto.RequestSelfList);
		EventDispatcher.TriggerEvent("FriendPanel.UpdateFriendListUI");
		// Home tips are refreshed because the incoming request list may have changed.
		EventDispatcher.TriggerEvent("HomeUI.UpdateFriendTips");
	}
	
	public void OnGS2CRequestAddFriendRet( int pid, byte[] msgBuf, int msgSize )
	{	
		GameLog.Log ("申请好友操作反馈");
		// Cleared before deserializing, so the waiting state ends even if parsing then throws.
		EventDispatcher.TriggerEvent("HomeUI.WaitingRetMsg", false);
		Stream mStream = new MemoryStream(msgBuf);
		GS2CRequestAddFriendRet stProto = ProtoBuf.Serializer.Deserialize<GS2CRequestAddFriendRet>(mStream);
		// Each known result code maps to one game string, from 1068 to 1072; any other code shows
		// no tip.
		if(stProto.RetCode ==  GS2CRequestAddFriendRet.RequestRetCode.Success)
		{Tips.Text(EnvVariablesMgr.Instance.GetGameString(1068));}
		else if (stProto.RetCode == GS2CRequestAddFriendRet.RequestRetCode.NotExists)
		{Tips.Text(EnvVariablesMgr.Instance.GetGameString(1069));}
		else if (stProto.RetCode == GS2CRequestAddFriendRet.RequestRetCode.CannotRequestSelf)
		{Tips.Text(EnvVariablesMgr.Instance.GetGameString(1070));}
		else if (stProto.RetCode == GS2CRequestAddFriendRet.RequestRetCode.SelfFriendListFull)
		{Tips.Text(EnvVariablesMgr.Instance.GetGameString(1071));}
		else if (stProto.RetCode == GS2CRequestAddFriendRet.RequestRetCode.DestFriendListFull)
		{Tips.Text(EnvVariablesMgr.Instance.GetGameString(1072));}
		
	}
	
	/// <summary>
	/// Incremental pushes: the add and remove handlers change the friend list, and the request-list
	/// handlers below also refresh the home tips.
	/// </summary>
	public void OnGS2CRemoveFriendPlayerBaseInfo( int pid, byte[] msgBuf, int msgSize )
	{
		GameLog.Log ("服务器通知玩家移除好友项");
		Stream mStream = new MemoryStream(msgBuf);
		GS2CRemoveFriendPlayerBaseInfo stProto = ProtoBuf.Serializer.Deserialize<GS2CRemoveFriendPlayerBaseInfo>(mStream);
		Player.Instance.FriendDataMgr.RemoveFriend(stProto.OIDList);
		EventDispatcher.TriggerEvent("FriendPanel.UpdateFriendListUI");
	}
	
	public void OnGS2CAddFriendPlayerBaseInfo( int pid, byte[] msgBuf, int msgSize )
	{
		GameLog.Log ("服务器通知玩家添加好友数据");
		Stream mStream = new MemoryStream(msgBuf);
		GS2CAddFriendPlayerBaseInfo stProto = ProtoBuf.Serializer.Deserialize<GS2CAddFriendPlayerBaseInfo>(mStream);
		Player.Instance.FriendDataMgr.AddFriend(stProto.InfoList);
		EventDispatcher.TriggerEvent("FriendPanel.UpdateFriendListUI");
	}
	
	public void OnGS2CRemoveRequestSelfPlayerBaseInfo( int pid, byte[] msgBuf, int msgSize )
	{
		GameLog.Log ("服务器通知玩家移除好友申请项");
		Stream mStream = new MemoryStream(msgBuf);
		GS2CRemoveRequestSelfPlayerBaseInfo stProto = ProtoBuf.Serializer.Deserialize<GS2CRemoveRequestSelfPlayerBaseInfo>(mStream);
		Player.Instance.FriendDataMgr.RemoveRequestFriend(stProto.OIDList);
		
		EventDispatcher.TriggerEvent("FriendPanel.UpdateFriendListUI");
		EventDispatcher.TriggerEvent("HomeUI.UpdateFriendTips");
	}
	
	public void OnGS2CAddRequestSelfPlayerBaseInfo( int pid, byte[] msgBuf, int msgSize )
	{
		GameLog.Log ("服务器通知玩家添加好友申请项");
		Stream mStream = new MemoryStream(msgBuf);
		GS2CAddRequestSelfPlayerBaseInfo stProto = ProtoBuf.Serializer.Deserialize<GS2CAddRequestSelfPlayerBaseInfo>(mStream);
		Player.Instance.FriendDataMgr.AddRequestFriend(stProto.InfoList);
		EventDispatcher.TriggerEvent("FriendPanel.UpdateFriendListUI");
		EventDispatcher.TriggerEvent("HomeUI.UpdateFriendTips");
	}
	
	public void OnGS2CProcessManageFriendsRet( int pid, byte[] msgBuf, int msgSize )
	{
		GameLog.Log ("反馈好友管理操作");
		Stream mStream = new MemoryStream(msgBuf);
		GS2CProcessManageFriendsRet stProto = ProtoBuf.Serializer.Deserialize<GS2CProcessManageFriendsRet>(mStream);
		// Only the four listed manage types are handled; any other type, or an unlisted code
		// within a type, shows nothing.
		switch(stProto.ManageType)
		{
		case ManageFriendType.BattleWithFriend:
			if(stProto.RetCode == ManageFriendRetCode.Success)
			{
				// Both branches only log. Either way the waiting panel is closed.
				if(stProto.FrindOID == Player.Instance.GetOID())
				{
					GameLog.LogError("对方同意了我的约战");
				}
				else
				{
					GameLog.LogError("约战成功");
				}
				UIManager.OnCloseWindow<WaitingPanel>();
			}
			else if(stProto.RetCode == ManageFriendRetCode.FriendBusy)
			{
				Tips.Text(EnvVariablesMgr.Instance.GetGameString(1073));
			}
			else if(stProto.RetCode == ManageFriendRetCode.FriendOffline)
			{
				Tips.Text(EnvVariablesMgr.Instance.GetGameString(1074));
			}
			else if(stProto.RetCode == ManageFriendRetCode.Refuse)
			{
				// On refusal the friend is marked as limited from now, and the panel is asked to
				// delay its OK button with 90 and false. The early return skips the button
				// re-enable at the end of this case.
				Tips.Text(EnvVariablesMgr.Instance.GetGameString(1075));
				FriendData fdt = Player.Instance.FriendDataMgr.GetFriendDataByOID(stProto.FrindOID);
				if(fdt != null)
				{
					fdt.LimiteRequestFight_ = true;
					fdt.StartLimitTime_ = System.DateTime.Now;
					EventDispatcher.TriggerEvent<string, int, bool>("FriendPanel.DelayUpdateItemBtnOkStatus", stProto.FrindOID, 90, false);					
				}
				if(TipsPanel.Instance != null)
				{
					TipsPanel.Instance.CloseMsgBox();
				}
				return;
			}
			else if(stProto.RetCode == ManageFriendRetCode.NotExists)
			{
				Tips.Text(EnvVariablesMgr.Instance.GetGameString(1076));
			}
			// Runs for success and for every non-refusal code, re-enabling this friend's item
			// button.
			EventDispatcher.TriggerEvent<string,bool>("FriendPanel.UpdateItemBtnStatus", stProto.FrindOID, true);
			break;
		case ManageFriendType.Shield:
			if(stProto.RetCode == ManageFriendRetCode.Success)
			{
				Tips.Text(EnvVariablesMgr.Instance.GetGameString(1077));
				// Sets the local shield flag, which OnGS2CBattleWithFriendRequest reads to
				// auto-reply busy to this friend.
				Player.Instance.FriendDataMgr.GetFriendDataByOID(stProto.FrindOID).Data_.HasShiled = true;
				EventDispatcher.TriggerEvent("FriendPanel.ChangeSheilderLabel");
				
			}
			else if (stProto.RetCode == ManageFriendRetCode.HasShiled)
			{
				Tips.Text(EnvVariablesMgr.Instance.GetGameString(1078));
			}
			else if(stProto.RetCode == ManageFriendRetCode.HasCancelShiled)
			{}
			else if (stProto.RetCode == ManageFriendRetCode.NotExists)
			{
				Tips.Text(EnvVariablesMgr.Instance.GetGameString(1076));
			}
			EventDispatcher.TriggerEvent<string,bool>("FriendPanel.UpdateItemBtnStatus", stProto.FrindOID, true);
			break;
		case ManageFriendType.CancelShiled:
			if(stProto.RetCode == ManageFriendRetCode.Success)
			{
				Tips.Text(EnvVariablesMgr.Instance.GetGameString(1079));
				// Clears the local flag, so later battle requests from this friend show the prompt
				// again.
				Player.Instance.FriendDataMgr.GetFriendDataByOID(stProto.FrindOID).Data_.HasShiled = false;
				EventDispatcher.TriggerEvent("FriendPanel.ChangeSheilderLabel");
			}
			else if(stProto.RetCode == ManageFriendRetCode.HasShiled)
			{}
			else if(stProto.RetCode == ManageFriendRetCode.HasCancelShiled)
			{
				Tips.Text(EnvVariablesMgr.Instance.GetGameString(1080));
			}
			else if(stProto.RetCode == ManageFriendRetCode.NotExists)
			{
				Tips.Text(EnvVariablesMgr.Instance.GetGameString(1076));
			}
			EventDispatcher.TriggerEvent<string,bool>("FriendPanel.UpdateItemBtnStatus", stProto.FrindOID, true);
			break;
		// Delete only shows a tip. It makes no local data change and no button refresh.
		case ManageFriendType.Delete:
			if(stProto.RetCode == ManageFriendRetCode.Success)
			{
				Tips.Text(EnvVariablesMgr.Instance.GetGameString(1081));
			}
			break;
		}
		
		
	}
	
	
	public void OnGS2CBattleWithFriendRequest ( int pid, byte[] msgBuf, int msgSize )
	{
		GameLog.Log ("接到约战请求");
		Stream mStream = new MemoryStream(msgBuf);
		GS2CBattleWithFriendRequest stProto = ProtoBuf.Serializer.Deserialize<GS2CBattleWithFriendRequest>(mStream);
		FriendData fdt = Player.Instance.FriendDataMgr.GetFriendDataByOID(stProto.RequestOID);
		// The checks run in order: a shielded friend, an open BattlePanel, or a TipsPanel checkbox
		// status of 1. Each of these sends reply 3 without showing the player anything.
		if(fdt != null && fdt.Data_.HasShiled)
		{
			Debug.LogError("屏蔽约战，直接回复忙碌");
			OnC2GSBattleWithFriendRequestRet(3, stProto.RequestOID);
		}
		else if(UIManager.IsInShownList("BattlePanel"))
		{
			OnC2GSBattleWithFriendRequestRet(3, stProto.RequestOID);
		}
		else if(TipsPanel.Instance != null && TipsPanel.Instance.GetCheckBoxStatus() == 1)
		{
			OnC2GSBattleWithFriendRequestRet(3, stProto.RequestOID);
		}
		else
		{
			// Any open message box is closed first, so the new prompt replaces it.
			if(TipsPanel.Instance != null)
			{
				TipsPanel.Instance.CloseMsgBox();
			}
			// The OID is stored because the button callbacks take no arguments and read it back. A
			// newer request overwrites it, so a click then answers the latest requester.
			Player.Instance.FriendDataMgr.FightRequestFriendOID_ = stProto.RequestOID;
			Tips.CheckBox(EnvVariablesMgr.Instance.GetGameString(1082), OnClickAccept, OnClickRefuse);
			// Relies on Tips.CheckBox having created TipsPanel.Instance, since it is used here
			// without a null check.
			TipsPanel.Instance.SetCheckBoxBtnLabel(EnvVariablesMgr.Instance.GetGameString(1057),EnvVariablesMgr.Instance.GetGameString(1062));
			// The prompt closes itself after 30; no reply is sent from this method when that
			// happens.
			TipsPanel.Instance.DelayCloseCheckBox(30);
		}
	}
	
	void OnClickAccept()
	{
		OnC2GSBattleWithFriendRequestRet(1, Player.Instance.FriendDataMgr.FightRequestFriendOID_);
	}
	
	void OnClickRefuse()
	{
		OnC2GSBattleWithFriendRequestRet(2, Player.Instance.FriendDataMgr.FightRequestFriendOID_);
	}
	
	/// <summary>
	/// A cancel sends nothing back. It shows a tip and closes the prompt only when a TipsPanel
	/// exists.
	/// </summary>
	public void OnGS2CCancelBattleWithFriendRequest ( int pid, byte[] msgBuf, int msgSize )
	{
		GameLog.Log ("接到取消约战");
		if(TipsPanel.Instance != null)
		{
			Tips.Text(EnvVariablesMgr.Instance.GetGameString(1083));
			TipsPanel.Instance.CloseCheckBox();
		}
	}
}
