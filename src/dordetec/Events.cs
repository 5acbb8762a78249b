/*
 * Defines string keys in nested classes grouped by screen or subsystem, each written as a prefix,
 * a dot and a name, such as "Network.ConnectFailed" reached through Events.Network.ConnectFailed.
 * The classes hold only public const strings, so there is no shared state and no call order to
 * respect. The code that sends a key and the code that checks it can both refer to the same
 * constant instead of repeating the text. C# copies const values into each referencing assembly at
 * compile time, so changing a value means rebuilding every assembly that uses it. No two values in
 * this file are equal, so each key stays distinct when compared as text.
 */
namespace dordetec
{
	public class Events
	{
		#region Network
		public class Network
		{
			/// <summary>
			/// The three connection outcomes get separate keys, so code can tell a failed connect
			/// apart from a connection that dropped later.
			/// </summary>
			public const string ConnectDisconnected = "Network.ConnectDisconnected";
			public const string ConnectSuccessed = "Network.ConnectSuccessed";
			public const string ConnectFailed = "Network.ConnectFailed";
		}
		#endregion

		#region LoginPanel
		public class LoginPanel
		{
			/// <summary>
			/// The value uses the text ProcLoginGASSuccess, not the constant's name, so any code
			/// that matches keys as text must use the value shown here.
			/// </summary>
			public const string ProcLoginGateServerSuccess = "LoginPanel.ProcLoginGASSuccess";
			public const string ProcAfterCloseAnnouncementUI = "LoginPanel.ProcAfterCloseAnnouncementUI";
			public const string ProcLoadCreateRoleScene = "LoginPanel.ProcLoadCreateRoleScene";
			public const string ProcShowLoginTip = "LoginPanel.ProcShowLoginTip";
			public const string ProcSwitchUI = "LoginPanel.ProcSwitchUI";
			public const string ProcConnectGateServerFailed = "LoginPanel.ProcConnectGateServerFailed";
			public const string ProcRequestLoginGameServerFailed = "LoginPanel.ProcRequestLoginGameServerFailed";
			/// <summary>
			/// CreateRole.ProcStopWaiting has the same member name, but the two values differ by
			/// prefix ("LoginPanel." against "CreateRolePanel.") and so remain separate keys.
			/// </summary>
			public const string ProcStopWaiting = "LoginPanel.ProcStopWaiting";
			public const string ProcAccountNotExist = "LoginPanel.ProcAccountNotExist";
		}
	#endregion

		#region AuthAccount
		public class AuthAccount
		{
			public const string AuthFailed = "AuthAccount.AuthFailed";
			public const string LoginGameSuccess = "AuthAccount.LoginGameSuccess";
			public const string LoginGameFailed = "AuthAccount.LoginGameFailed";
			public const string LoginSelectServer = "AuthAccount.LoginSelectServer";
			public const string RegisterSuccess = "AuthAccount.RegisterSuccess";
			public const string LoginGASuccess = "AuthAccount.LoginGASuccess";
			public const string ServerListGet = "AuthAccount.ServerListGet";
			public const string ServerSelect = "AuthAccount.ServerSelect";
		}
		#endregion

		#region GameLogic
		public class GameLogic
		{
			public const string ReLogin = "GameLogic.ReLogin";
			public const string LoginGateServer = "GameLogic.LoginGateServer";
		}
		#endregion

		#region CreateRole
		public class CreateRole
		{
			/// <summary>
			/// Every value in this group starts with "CreateRolePanel." rather than the class name
			/// CreateRole, so a value's prefix cannot always be inferred from the nested class that
			/// holds it.
			/// </summary>
			public const string ChooseRoleIcon = "CreateRolePanel.ChooseRoleIcon";
			public const string CreateFailed = "CreateRolePanel.CreateFailed";
			public const string ProcSelectRoleType = "CreateRolePanel.ProcSelectRoleType";
			public const string ProcUpdateRequestName = "CreateRolePanel.ProcUpdateRequestName";
			public const string ProcStopWaiting = "CreateRolePanel.ProcStopWaiting";
		}
		#endregion

		#region HomeUI
		public class HomeUI
		{
			public const string ChooseGameEnter = "HomeUI.ChooseGameEnter";
			/// <summary>
			/// The constant is named UpdateMoneyUI but its value is "HomeUI.ProcUpdateMoney". Only
			/// the prefix separates it from ShopPanel.ProcUpdateMoney.
			/// </summary>
			public const string UpdateMoneyUI = "HomeUI.ProcUpdateMoney";
			public const string UpdateExpUI = "HomeUI.UpdateExpUI";
			public const string ProcUpdateSigninTipState = "HomeUI.ProcUpdateSigninTipState";
			public const string ProcUpdateNewMailTipState = "HomeUI.ProcUpdateNewMailTipState";
			public const string PlayLevUpExpAddAni = "HomeUI.PlayLevUpExpAddAni";
			public const string PlayLevUpExpAddAniFinish = "HomeUI.PlayLevUpExpAddAniFinish";
			public const string PlayLevUpMoneyAddAni = "HomeUI.PlayLevUpMoneyAddAni";
			public const string ProcUpdateOpenLev = "HomeUI.ProcUpdateOpenLev";
			public const string DragItemsMove = "HomeUI.DragItemsMove";
			public const string ChangeItemBtnStatus = "HomeUI.ChangeItemBtnStatus";
			public const string WaitingRetMsg = "HomeUI.WaitingRetMsg";
			public const string UpdateFriendTips = "HomeUI.UpdateFriendTips";
		}
		#endregion

		#region BattlePanel
		public class BattlePanel
		{
            #region Pvp
            /// <summary>
            /// The two Pvp keys share the "BattlePanel." prefix with the rest of this class; the
            /// region groups them only in source and does not change their values.
            /// </summary>
            public const string ProcRivalPvpAttack = "BattlePanel.ProcRivalPvpAttack";
            /// <summary>
            /// The value includes "Rival" although the constant name does not, so text matching
            /// must use "BattlePanel.ProcRivalPvpBattleStatus".
            /// </summary>
            public const string ProcPvpBattleStatus = "BattlePanel.ProcRivalPvpBattleStatus";
            #endregion

			public const string ResetForNextBoard = "BattlePanel.ResetForNextBoard";
			public const string UpdateScores = "BattlePanel.UpdateScores";

			/// <summary>
			/// The value is "BattlePanel.ProcAttackLogic", without "Player", which keeps it
			/// distinct from ProcAIAttackLogic_Guide further down.
			/// </summary>
			public const string ProcPlayerAttackLogic = "BattlePanel.ProcAttackLogic";
			public const string ProcAdjustBoardControlPos = "BattlePanel.ProcAdjustBoardControlPos";
			public const string ProcBoardControlDragOver = "BattlePanel.ProcBoardControlDragOver";
			public const string ProcUpdateBattleItem = "BattlePanel.ProcUpdateBattleItem";
			public const string ProcPlayBattleItemEffect = "BattlePanel.ProcPlayBattleItemEffect";

			public const string ProcShowBoardControl = "BattlePanel.ProcShowBoardControl";
			public const string ClearAllEffect = "BattlePanel.ClearAllEffect";

			public const string Surrender = "BattlePanel.Surrender";

			// remove obstacles in chessboard
			public const string ProcRemoveObstacles = "BattlePanel.ProcRemoveObstacles";

			// 玩家新手指引-表现部分
			public const string ProcHighlightChessBoard_Guide = "BattlePanel.ProcHighlightChessBoard_Guide";
			public const string ProcHighlightBottomBoardFrame_Guide = "BattlePanel.ProcHighlightBottomBoardFrame_Guide";
			public const string ProcAIAttackLogic_Guide = "BattlePanel.ProcAIAttackLogic_Guide";

			public const string ProcShowExpressionItem = "BattlePanel.ProcShowExpressionItem";

			/// <summary>
			/// This value differs from ClearAllEffect and CloseBattleItemEffect, so each of these
			/// three keys has its own value and none stands in for another.
			/// </summary>
			public const string ProcClearBattlePanelEffect = "BattlePanel.ProcClearBattleEffect";

			public const string ShowCombine = "BattlePanel.ShowCombine";

			// battle over to return
			public const string PvpBattleOver = "BattlePanel.PvpBattleOver";


			public const string CloseBattleItemEffect = "BattlePanel.CloseBattleItemEffect";
		}		
		#endregion

		#region RankPanel
		public class RankPanel
		{
			public const string ProcUpdateRankList = "RankPanel.ProcUpdateRankList";
			public const string ShowSelfItem = "RankPanel.ShowSelfItem";
		}
		#endregion

		#region TaskPanel
		public class TaskPanel
		{
			public const string ProcUpdateTaskList = "TaskPanel.ProcUpdateTaskList";
		}
		#endregion

		#region ShopPanel
		public class ShopPanel
		{
			public const string ProcUpdateItemList = "ShopPanel.ProcUpdateItemList";
			public const string ProcUpdateMoney = "ShopPanel.ProcUpdateMoney";
			public const string ChangeToGoldList = "ShopPanel.ChangeToGoldList";
		}
		#endregion

		#region PvpPlayerOfflinePanel
		public class PvpPlayerOfflinePanel
		{
			public const string ProcReEntryRoom = "PvpPlayerOfflinePanel.ProcReEntryRoom";
		}
		#endregion

		#region Story
		public class Story
		{
			public const string Next = "Story.Next";
			public const string ClickOption = "Story.ClickOption";
			public const string WaitPlayerSelect = "Story.WaitPlayerSelect";
			public const string NextBottom = "Story.NextBottom";
			public const string NextTop = "Story.NextTop";
		}
		#endregion

		#region StoryLogic
		public class StoryLogic
        {
            /// <summary>
            /// This value's prefix is "xBattlePanel", which matches neither this class's name nor
            /// the BattlePanel group, so it cannot equal any BattlePanel key. The next two values
            /// use the prefix "StoryLogicObject".
            /// </summary>
            public const string ShowBattleDialogueInBattle = "xBattlePanel.ShowBattleDialogueInBattle";

			public const string StartStoryLogicByStageLevID = "StoryLogicObject.StartStoryLogicByStageLevID";
			public const string StartStoryLogicByStoryID = "StoryLogicObject.StartStoryLogicByStoryID";
		}
		#endregion

		#region SigninPanel
		public class Signin
		{
			/// <summary>
			/// All values in the Signin class start with "SigninPanel.", the name of the region
			/// rather than of the class.
			/// </summary>
			public const string ProcSignin = "SigninPanel.ProcSignin";
			public const string SignSuccess = "SigninPanel.SignSuccess";
			public const string Signedoday = "SigninPanel.Signedoday";
			public const string ProcUpdateUI = "SigninPanel.ProcUpdateUI";
		}
		#endregion

		#region PvpPracticePanel
		public class PvpPractice
		{
			/// <summary>
			/// Several classes (PvpPractice, PveStagePanel, MailPanel, MailReadPanel,
			/// PlayerInfoPanel) declare a member named ProcUpdateUI. Each value carries its own
			/// prefix, so the keys stay distinct, and callers must go through the correct class.
			/// </summary>
			public const string ProcUpdateUI = "PvpPracticePanel.ProcUpdateUI";
		}
		#endregion

		#region PveStagePanel
		public class PveStagePanel
		{
			public const string ProcUpdateUI = "PveStagePanel.ProcUpdateUI";
		}
		#endregion

		#region MailPanel
		public class MailPanel
		{
			public const string ProcUpdateUI = "MailPanel.ProcUpdateUI";
		}
		#endregion

		#region MailReadPanel
		public class MailReadPanel
		{
			public const string ProcUpdateUI = "MailReadPanel.ProcUpdateUI";
		}
		#endregion

		#region PlayerInfoPanel
		public class PlayerInfoPanel
		{
			public const string ProcUpdateUI = "PlayerInfoPanel.ProcUpdateUI";
			public const string GiftRet = "PlayerInfoPanel.GiftRet";
		}
		#endregion

		#region GuideMask
		public class GuideMask
		{
			/// <summary>
			/// The GuideMask keys share one prefix. Names ending in Ret or Over pair with actions
			/// elsewhere in this file, such as GuideRewardRet and PlaceBoardFrameOver.
			/// </summary>
			public const string GuideCloseUI = "GuideMask.GuideCloseUI";
			public const string ChooseBoardFrame = "GuideMask.ChooseBoardFrame";
			public const string PlaceBoardFrameOver = "GuideMask.PlaceBoardFrameOver";
			public const string BoardControllerLocked = "GuideMask.BoardControllerLocked";
			public const string BattleOverRet = "GuideMask.BattleOverRet";
			public const string ShowBattleBottomCollier = "GuideMask.ShowBattleBottomCollier";
			public const string GuideRewardRet = "GuideMask.GuideRewardRet";
			public const string RotateFailRet = "GuideMask.RotateFailRet";
			public const string UseItemOver = "GuideMask.UseItemOver";
			public const string ShowBattleBottomItemsCollier = "GuideMask.ShowBattleBottomItemsCollier";
		}
		#endregion

		#region FriendPanel
		public class FriendPanel
		{
			public const string UpdateFriendListUI = "FriendPanel.UpdateFriendListUI";
			/// <summary>
			/// The constant is named UpdateItemBtnOkStatus but its value is
			/// "FriendPanel.UpdateItemBtnStatus", without "Ok". Code that compares text must use
			/// the value.
			/// </summary>
			public const string UpdateItemBtnOkStatus = "FriendPanel.UpdateItemBtnStatus";
			public const string UpdateItemBtnCancelStatus = "FriendPanel.UpdateItemBtnCancelStatus";
			/// <summary>
			/// Unlike the value on the line above, this value does contain "Ok", so the delayed key
			/// and the immediate key are two separate strings.
			/// </summary>
			public const string DelayUpdateItemBtnOkStatus = "FriendPanel.DelayUpdateItemBtnOkStatus";
			public const string ChangeSheilderLabel = "FriendPanel.ChangeSheilderLabel";
		}
		#endregion
	}
}
