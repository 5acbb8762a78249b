using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

using UnityEngine;
public class BattlePanel : UIPanelBehaviour {
	/// <summary>
	/// Root under which OnAwake looks up every other widget by child path.
	/// </summary>
	private GameObject CenterAnchor_ = null;
	/// <summary>
	/// Parent of the board; the first-attack, money-gain and most item effects are also attached
	/// here.
	/// </summary>
	private GameObject GirdContainer_ = null;
	private UISprite ChessBoardSprite_ = null;
	/// <summary>
	/// Board bounds in ChessBoard_ local space, measured once in OnAwake after the cells exist;
	/// ProcessMoveBoardLogic keeps the held piece inside it and BoardControlOnCenter centres on it.
	/// </summary>
	private BoardRect GirdRect_ = null;
	private UIWidget ChessBoard_ = null;
	private GameObject FrameConersContainer_ = null;
	/// <summary>
	/// The four frame corners in the fixed order left-top, right-top, left-bottom, right-bottom;
	/// the rotation array in PlayConersEffect depends on this order.
	/// </summary>
	private List<UISprite> Coners_ = new List<UISprite>();
	/// <summary>
	/// Drop effects spawned on the corners during the intro and destroyed by ClearConersEffects.
	/// </summary>
	private List<GameObject> ConersEffects_ = new List<GameObject>();
	
	/// <summary>
	/// Piece currently held by BoardControl_; while it is non-null, OnUpdate runs
	/// ProcessMoveBoardLogic on it.
	/// </summary>
	private Board CurBoard_ = null;
	private BoardControl BoardControl_ = null;
	/// <summary>
	/// World position of CurBoard_ at the last boundary pass, so ProcessMoveBoardLogic skips frames
	/// in which the piece has not moved.
	/// </summary>
	private Vector3 CurBoardLastPosition_ = new Vector3();
	
	/// <summary>
	/// Own piece tray; its width sets the visible band that IsInContainer tests against.
	/// </summary>
	private UIWidget SelfSelectContainer_ = null;
	private UITexture SelfSelectContainerSprite_=null;
	private GameObject SelfSelectScrollView_ = null;
	
	private GameObject YourTurnContainer_=null;
	private GameObject YourSprite_=null;
	private GameObject YourTurnDi_=null;
	
	private GameObject TurnEffect01_=null;
	private GameObject TurnEffect02_=null;
	private GameObject TurnEffect03_=null;
	/// <summary>
	/// True from PlaySwithchTurnEffect until YourTurnMoveIn. While it is set, UpdateCountdownUI
	/// leaves the slider alone in PvP and in the item guide, so the fill animation is not
	/// overwritten.
	/// </summary>
	private bool IsPlayingTurnSwitchAni_=false;
	
	/// <summary>
	/// Mode passed as the first OnShow argument. It selects the setup path, the score source, how
	/// the countdown is shown and which turn logic runs.
	/// </summary>
	private e_GameMode CurGameMode_ = e_GameMode.Pvp;
	/// <summary>
	/// Read only while CurGameMode_ is Pve.
	/// </summary>
	private pb.PveBattleMode CurPveBattleMode_ = pb.PveBattleMode.Mode_SimulatedConfrontation;
	/// <summary>
	/// Sent with every PvP status message.
	/// </summary>
	private pb.PvpBattleMode CurPvpBattleMode_ = pb.PvpBattleMode.Mode_1v1_Primary;
	/// <summary>
	/// The 21 shape types added in OnAwake. ResetForNextBoard copies it as each camp's full tray
	/// unless a stage supplies its own shapes.
	/// </summary>
	private List<e_ShapeType> ShapeList_ = new List<e_ShapeType>();
	
	private GameObject RivalSelectContainer_ = null;
	private GameObject RivalSelectScrollView_ = null;
	
	/// <summary>
	/// Camp allowed to act. In PvE, when the computer is due to start, it is set to the player's
	/// camp together with a pending Attack status, so the next UpdateAttackLogic flips it to the
	/// computer. PvP sets it to Empty after a placement until the next StartAttack status.
	/// </summary>
	private e_Camp CurTurn_;
	/// <summary>
	/// Start cells of both camps. They are set per mode before ResetForNextBoard or PlayGuideBattle
	/// marks them placeable.
	/// </summary>
	private BlockCoordinate RedCampStartCoord_ = null;
	private BlockCoordinate BlusCampStartCoord_ = null;
	
	/// <summary>
	/// Last countdown value shown; UpdateCountdownUI redraws only when GameLogic reports a
	/// different value.
	/// </summary>
	private int TurnCountdownRemainSecs_ = 0;
	
	private UISprite ScoreContainer_ = null;
	private UILabel SelfScore_ = null;
	private UILabel RivalScore_ = null;
	
	private GameObject TimeUp_ = null;
	
	private UISlider CountdownSlider_ = null;
	private UISprite CountdownContainer_ = null;
	private UILabel LeftSecondLabel_ = null;
	private GameObject CountdownEffect_ = null;
	private GameObject CountdownWarnEffect_ = null;
	
	private GameObject Btn_Quit = null;
	/// <summary>
	/// Attack means a placement has just happened and the turn switch is still pending;
	/// UpdateAttackLogic sets it back to Idle when it performs the switch.
	/// </summary>
	private e_BattleStatus CurBattleStatus_ = e_BattleStatus.Idle;
	private UIButton Btn_Surrender = null;
	/// <summary>
	/// Selects the computer's strategy in ProcAIAttackLogic; at VeryHard it also turns placement
	/// hints off.
	/// </summary>
	private e_Difficulty CurDifficulty_;
	
	private GameObject ItemsContainer_ = null;
	private GameObject RightBtn_ = null;
	private GameObject BtnChangeItem_ = null;
	private BoxCollider BtnChangeItemCollider_ = null;
	private GameObject WheelRight_ = null;
	private GameObject ItemsDi_ = null;
	private UIPanel ItemsListContainerBottom_ = null;
	private UIGrid ItemsListGrid_ = null;
	private UIScrollView ItemsScrollView_ = null;
	private GameObject BlueShine_ = null;
	private GameObject PinkWheel_ = null;
	private GameObject BtnChangeItemEffect_ = null;
	/// <summary>
	/// Item icons in on-screen order, padded to at least three slots; OnClickChangeItem rotates
	/// them in 108-unit steps.
	/// </summary>
	private List<BattleItemIcon> ItemsList_ = new List<BattleItemIcon>();
	
	/// <summary>
	/// While true, ProcShowBoardControl ignores taps; PlayBoardAnimFinishedHandler clears it.
	/// </summary>
	private bool IsPlayBoardAnim_ = false;
	
	/// <summary>
	/// Set by the worker thread when AIBoardData_ is ready, then read and cleared on the main
	/// thread. Both fields are only touched while AIMutex_ is held.
	/// </summary>
	private bool AICalOver_ = false;
	
	private Mutex AIMutex_ = new Mutex();
	
	/// <summary>
	/// Move found by the hard search. Null means no move was found, which ProcAIAttackLogic treats
	/// as the camp being out of moves.
	/// </summary>
	private BoardData AIBoardData_ = null;
	
	// Grid copy and piece lists taken on the main thread for the worker thread's search.
	private AIChessBoard AIChessBoardCopy_ = null;
	private List<BoardData> AISelfBoardDataList_ = null;
	private List<BoardData> AIRivalBoardDataList_ = null;
	
	/// <summary>
	/// Camp whose AI result is pending. The worker thread reads it, so it
	/// must be set before the thread starts.
	/// </summary>
	private e_Camp CurAICamp_;
	/// <summary>
	/// Limits polling for the hard search result to once per 200 ms.
	/// </summary>
	private System.DateTime AITimer_;
	
	/// <summary>
	/// Stage definition in PvE stage mode. When it is non-null, ResetForNextBoard uses the stage's
	/// shapes and layout, and ShowCombineNew uses the stage's red-camp faction for the player's
	/// hints.
	/// </summary>
	private PveStageData StageData_ = null;
	
	private GameObject RivalTweenContainer_ = null;
	private UILabel RivalName_ = null;
	private UILabel RivalLev_ = null;
	private UISprite RivalHeadIcon_ = null;
	private GameObject RivalTurnShineEffect_ = null;
	private GameObject SelfTweenContainer_ = null;
	private UILabel SelfName_ = null;
	private UILabel SelfLev_ = null;
	private UISprite SelfHeadIcon_ = null;
	private GameObject LeftButtons_ = null;
	private GameObject SelfIconContainer_ = null;
	private GameObject SelfTurnShineEffect_ = null;
	private UIButton Btn_Expression = null;
	private GameObject ExpressionContainer_ = null;
	private sjScrollView ExpressionScrollView_ = null;
	private GameObject SelfExpression_ = null;
	private UILabel SelfExpressionText_ = null;
	private UISprite SelfExpressionIcon_ = null;
	private GameObject RivalExpression_ = null;
	private UILabel RivalExpressionText_ = null;
	private UISprite RivalExpressionIcon_ = null;
	/// <summary>
	/// Set once a PvE result has been sent; AttackTimeUp then skips the time-up banner and the turn
	/// switch.
	/// </summary>
	private bool IsGameOver_ = false;
	private bool IsShowSelfExpression_ = false;
	private DateTime ShowSelfExpressionTimer_;
	private bool IsShowRivalExpression_ = false;
	private DateTime ShowRivalExpressionTimer_;
	private UISprite ReadyGo_ = null;
	private string[] ReadyGoSpriteNames_ = {"font_duizhan_ready", "font_duizhan_go"};
	private GameObject AniPlayingMask_ = null;
	/// <summary>
	/// True from FangaiStarMove until CloseFangaiEffect; while it is set, CheckFangaiEffect scrolls
	/// the banner stars every frame.
	/// </summary>
	private bool ItemUsed_ = false;
	private GameObject ObstructHeadIconEffect_ = null;
	/// <summary>
	/// One effect object per item type, created on first use and reused; the Hide methods and
	/// ClearUIEffect look effects up here.
	/// </summary>
	private Dictionary<e_ItemType, GameObject> BattleEffectsDict_ = new Dictionary<e_ItemType, GameObject>();
	private GameObject FangaiEffectContainer_ = null;
	private GameObject FangaiBG_ = null;
	private GameObject FangaiStar1_ = null;
	private GameObject FangaiStar2_ = null;
	private GameObject FangaiStar3_ = null;
	private GameObject FangaiStar1Copy_ = null;
	private GameObject FangaiStar2Copy_ = null;
	private GameObject FangaiStar3Copy_ = null;
	private UITexture FangaiHeadIcon_ = null;
	private GameObject FangaiItemDi_ = null;
	private UISprite FangaiItemIcon_ = null;
	private GameObject FangaiWarning_ = null;
	private GameObject FirstAttackEffect_ = null;
	private GameObject MoneyGainEffect_ = null;
	private GameObject FirstAttackBuffEffect_ = null;
	private GameObject SelfMoneyGainBuffEffect_ = null;
	private GameObject RivalMoneyGainBuffEffect_ = null;
	private GameObject RivalScreenJammingBuff_ = null;
	/// <summary>
	/// Time of the last first-attack effect; the money-gain effect waits 2000 ms after it.
	/// </summary>
	private DateTime ShowMoneyGainTimer_;
	/// <summary>
	/// Stage outcome flags set by ProcPlayerAttackLogic and read by IsMessGameOver for the
	/// designated-board and perfect-attack pass conditions.
	/// </summary>
	private bool IsPlayerAttackAtPveStage_ = false;
	private bool IsPlayerPerfectAttactkAtPveStage_ = false;
	
	/// <summary>
	/// Tray frame the player selected last; cleared when the player's own turn times out.
	/// </summary>
	private BoardFrame CurSelectBoardFrame_ = null;
	
	/// <summary>
	/// The expression scroll view is filled only the first time it opens.
	/// </summary>
	private bool HasInitExpression_ = false;
	
	/// <summary>
	/// When false, ShowCombineNew draws no placement hints; set false at VeryHard difficulty.
	/// </summary>
	private bool ShowBlockTag_ = true;
	
	protected override void OnAwake()
	{
		// Starts the battle music looping; leaving the battle switches back to the other looping
		// track.
		UIGlobal.PlayUISound("Marching_Orders_060_sec_mp3" , true );
		
		CenterAnchor_ = transform.FindChild( "Center_Anchor" ).gameObject;
		
		Btn_Quit = CenterAnchor_.transform.FindChild( "Background/Btn_Quit" ).gameObject;
		
		SelfSelectContainer_ = CenterAnchor_.transform.FindChild( "Background/SelfSelectContainer" ).GetComponent<UIWidget>();
		SelfSelectContainerSprite_ = SelfSelectContainer_.GetComponent<UITexture>();
		// Hidden until FrameBoardMoveIn slides the tray in.
		SelfSelectContainer_.gameObject.SetActive( false );
		
		SelfSelectScrollView_ = SelfSelectContainer_.transform.FindChild( "Container" ).gameObject;
		
		RivalSelectContainer_ = CenterAnchor_.transform.FindChild( "Background/RivalSelectContainer" ).gameObject;
		RivalSelectContainer_.SetActive( false );
		RivalSelectScrollView_ = CenterAnchor_.transform.FindChild( "Background/RivalSelectContainer/Container" ).gameObject;
		
		GirdContainer_ = CenterAnchor_.transform.FindChild( "Background/GirdContainer" ).gameObject;
		ChessBoard_ = GirdContainer_.transform.FindChild( "ChessBoard" ).GetComponent<UIWidget>();
		ChessBoardSprite_ = GirdContainer_.GetComponent<UISprite>();
		
		FrameConersContainer_ = GirdContainer_.transform.FindChild( "FrameConersContainer" ).gameObject;
		InitCorners();
		
		ScoreContainer_ = CenterAnchor_.transform.FindChild( "Background/Score" ).GetComponent<UISprite>();
		ScoreContainer_.gameObject.SetActive( false );
		SelfScore_ = CenterAnchor_.transform.FindChild( "Background/Score/SelfScore" ).GetComponent<UILabel>();
		RivalScore_ = CenterAnchor_.transform.FindChild( "Background/Score/RivalScore" ).GetComponent<UILabel>();
		
		CountdownContainer_ = CenterAnchor_.transform.FindChild( "Background/Countdown" ).GetComponent<UISprite>();
		CountdownContainer_.gameObject.SetActive( false );
		CountdownSlider_ = CountdownContainer_.transform.FindChild( "CountdownSlider" ).GetComponent<UISlider>();
		CountdownSlider_.gameObject.SetActive( false );
		LeftSecondLabel_ = CountdownSlider_.transform.FindChild( "Value" ).GetComponent<UILabel>();
		
		TimeUp_ = CountdownContainer_.transform.FindChild( "TimeUp" ).gameObject;
		TimeUp_.SetActive( false );

		RivalTweenContainer_ = CenterAnchor_.transform.FindChild( "Background/RivalContainer" ).gameObject;
		RivalTweenContainer_.SetActive(false);
		RivalName_ = RivalTweenContainer_.transform.FindChild( "Name/Text" ).GetComponent<UILabel>();
		RivalLev_ = RivalTweenContainer_.transform.FindChild( "Lev/Value" ).GetComponent<UILabel>();
		RivalHeadIcon_ = RivalTweenContainer_.transform.FindChild( "IconContainer/HeadIcon" ).GetComponent<UISprite>();
		// Both turn shine effects start hidden; TurnShineAni shows the one that matches CurTurn_.
		RivalTurnShineEffect_ = UIGlobal.AddUIEffect (RivalHeadIcon_.gameObject, "SE_Frame");
		ShowEffect(RivalTurnShineEffect_, false);
		
		RivalExpression_ = RivalTweenContainer_.transform.FindChild("RivalExpression").gameObject;
		RivalExpressionText_ = RivalExpression_.transform.FindChild("Text").GetComponent<UILabel>();
		RivalExpressionIcon_ = RivalExpression_.transform.FindChild("Icon").GetComponent<UISprite>();

		SelfTweenContainer_ = CenterAnchor_.transform.FindChild( "Background/SelfContainer" ).gameObject;
		SelfTweenContainer_.SetActive(false);
		SelfName_ = SelfTweenContainer_.transform.FindChild( "Name/Text" ).GetComponent<UILabel>();
		SelfLev_ = SelfTweenContainer_.transform.FindChild( "Lev/Value" ).GetComponent<UILabel>();
		SelfHeadIcon_ = SelfTweenContainer_.transform.FindChild( "IconContainer/HeadIcon" ).GetComponent<UISprite>();
		
		SelfIconContainer_ = SelfTweenContainer_.transform.FindChild( "IconContainer" ).gameObject;
		UIEventListener.Get(SelfIconContainer_).onClick = OnClickSelfIcon;
		
		LeftButtons_ = SelfTweenContainer_.transform.FindChild("LeftButtons").gameObject;
		Btn_Surrender = LeftButtons_.transform.FindChild("Btn_Surrender").GetComponent<UIButton>();
		UIEventListener.Get(Btn_Surrender.gameObject).onClick = OnClickBtnSurrender;
		
		SelfTurnShineEffect_ = UIGlobal.AddUIEffect(SelfHeadIcon_.gameObject, "SE_Frame");
		ShowEffect(SelfTurnShineEffect_, false);
		SelfExpression_ = SelfTweenContainer_.transform.FindChild("SelfExpression").gameObject;
		SelfExpressionText_ = SelfExpression_.transform.FindChild("Text").GetComponent<UILabel>();
		SelfExpressionIcon_ = SelfExpression_.transform.FindChild("Icon").GetComponent<UISprite>();
		
		Btn_Expression = LeftButtons_.transform.FindChild("Btn_Expression").GetComponent<UIButton>();
		ExpressionContainer_ = SelfTweenContainer_.transform.FindChild("ExpressionContainer").gameObject;
		ExpressionScrollView_ = UIGlobal.CreateNew<sjScrollView>(ExpressionContainer_);
		ExpressionScrollView_.InitHSpace(10);
		UIEventListener.Get(Btn_Expression.gameObject).onClick = OnClickBtnExpression;
		ExpressionContainer_.gameObject.SetActive(false);
		RivalExpression_.SetActive(false);
		SelfExpression_.SetActive(false);
		
		float beginX = 0f;
		float beginY = 0f;
		// Lays out RowNum by ColumnNum empty cells from the board origin. The cell at row r,
		// column c sits at (c * width, r * height), so row 0 is the bottom row and rows grow
		// upward. Each cell is registered with BlockGirdManager, which checks placements against
		// it.
		for( int row = 0; row < BlockDefine.RowNum; row++ )
		{
			for( int column = 0; column < BlockDefine.ColumnNum; column++ )
			{
				Block tmpBlock = Block.CreateNew( ChessBoard_.gameObject, e_Camp.Empty, e_BlockSize.Size_42x42, e_Faction.None );
				tmpBlock.SetCoordinate( row, column );
				
				float xPos = beginX + column * tmpBlock.GetWidth();
				float yPos = beginY + row * tmpBlock.GetHeight();
				tmpBlock.transform.localPosition = new Vector3( xPos, yPos, 0 );
				
				BlockGirdManager.Instance.AddBlock( row, column, tmpBlock );
			}
		}
		
		// Must come after the cells exist, because it measures ChessBoard_'s size.
		GirdRect_ = GetChessBoardRect( ChessBoard_.transform );
		
		GameLog.Log( "this.GirdRect_[" + GirdRect_.GetMinX() + "],[" + GirdRect_.GetMaxX() + "],[" + GirdRect_.GetMinY() + "],[" + GirdRect_.GetMaxY() + "]" );
		
		// The control starts centred and hidden; it appears only when the player picks a piece
		// from the tray.
		BoardControl_ = BoardControl.CreateNew( ChessBoard_.gameObject );
		BoardControlOnCenter();
		BoardControl_.gameObject.SetActive( false );
		
		// This order is the tray order: InitSelfBoardFrame puts even indices in the top row and
		// odd indices in the bottom row.
		ShapeList_.Add (e_ShapeType.I1);
		ShapeList_.Add (e_ShapeType.I2);
		ShapeList_.Add (e_ShapeType.I3);
		ShapeList_.Add (e_ShapeType.I4);
		ShapeList_.Add (e_ShapeType.I5);
		ShapeList_.Add (e_ShapeType.V3);
		
		ShapeList_.Add (e_ShapeType.L4);
		ShapeList_.Add (e_ShapeType.Z4);
		ShapeList_.Add (e_ShapeType.O4);
		ShapeList_.Add (e_ShapeType.L5);
		ShapeList_.Add (e_ShapeType.T5);
		ShapeList_.Add (e_ShapeType.V5);
		ShapeList_.Add (e_ShapeType.N5);
		ShapeList_.Add (e_ShapeType.Z5);
		ShapeList_.Add (e_ShapeType.T4);
		ShapeList_.Add (e_ShapeType.P5);
		ShapeList_.Add (e_ShapeType.W5);
		ShapeList_.Add (e_ShapeType.U5);
		ShapeList_.Add (e_ShapeType.F5);
		ShapeList_.Add (e_ShapeType.X5);
		ShapeList_.Add (e_ShapeType.Y5);
		
		UIEventListener.Get(Btn_Quit).onClick = OnClickBtnQuit;
		
		InitItems();
		InitFangaiItemsEffect();
		
		ReadyGo_ = CenterAnchor_.transform.FindChild( "Background/ReadyGo" ).GetComponent<UISprite>();
		ReadyGo_.gameObject.SetActive(false);
		
		AniPlayingMask_ = CenterAnchor_.transform.FindChild("Background/AniMaskPanel").gameObject;
		AniPlayingMask_.SetActive(false);
		
		YourTurnContainer_ = CenterAnchor_.transform.FindChild("Background/YourTurnContainer").gameObject;
		YourSprite_ = YourTurnContainer_.transform.FindChild("Your").gameObject;
		YourTurnDi_ = YourTurnContainer_.transform.FindChild("di").gameObject;
		YourTurnContainer_.SetActive(false);
		
		// Registers the panel and the quit button with the guide system, so guide steps can
		// highlight them.
		GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_BattlePanel, Btn_Quit);
		GuideButtonManager.Instance.AddBtn(e_GuideButtonType.PveBattlePanel_, gameObject);
		GuideButtonManager.Instance.AddBtn(e_GuideButtonType.PvpBattlePanel_, gameObject);
		
		// The quit button shows only when RuntimeSetting.ShowTestBtn is set.
		if( true == RuntimeSetting.ShowTestBtn )
		{
			Btn_Quit.gameObject.SetActive( true );
		}
		else
		{
			Btn_Quit.gameObject.SetActive( false );
		}
	}
	
	/// <summary>
	/// Looks up the item tray and the change-item button; both stay hidden until
	/// ItemsRightBtnMoveIn and ItemsMoveIn reveal them.
	/// </summary>
	private void InitItems(){
		
		// item
		ItemsContainer_ = CenterAnchor_.transform.FindChild("Background/ItemsContainer").gameObject;
		
		RightBtn_  = ItemsContainer_.transform.FindChild("RightBtn").gameObject;
		RightBtn_.SetActive(false);
		
		WheelRight_ = RightBtn_.transform.FindChild("Wheel").gameObject;
		BtnChangeItem_ = RightBtn_.transform.FindChild("Btn_ChangeItem").gameObject;
		BtnChangeItemCollider_  = BtnChangeItem_.GetComponent<BoxCollider>() as BoxCollider;
		BlueShine_ = RightBtn_.transform.FindChild("Liang").gameObject;
		UIEventListener.Get(BtnChangeItem_).onClick = OnClickChangeItem;
		
		ItemsDi_ = ItemsContainer_.transform.FindChild("ItemsDi").gameObject;
		ItemsDi_.SetActive(false);
		ItemsListContainerBottom_ = ItemsDi_.transform.FindChild("Container").GetComponent<UIPanel>();
		ItemsScrollView_ = ItemsListContainerBottom_.GetComponent<UIScrollView>(); 
		ItemsListGrid_ = ItemsListContainerBottom_.transform.FindChild("Grid").GetComponent<UIGrid>();
		
		PinkWheel_ = ItemsDi_.transform.FindChild("pinkWheel").gameObject;
	}
	
	/// <summary>
	/// Looks up the parts of the full-width banner that PlayFangAiAni plays when an item is used;
	/// the container starts hidden.
	/// </summary>
	private void InitFangaiItemsEffect(){ // 坚果的、防盖的道具效果
		
		FangaiEffectContainer_ = CenterAnchor_.transform.FindChild("Background/FangaiEffect").gameObject;
		FangaiEffectContainer_.SetActive(false);
		
		FangaiBG_ = CenterAnchor_.transform.FindChild("Background/FangaiEffect/di").gameObject;
		
		FangaiHeadIcon_ = CenterAnchor_.transform.FindChild("Background/FangaiEffect/HeadIconPanel/HeadIcon").GetComponent<UITexture>();
		
		FangaiStar1_ = CenterAnchor_.transform.FindChild("Background/FangaiEffect/star1").gameObject;
		FangaiStar2_ = CenterAnchor_.transform.FindChild("Background/FangaiEffect/star2").gameObject;
		FangaiStar3_ = CenterAnchor_.transform.FindChild("Background/FangaiEffect/star3").gameObject;
		
		FangaiStar1Copy_ = CenterAnchor_.transform.FindChild("Background/FangaiEffect/star1copy").gameObject;
		FangaiStar2Copy_ = CenterAnchor_.transform.FindChild("Background/FangaiEffect/star2copy").gameObject;
		FangaiStar3Copy_ = CenterAnchor_.transform.FindChild("Background/FangaiEffect/star3copy").gameObject;
		
		FangaiItemDi_ = CenterAnchor_.transform.FindChild("Background/FangaiEffect/ItemDi").gameObject;
		
		FangaiItemIcon_ = CenterAnchor_.transform.FindChild("Background/FangaiEffect/ItemDi/Item").GetComponent<UISprite>();
		
		FangaiWarning_ = CenterAnchor_.transform.FindChild("Background/FangaiEffect/warning").gameObject;
	}
	
	private void BtnChangeItemColliderEnable(bool enable)
	{
	}
	
	
	// 设置四个角
	private void InitCorners()
	{
		// Empties any earlier list before reloading the four corners, so repeated calls do not add
		// duplicate entries.
		for( int i = 0; i < Coners_.Count; i++ )
		{
			GameObject.DestroyImmediate( Coners_[i] );
		}
		Coners_.Clear();
		
		var tmpCorner = FrameConersContainer_.transform.FindChild( "Frame_LeftTop" ).GetComponent<UISprite>();
		Coners_.Add( tmpCorner );
		
		tmpCorner = FrameConersContainer_.transform.FindChild( "Frame_RightTop" ).GetComponent<UISprite>();
		Coners_.Add( tmpCorner );
		
		tmpCorner = FrameConersContainer_.transform.FindChild( "Frame_LeftBottom" ).GetComponent<UISprite>();
		Coners_.Add( tmpCorner );
		
		tmpCorner = FrameConersContainer_.transform.FindChild( "Frame_RightBottom" ).GetComponent<UISprite>();
		Coners_.Add( tmpCorner );
		
		// Hidden until ConersMoveIn.
		FrameConersContainer_.SetActive(false);
	}
	
	protected override IEnumerator OnStart()
	{
		yield break;
	}
	
	// 点击自己头像
	private void OnClickSelfIcon(GameObject go)
	{
		UIGlobal.PlayUISound("SFX_Button01" , false );
		// Toggles the left button column. Showing it activates the column and slides it up to y
		// 162. Hiding it slides the column down to y -70, and HideLeftButtons deactivates it only
		// when that tween ends.
		Vector3 oldPos = LeftButtons_.transform.localPosition;
		if (!LeftButtons_.activeSelf){
			LeftButtons_.SetActive(true);
			iTween.MoveTo(LeftButtons_, iTween.Hash("position", new Vector3(oldPos.x, 162, 0), "islocal", true,
			                                        "time", 0.2f, "easetype", iTween.EaseType.easeInOutQuad));
		}
		else{
			iTween.MoveTo(LeftButtons_, iTween.Hash("position", new Vector3(oldPos.x, -70, 0), "islocal", true,
			                                        "time", 0.4f,"easetype", iTween.EaseType.easeInOutQuad,
			                                        "oncomplete","HideLeftButtons","oncompletetarget",gameObject));
		}
	}
	
	/// <summary>
	/// iTween calls this by name when the hide slide completes.
	/// </summary>
	private void HideLeftButtons(){
		LeftButtons_.SetActive(false);
	}
	
	/// <summary>
	/// Rotates the item carousel by one slot when there are more than three items. Icons at x &lt;=
	/// 0 shrink to nothing and BtnChangeItemEnable moves them to the end; the rest slide 108 units
	/// left. With four icons at 0, 108, 216 and 324, the first reappears at 324 and the others end
	/// at 0, 108 and 216. The button collider stays off until a shrink finishes, so a second tap
	/// cannot start an overlapping rotation.
	/// </summary>
	private void OnClickChangeItem(GameObject go)
	{
		UIGlobal.PlayUISound("SFX_Button01" , false );
		
		if( ItemsList_.Count > 3 )
		{
			BtnChangeItemCollider_.enabled = false;
			
			// The shine and pink wheel turn 45 degrees per step and the right wheel -45, in step
			// with the slide.
			Vector3 rotation = BlueShine_.transform.localEulerAngles + new Vector3(0, 0, 45f);
			iTween.RotateTo(BlueShine_, iTween.Hash("rotation", rotation, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutExpo));
			rotation = WheelRight_.transform.localEulerAngles + new Vector3(0, 0, -45f);
			iTween.RotateTo(WheelRight_, iTween.Hash("rotation", rotation, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutExpo));
			rotation = PinkWheel_.transform.localEulerAngles + new Vector3(0, 0, 45f);
			iTween.RotateTo(PinkWheel_, iTween.Hash("rotation", rotation, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutExpo));
			for( int i = 0; i < ItemsList_.Count; i++ )
			{
				if( ItemsList_[i].transform.localPosition.x <= 0 )
				{
					iTween.ScaleTo(ItemsList_[i].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f,"easetype", iTween.EaseType.easeInOutQuad, "oncomplete","BtnChangeItemEnable","oncompletetarget", gameObject, "oncompleteparams", ItemsList_[i]));
				}else {
					Vector3 finalPos = ItemsList_[i].transform.localPosition - new Vector3(108, 0, 0);
					iTween.MoveTo(ItemsList_[i].gameObject, iTween.Hash("position", finalPos, "islocal", true, "time", 0.4f, "easetype", iTween.EaseType.easeInOutQuad));
				}
			}
			
		}
	}
	
	
	
	/// <summary>
	/// Called by iTween with the shrunk icon as its parameter. It puts the icon in the last slot at
	/// 108 * (Count - 1), restores its scale and turns the button collider back on.
	/// </summary>
	private void BtnChangeItemEnable(BattleItemIcon firstItem)
	{
		firstItem.transform.localPosition = new Vector3(108 * (ItemsList_.Count - 1), 0, 0);
		firstItem.transform.localScale = Vector3.one;
		
		BtnChangeItemCollider_.enabled = true;
	}
	
	// 点击退出按钮
	private void OnClickBtnQuit( GameObject go )
	{
		GameLog.Log("OnClickBtnQuit");
		// In PvP an exit status is sent before the panel closes.
		if( CurGameMode_ == e_GameMode.Pvp )
		{
			Player.Instance.SendMsg_PvpBattleStatus(pb.PvpBattleStatus.ExitRoom, CurPvpBattleMode_ , e_Faction.None );
		}
		UIGlobal.PlayUISound("Goal_Oriented_060_sec_mp3" , true );
		
		UIManager.OnCloseWindow<BattlePanel>();
	}
	
	// 随机给出一个种族
	public e_Faction GetRandomFaction( List<e_Faction> factionList )
	{
		// Picks one entry of factionList at random; the list needs at least one entry.
		int randIndex = sjUtility.RandGet( ( uint )factionList.Count );
		return factionList[randIndex];
	}
	
	// 进入战斗前UI动画展示，然后进入游戏逻辑
	protected override void OnShow( params object[] args )
	{
		// args[0] is the game mode and the other arguments depend on it. PvE passes the PvE mode
		// in args[1] and, in args[2], a difficulty for a simulated match or a PveStageData for a
		// stage; PvP passes the start-battle notification in args[1]. PvE and PvP first trigger a
		// story event and continue in the callback passed to it; guide modes go straight to
		// PlayGuideBattle.
		CurGameMode_ = (e_GameMode)args[0];
		
		BoardControl_.SetGameMode( CurGameMode_ );
		
		switch( CurGameMode_ )
		{
			case e_GameMode.Pve:
			{
				CurPveBattleMode_ = (pb.PveBattleMode)args[1];
				switch( CurPveBattleMode_ )
				{
					case pb.PveBattleMode.Mode_SimulatedConfrontation:
						{
							CurDifficulty_ = (e_Difficulty)args[2];
							int storyID = 0;
							dordetec.EventDispatcher.TriggerEvent<int,System.Action>(
								   "StoryLogicObject.StartStoryLogicByStoryID",
							       storyID,
							       PveSimCallBack_Guide
							);
							
						}
						break;
					case pb.PveBattleMode.Mode_Stage:
						{
							StageData_ = (PveStageData)args[2];
							
							// A stage the player has not passed yet plays its pre-battle story
							// first; a passed stage starts at once.
							bool hasPlayStory = !StageData_.HasPassed();
							if( hasPlayStory )
							{
								dordetec.EventDispatcher.TriggerEvent<int, e_StoryAppearPosition, e_StoryBattleStatus, System.Action>(
								     "StoryLogicObject.StartStoryLogicByStageLevID",
								     StageData_.GetID(),
								     e_StoryAppearPosition.BattleUI,
								     e_StoryBattleStatus.Before_Battle,
								     PveStageCallBack
								);
								
							}else {
								PveStageCallBack();
							}
						}
						break;
				}
			}
				break;
			case e_GameMode.Pvp:
			{
				// Keeps OnUpdate's game logic off until the intro ends in GameStart.
				BattleActorManager.Instance.SetGameStart(false);
				
				pb.GS2CSNotifyStartPvpBattle startPvpBattleData = (pb.GS2CSNotifyStartPvpBattle)args[1];
				CurPvpBattleMode_ = startPvpBattleData.BattleMode;
			
				// Red always moves first in PvP, and the player is Red exactly when their OID
				// matches the notification's first attacker.
				CurTurn_ = e_Camp.Red;
				RedCampStartCoord_ = new BlockCoordinate( startPvpBattleData.RedCampStartBlock.Row, startPvpBattleData.RedCampStartBlock.Column );
				BlusCampStartCoord_ = new BlockCoordinate( startPvpBattleData.BlueCampStartBlock.Row, startPvpBattleData.BlueCampStartBlock.Column );
				
				string selfOID = Player.Instance.GetOID();
				e_Camp selfCamp = e_Camp.Red;
				if( selfOID == startPvpBattleData.FirstAttackOID )
				{
					selfCamp = e_Camp.Red;
				}else
				{
					selfCamp = e_Camp.Blue;
				}
				BattleActorManager.Instance.SetSelfCamp(selfCamp);
				
				e_Camp rivalCamp = BattleActorManager.Instance.GetRivalCamp();
				// Only the first rival entry is used.
				BattleActorManager.Instance.InitPlayerInfo(rivalCamp, startPvpBattleData.RivalList[0]);
				
				BattleActorManager.Instance.SetFaction( selfCamp, ( e_Faction )startPvpBattleData.SelfFaction );
				
				BattleActorManager.Instance.SetFaction( rivalCamp, ( e_Faction ) startPvpBattleData.RivalList[0].Faction );
				
				// The first-attack badge sits on the head icon of whichever side is Red. It is
				// created once and reused on later boards.
				if (FirstAttackBuffEffect_ == null){
					if (GetSelfCamp() != e_Camp.Red){
						FirstAttackBuffEffect_ = UIGlobal.AddUIEffect(RivalHeadIcon_.gameObject, "SE_ItemOffensiveBuff");
					}else{
						FirstAttackBuffEffect_ = UIGlobal.AddUIEffect(SelfHeadIcon_.gameObject, "SE_ItemOffensiveBuff");
					}
				}
				
				FirstAttackBuffEffect_.SetActive(true);
				FirstAttackBuffEffect_.transform.localPosition = new Vector3(52, 35, 0);
				
				var storyID = 0;
				dordetec.EventDispatcher.TriggerEvent<int,System.Action>(
					   "StoryLogicObject.StartStoryLogicByStoryID",
				       storyID,
				       PvpCallBack_Guide
				);
			}
				break;
			
			case e_GameMode.GuideNew:
			{
				if( Player.Instance.GuideDataMgr.NeedBattleGuide() )
				{
					PlayGuideBattle();
				}
			}
			break;
			
			case e_GameMode.GuideWithItem:
			{
				#region 游戏入门引导
				PlayGuideBattle();
				Btn_Surrender.isEnabled = false;
				Btn_Expression.isEnabled = false;
				#endregion
			}
			break;
		}
	}
	
	// PVP 战斗初始化
	private void PvpCallBack_Guide(){
		
		// Story callback for PvP. It builds the board and trays, hides them for the intro and
		// starts the intro chain.
		ResetForNextBoard(true);
		
		PrepareForAni();
		PlayUIAni();
	}
	
	
	private void PveSimCallBack_Guide(){
		
		InitSimulateBattle();
		PrepareForAni();
		PlayUIAni();	
	}
	
	/// <summary>
	/// Story callback for stage mode; it is also called directly when the stage's story is skipped.
	/// </summary>
	private void PveStageCallBack()
	{
		InitMessBattle();
		PrepareForAni();
		PlayUIAni();
	}
	
	// PVE演习战斗初始化
	private void InitMessBattle()
	{
		// Sets up a stage battle. The player is always Red, the start cells are fixed at (4, 4)
		// and (9, 9), and the first mover and both factions come from the stage data. At VeryHard,
		// placement hints are off.
		BattleActorManager.Instance.SetGameStart(false);
		
		CurTurn_ = StageData_.GetStartCamp();
		RedCampStartCoord_ = new BlockCoordinate( 4, 4 );
		BlusCampStartCoord_ = new BlockCoordinate( 9, 9 );
		
		BattleActorManager.Instance.SetSelfCamp(e_Camp.Red);
		
		BattleActorManager.Instance.SetFaction(e_Camp.Red, StageData_.GetRedCampFaction());
		BattleActorManager.Instance.SetFaction(e_Camp.Blue, StageData_.GetBlueCampFaction());
		
		CurDifficulty_ = StageData_.GetDifficulty();
		if( CurDifficulty_ == e_Difficulty.VeryHard )
		{
			ShowBlockTag_ = false;
		}
		
		ResetForNextBoard(true);
	}
	
	// PVE演习战斗初始化
	private void InitSimulateBattle()
	{
		// Sets up a simulated match. The player is Red and moves first, and Blue gets a random
		// faction from the ones that differ from the player's; a Water player faces Air, Earth or
		// Fire.
		BattleActorManager.Instance.SetGameStart(false);
		
		CurTurn_ = e_Camp.Red;
		RedCampStartCoord_ = new BlockCoordinate( 4, 4 );
		BlusCampStartCoord_ = new BlockCoordinate( 9, 9 );
		
		BattleActorManager.Instance.SetSelfCamp(e_Camp.Red);
		
		BattleActorManager.Instance.SetFaction(e_Camp.Red, Player.Instance.GetFaction());
		
		List<e_Faction> factionList = new List<e_Faction>();
		factionList.Add(e_Faction.Air);
		factionList.Add(e_Faction.Earth);
		factionList.Add(e_Faction.Water);
		factionList.Add(e_Faction.Fire);
		// Only one entry can match, so the loop stops after removing it.
		for( int i = 0; i < factionList.Count; i++ )
		{
			if( factionList[i] == Player.Instance.GetFaction() )
			{
				factionList.Remove( factionList[i] );
				break;
			}
		}
		
		e_Faction campFaction = GetRandomFaction(factionList);
		BattleActorManager.Instance.SetFaction(e_Camp.Blue, campFaction);
		
		// CurDifficulty_ here is the one OnShow read from args[2].
		if( CurDifficulty_ == e_Difficulty.VeryHard )
		{
			ShowBlockTag_ = false;
		}
		
		ResetForNextBoard(true);
	}
	
	// 切换到下一场
	private void ResetForNextBoard( bool isFirstShow )
	{
		// Builds one board: it clears the grid and per-camp state, creates both trays, marks the
		// start cells and resets the scores, item bar and countdown. When isFirstShow is false no
		// intro animation runs, so the item bar is shown and the game started here instead of in
		// GameStart.
		ExpressionContainer_.SetActive(false);
		SelfExpression_.SetActive(false);
		RivalExpression_.SetActive(false);
		
		IsGameOver_ = false;
		AniPlayingMask_.SetActive(false);
		
		IsPlayerAttackAtPveStage_ = false;
		IsPlayerPerfectAttactkAtPveStage_ = false;
		
		BlockGirdManager.Instance.ResetForNextBoard();
		e_Camp selfCamp = GetSelfCamp();
		e_Camp rivalCamp = GetRivalCamp();
		
		BattleActorManager.Instance.ResetForNextBoard(CurGameMode_);
		CustomBoardDataManager.Instance.ResetForNextBoard();
		
		// 生成自己方的
		List<e_ShapeType> selfList = new List<e_ShapeType>(ShapeList_);
		// Each camp gets its own copy of the full shape list, so the two trays never share a list.
		List<e_ShapeType> rivalList = new List<e_ShapeType>(ShapeList_);
		// A stage replaces both full trays with its initial shapes, sorted by the camp in each
		// entry. Every entry is also registered with CustomBoardDataManager, and the player's
		// entries with BattleActorManager.
		if( CurGameMode_ == e_GameMode.Pve && CurPveBattleMode_ == pb.PveBattleMode.Mode_Stage && null != StageData_ )
		{
			CurTurn_ = StageData_.GetStartCamp();
			selfList.Clear();
			rivalList.Clear();
			List<pb.BlokusEditorData> editorDataList = StageData_.GetInitialShapeDataList();
			for( int i = 0; i < editorDataList.Count; i++ )
			{
				pb.BlokusEditorData editorData = editorDataList[i];
				e_Camp camp = (e_Camp)editorData.Camp;
				e_ShapeType shapeType = (e_ShapeType)editorData.ShapeType;
				
				if( camp == selfCamp )
				{
					selfList.Add( (e_ShapeType)shapeType );
					BattleActorManager.Instance.AddMessInitBoardShapeTypeList( selfCamp, shapeType );
				}else
				{
					rivalList.Add( (e_ShapeType)shapeType );
				}
				CustomBoardDataManager.Instance.AddCustomBoardData( editorData );	

			}
		}
		InitSelfBoardFrame(selfList);
		InitRivalBoardFrame(rivalList);
		
		// Marks each camp's start cell as placeable for that camp; a start coordinate outside the
		// grid yields null and is skipped.
		Block tmpBlock = BlockGirdManager.Instance.GetBlock( RedCampStartCoord_.Row, RedCampStartCoord_.Column );
		if( null != tmpBlock )
		{
			tmpBlock.SetPlaceable( e_Camp.Red, true );
			tmpBlock.SetStartBlock( true );
		}
		
		tmpBlock = BlockGirdManager.Instance.GetBlock( BlusCampStartCoord_.Row, BlusCampStartCoord_.Column );
		if( null != tmpBlock )
		{
			tmpBlock.SetPlaceable( e_Camp.Blue, true );
			tmpBlock.SetStartBlock( true );
		}
		
		SelfScore_.text = "0";
		RivalScore_.text = "0";
		CountdownSlider_.value = 0;
		
		if( CurGameMode_ == e_GameMode.Pve )
		{
			switch( CurPveBattleMode_ )
			{
				case pb.PveBattleMode.Mode_SimulatedConfrontation:
					{
						// When the rival moves first, the turn is set to the player with a pending
						// Attack status. For example, CurTurn_ Blue becomes Red here; the next
						// UpdateAttackLogic then computes Blue as the next mover and calls
						// ProcAIAttackLogic(Blue).
						if( selfCamp == CurTurn_ )
						{
							CurBattleStatus_ = e_BattleStatus.Idle;
						}else {
							CurBattleStatus_ = e_BattleStatus.Attack;
							CurAICamp_ = rivalCamp;
							CurTurn_ = selfCamp;
						}
					}
					break;
				case pb.PveBattleMode.Mode_Stage:
					{
						
						if( null != StageData_ )
						{
							// 演习中 附带的特殊方块
							List<pb.BlokusEditorData> editorDataList = StageData_.GetEditorDataList();
							// 演习中 方块限制
							List<pb.LimitedBlockData> limitBlockDataList = StageData_.GetLimitDataList();
							
							// Pre-placed pieces and locked cells are applied before placeable
							// cells are recalculated, so the hints take them into account.
							InitFromBlokusEditorData( editorDataList, limitBlockDataList );
							
							BlockGirdManager.Instance.RecalPlaceableBlock( CurTurn_, ShowBlockTag_ );
						}
						if( selfCamp == CurTurn_ )
						{
							CurBattleStatus_ = e_BattleStatus.Idle;
						}else {
							CurBattleStatus_ = e_BattleStatus.Attack;
							CurAICamp_ = rivalCamp;
							CurTurn_ = selfCamp;
						}
					}
					break;
			}
		}
		
		// The item bar, player info and countdown are refreshed for every board, the first one and
		// later ones alike.
		ProcUpdateBattleItem();
		UpdatePlayerInfo();
		ResetCD();
		
		if (!isFirstShow){
			ItemsDi_.SetActive(true);
			ItemsListContainerBottom_.gameObject.SetActive(true);
			BattleActorManager.Instance.SetGameStart(true);
		}
	}
	
	/// <summary>
	/// Rebuilds the item bar from the player's battle items, padded with null entries to at least
	/// three icons; an icon with null data is an empty slot. Scrolling is off when there are three
	/// icons or fewer, and in the item guide the icons ignore taps.
	/// </summary>
	private void ProcUpdateBattleItem(){
		
		List<ItemData> battleItemList = Player.Instance.ItemDataMgr.QueryBattleItemList();
		while(battleItemList.Count < 3){
			battleItemList.Add(null);
		}
		ClearItemList();
		for(int i = 0; i < battleItemList.Count; i++){
			// The tray is active while each icon is created and filled, and hidden again
			// afterwards.
			ItemsDi_.SetActive(true);
			BattleItemIcon item = UIGlobal.CreateNew<BattleItemIcon>(ItemsListGrid_.gameObject);
			item.name = "item_0" + i.ToString();
			UIEventListener.Get(item.gameObject).onClick = OnClickBattleItem;
			item.UpdateUI(battleItemList[i]);
			ItemsList_.Add(item);
			ItemsDi_.SetActive(false);
		}
		
		// Asks the grid to lay out the new icons again.
		ItemsListGrid_.repositionNow = true;
		
		if(ItemsList_.Count <= 3){
			ItemsScrollView_.enabled = false;
		}
		if( CurGameMode_ == e_GameMode.GuideWithItem ){
			for(int i = 0 ; i < ItemsList_.Count ; i++ )
			{
				ItemsList_[i].GetComponent<BoxCollider>().enabled = false;
			}
		}
	}
	
	// 清除上一场的道具
	private void ClearItemList()
	{
		for (int i = 0; i < ItemsList_.Count; i++){
			GameObject.DestroyImmediate(ItemsList_[i].gameObject);
		}
		ItemsList_.Clear();
	}
	
	// 轮到自己
	private void ProcPlayerTurn()
	{
		// Hides and recentres the piece control. On the player's turn it then plays the full
		// turn-switch animation in PvP and the item guide, or only the "your turn" banner in other
		// modes.
		BoardControlOnCenter();
		BoardControl_.gameObject.SetActive( false );
		
		e_Camp selfCamp = GetSelfCamp();
		if( CurTurn_ == selfCamp )
		{
			if(CurGameMode_ == e_GameMode.Pvp || CurGameMode_ == e_GameMode.GuideWithItem){
				// 自己出手，播放边框UI效果
				PlaySwithchTurnEffect();
			}else {
				YourTurnMoveIn();
			}
		}
	}
	
	// 切换出手权UI播放
	private void PlaySwithchTurnEffect(){
		
		// First step of the turn-switch chain: an effect flies from (-520, 770) to the slider in
		// 0.3 s, then TurnEffectFirstOver, CountdownSliderUp, TimeSliderFullBoom and
		// YourTurnMoveIn follow through oncomplete and Invoke. The slider is emptied here so it
		// can refill on screen.
		IsPlayingTurnSwitchAni_=true;
		CountdownSlider_.value = 0;
		LeftSecondLabel_.text = string.Empty;
		
		if (TurnEffect01_ == null){
			TurnEffect01_ = UIGlobal.AddUIEffect(CountdownContainer_.gameObject, "SE_NextTurn01");
		}
		if (TurnEffect01_ != null){
			Vector3 startPos = new Vector3(-520, 770, 0);
			Vector3 endPos = CountdownSlider_.transform.localPosition;
			Vector3 dir = startPos - endPos;
			// Turns the effect along its flight path: Atan2 gives the direction in radians,
			// 57.29578 converts it to degrees, and 90 degrees are added. A path pointing straight
			// left (dir.x negative, dir.y 0) gives 180 + 90 = 270 degrees.
			float rotationZ = 90 + Mathf.Atan2(dir.y, dir.x) * 57.29578f;
			TurnEffect01_.transform.localEulerAngles = new Vector3(0, 0, rotationZ);
			
			TurnEffect01_.transform.localPosition = startPos;
			TurnEffect01_.SetActive(true);
			iTween.MoveTo(TurnEffect01_, iTween.Hash("position", endPos, "time", 0.3f,"islocal", true,
			                                         "easetype", iTween.EaseType.easeInOutQuad,
			                                         "oncomplete","TurnEffectFirstOver","oncompletetarget", gameObject));
			// The shake starts just after the 0.3 s flight ends.
			Invoke("CountdownShake", 0.35f);
		}
	}
	
	/// <summary>
	/// MoveFrom jumps the container 3 units right and down, then eases it back to its current spot
	/// over 0.1 s.
	/// </summary>
	void CountdownShake(){
		Vector3 curPos = CountdownContainer_.transform.localPosition;
		iTween.MoveFrom(CountdownContainer_.gameObject, iTween.Hash( "position", curPos + new Vector3(3, -3, 0), "time", 0.1f,"islocal", true,"easetype", iTween.EaseType.easeInOutQuad));
	}
	
	private void TurnEffectFirstOver(){
		TurnEffect01_.SetActive(false);
		
		if (TurnEffect02_ == null){
			TurnEffect02_ = UIGlobal.AddUIEffect(CountdownContainer_.gameObject, "SE_NextTurn02");
		}
		TurnEffect02_.SetActive(true);
		Invoke("CountdownSliderUp", 0.3f);
	}
	
	private void CountdownSliderUp(){
		if (TurnEffect02_ != null){
			TurnEffect02_.SetActive(false);
		}
		
		// Fills the slider from 0 to 1 through ChangeSlider; the seconds label is filled only when
		// the fill completes.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.3f, "easetype", iTween.EaseType.easeInOutQuad,
		                                       "onupdate","ChangeSlider","oncomplete","TimeSliderFullBoom"));
	}
	
	private void TimeSliderFullBoom(){
		if (TurnEffect03_ == null){
			TurnEffect03_ = UIGlobal.AddUIEffect(CountdownContainer_.gameObject, "SE_NextTurn03");
		}
		TurnEffect03_.SetActive(true);
		LeftSecondLabel_.text = GameConfig.Instance.GetAttackCountdown().ToString();
		Invoke("YourTurnMoveIn", 0.3f);
	}
	
	
	/// <summary>
	/// Slides the "your" sprite and its backing in from opposite sides, after which YourTurnMoveOut
	/// slides them out. Clearing IsPlayingTurnSwitchAni_ here lets the countdown display resume.
	/// </summary>
	private void YourTurnMoveIn(){
		if (TurnEffect03_ != null){
			TurnEffect03_.SetActive(false);
		}
		YourTurnContainer_.SetActive(true);
		
		YourSprite_.transform.localPosition = new Vector3(-500, 0, 0);
		iTween.MoveTo(YourSprite_, iTween.Hash( "position", new Vector3(-100, 0, 0), "time", 0.2f,"islocal", true,
		                                        "easetype", iTween.EaseType.easeInOutQuad));
		
		YourTurnDi_.transform.localPosition = new Vector3(500, 0, 0);
		iTween.MoveTo(YourTurnDi_, iTween.Hash( "position", Vector3.zero, "time", 0.2f,"islocal", true,
		                                        "easetype", iTween.EaseType.easeInOutQuad,
		                                        "oncomplete","YourTurnMoveOut", "oncompletetarget", gameObject));
		
		IsPlayingTurnSwitchAni_=false;
	}
	
	private void YourTurnMoveOut(){
		// Both leave after a 0.2 s pause; when the backing's tween ends, HideYourTurn deactivates
		// the container.
		iTween.MoveTo(YourSprite_, iTween.Hash( "position", new Vector3(500, 0, 0), "time", 0.2f,"islocal", true, "delay", 0.2f,
		                                        "easetype", iTween.EaseType.easeInOutQuad));
		
		iTween.MoveTo(YourTurnDi_, iTween.Hash( "position", new Vector3(-500, 0, 0), "time", 0.2f,"islocal", true, "delay", 0.2f,
		                                        "easetype", iTween.EaseType.easeInOutQuad,
		                                        "oncomplete", "HideYourTurn","oncompletetarget",gameObject));
	}
	
	private void HideYourTurn(){
		YourTurnContainer_.SetActive(false);
	}
	
	// 出手UI容器消失
	public IEnumerator DelayHideYourTurn()
	{
		// Coroutine that deactivates the banner one second after it starts.
		yield return new WaitForSeconds(1f);
		
		YourTurnContainer_.SetActive(false);
	}
	
	// 准备出手
	private void PrepareForAni()
	{
		// Hides everything the intro reveals. The start tags dim to 0.3 alpha, the own tray frames
		// and their pieces are deactivated, the rival pieces turn transparent, and the item bar
		// and slider are hidden. Both start coordinates must already be set and lie inside the
		// grid, because their cells are used without a null check.
		BoardControl_.gameObject.SetActive( false );
		
		Block tmpBlock = null;
		
		// 入场显示红方起始点
		tmpBlock = BlockGirdManager.Instance.GetBlock( RedCampStartCoord_.Row, RedCampStartCoord_.Column );
		tmpBlock.SetTagAlpha(0.3f);
		
		// 入场显示蓝方起始点
		tmpBlock = BlockGirdManager.Instance.GetBlock( BlusCampStartCoord_.Row, BlusCampStartCoord_.Column );
		tmpBlock.SetTagAlpha(0.3f);
		
		// 隐藏底框
		BattleActor battleActor = BattleActorManager.Instance.GetBattleActor(GetSelfCamp());
		for( int i = 0; i < (GetBoardFrameList(GetSelfCamp()) as List<BoardFrame>).Count; i++ )
		{
			BoardFrame boardFrame = (GetBoardFrameList(GetSelfCamp()) as List<BoardFrame>)[i];
			boardFrame.gameObject.SetActive(false);
			boardFrame.GetBoard().gameObject.SetActive(false);
		}
		
		battleActor = BattleActorManager.Instance.GetBattleActor(GetRivalCamp());
		for( int i = 0; i < (battleActor as BattleActor).GetBoardFrameList().Count; i++ )
		{
			BoardFrame boardFrame = (battleActor as BattleActor).GetBoardFrameList()[i];
			boardFrame.GetBoard().GetContainer().alpha = 0;
		}
				
		ItemsDi_.SetActive(false);
		for(int i = 0 ; i < ItemsList_.Count ; i++ ){
			ItemsList_[i].ShowContainer(false);
		}
		
		CountdownSlider_.gameObject.SetActive(false);
	}
	
	// 重置倒计时
	private void ResetCD()
	{
		// Restarts GameLogic's turn countdown at the configured attack time and shows the full
		// number.
		GameLogic.Instance.SetTurnCountdownSecs( GameConfig.Instance.GetAttackCountdown() );
		
		CountdownSlider_.value = GameConfig.Instance.GetAttackCountdown();
		LeftSecondLabel_.text = GameConfig.Instance.GetAttackCountdown().ToString();
		
		CountdownSlider_.gameObject.SetActive(true);
	}
	
	// 初始化底框
	private void InitSelfBoardFrame( List<e_ShapeType> shapeList )
	{
		// Lays out the player's tray in two rows with columns 95 units apart. Even indices go on
		// the top row (y 46) and odd ones on the bottom row (y -46), in column i / 2. Index 0
		// lands at (-194, 46), 1 at (-194, -46), 2 at (-99, 46) and 3 at (-99, -46). Tapping a
		// frame calls OnClickBoardFrameBottom.
		float beginPosX = -194f;
		float beginPosY = 46;
		float offsetX = 95;
		e_Camp selfCamp = GetSelfCamp();
		e_Faction faction = BattleActorManager.Instance.GetSelfFaction();
		
		for( int i = 0; i < shapeList.Count; i++ )
		{
			e_ShapeType type = shapeList[i];
			BoardFrame tmpBoardFrame = BoardFrame.CreateNew( SelfSelectScrollView_.gameObject, true, type, selfCamp, faction );
			float xPos = beginPosX + (int)(i / 2) * offsetX;
			if( i % 2 == 0 )
			{
				beginPosY = 46f;
				tmpBoardFrame.SetFirstRow(true);
			}else
			{
				beginPosY = -46;
				tmpBoardFrame.SetFirstRow(false);
			}
			tmpBoardFrame.transform.localPosition = new Vector3(xPos, beginPosY, 0 );
			UIEventListener.Get( tmpBoardFrame.gameObject ).onClick = OnClickBoardFrameBottom;
			
			AddBoardFrame( selfCamp, tmpBoardFrame );
		}
	}
	
	// 初始化底框
	private void InitRivalBoardFrame( List<e_ShapeType> shapeList )
	{
		// Lays out the rival's tray seven frames wide, 54 units apart, with rows 34 units apart.
		// Index 8 is in column 1, row 1, at (-107, 0); 21 frames fill rows at y 34, 0 and -34.
		// These frames get no click handler.
		float beginPosX = -161f;
		float beginPosY = 34f;
		float offsetX = 54f;
		float offsetY = 34f;
		e_Camp camp = GetRivalCamp();
		e_Faction faction = GetFaction(camp);
		
		for( int i = 0; i < shapeList.Count; i++ )
		{
			e_ShapeType type = shapeList[i];
			BoardFrame tmpBoardFrame = BoardFrame.CreateNew( RivalSelectScrollView_, false, type, camp, faction );
			float xPos = beginPosX + i % 7 * offsetX;
			float yPos = beginPosY - i / 7 * offsetY;
			tmpBoardFrame.transform.localPosition = new Vector3(xPos, yPos, 0 );
			
			AddBoardFrame( camp, tmpBoardFrame );
		}
	}
	
	// 更新玩家信息
	private void UpdatePlayerInfo()
	{
		// Fills the player's name, level and head icon from Player, then the rival's from the
		// source for the mode: PvP rival data, the stage NPC, or the item guide's rival one level
		// above the player. Every other case, including the simulated match and the first guide,
		// uses the PvE simulation entry for CurDifficulty_, or a default name, level 1 and a
		// default icon when there is none. Head icon sprites take an _S suffix.
		SelfName_.text = Player.Instance.GetName();
		SelfLev_.text = Player.Instance.GetLev().ToString();
		SelfHeadIcon_.spriteName = Player.Instance.GetHeadIcon() + "_S";

		bool UpdateRivalInfo = false;
		if( CurGameMode_ == e_GameMode.Pvp )
		{
			RivalName_.text = BattleActorManager.Instance.GetRivalName() ;
			RivalLev_.text = BattleActorManager.Instance.GetRivalLev().ToString() ;
			RivalHeadIcon_.spriteName = BattleActorManager.Instance.GetRivalHeadIcon() + "_S";
			UpdateRivalInfo = true;
		}else if( CurGameMode_ == e_GameMode.Pve ){
			if( CurPveBattleMode_ == pb.PveBattleMode.Mode_Stage )
			{
				RivalName_.text = StageData_.GetNpcName();
				RivalLev_.text = StageData_.GetNpcLev().ToString();
				RivalHeadIcon_.spriteName = StageData_.GetNpcHeadIcon() + "_S";
				UpdateRivalInfo = true;
			}
		}
		else if( CurGameMode_ == e_GameMode.GuideWithItem ){
			RivalName_.text =  Player.Instance.GuideDataMgr.RivalName_;
			RivalLev_.text = ( Player.Instance.GetLev() + 1 ).ToString();
			RivalHeadIcon_.spriteName = "icon_touxianga01_S"; 
			UpdateRivalInfo = true;
		}
		
		if( false == UpdateRivalInfo )
		{
#region Mess_Info
			pb.PveSimType simType = DataConfigMgr.Instance.QueryPveSimType((int)CurDifficulty_);
			if( null != simType )
			{
				RivalName_.text = simType.NpcName;
				RivalLev_.text = simType.NpcLev.ToString();
				RivalHeadIcon_.spriteName = simType.NpcHeadIcon + "_S";
			}else
			{
				RivalName_.text = EnvVariablesMgr.Instance.GetGameString(1023);
				RivalLev_.text = "1";
				RivalHeadIcon_.spriteName = "icon_touxianga01" + "_S";
			}
#endregion
		}
	}
	
	/// <summary>
	/// Applies a stage layout. Each editor entry's cells become that camp's pieces and can no
	/// longer be placed on. Each limit entry freezes its cell by Status: 1 for both camps, 2 for
	/// Blue, 3 for Red. Other Status values and cells outside the grid are ignored.
	/// </summary>
	private void InitFromBlokusEditorData( List<pb.BlokusEditorData> editorDataList, List<pb.LimitedBlockData> limitBlockDataList )
	{
		for( int i = 0; i < editorDataList.Count; i++ )
		{
			pb.BlokusEditorData editorData = editorDataList[i];
			e_Camp camp = (e_Camp)editorData.Camp;
			e_Faction faction = GetFaction(camp);
			
			for( int j = 0; j < editorData.BlockList.Count; j++ )
			{
				pb.BlockData blockData = editorData.BlockList[j];
				Block tmpBlock = BlockGirdManager.Instance.GetBlock( blockData.Row, blockData.Column );
				if( null != tmpBlock )
				{
					tmpBlock.UpdateCamp( camp, e_BlockSize.Size_42x42, faction );
					tmpBlock.SetAvailble( false );
					tmpBlock.SetPlaceable( e_Camp.Empty, false );
				}
				
			}
		}
		
		for( int i = 0; i < limitBlockDataList.Count; i++ )
		{
			pb.LimitedBlockData limitBlockData = limitBlockDataList[i];
			Block tmpBlock = BlockGirdManager.Instance.GetBlock( limitBlockData.Row, limitBlockData.Column );
			if( null != tmpBlock )
			{
				if( limitBlockData.Status == 1 )
				{
					tmpBlock.SetFreezeType(e_FreezeType.BothUnavailable);
					tmpBlock.SetAvailble(false);
				}
				else if( limitBlockData.Status == 2 )
				{
					tmpBlock.SetFreezeType(e_FreezeType.BlueUnavailable);
					tmpBlock.SetAvailble(false);
				}
				else if( limitBlockData.Status == 3 )
				{
					tmpBlock.SetFreezeType(e_FreezeType.RedUnavailable);
					tmpBlock.SetAvailble(false);
				}
			}
		}
	}
	protected override void OnReShow()
	{
	}
	
	protected override void OnClose()
	{
	}
	
	/// <summary>
	/// Subscribes every handler by event name. OnUnregEvent must mirror this list entry for entry,
	/// with the same names, type arguments and handlers.
	/// </summary>
	protected override void OnRegEvent()
	{
		dordetec.EventDispatcher.AddEventListener<pb.GS2CNotifyRivalPvpAttack>("BattlePanel.ProcRivalPvpAttack", ProcRivalPvpAttack );
		dordetec.EventDispatcher.AddEventListener<bool, pb.PvpBattleStatus>("BattlePanel.ProcRivalPvpBattleStatus", ProcPvpBattleStatus );
		// Starts another board through an event; the bool is passed on as isFirstShow.
		dordetec.EventDispatcher.AddEventListener<bool>("BattlePanel.ResetForNextBoard", ResetForNextBoard );
		dordetec.EventDispatcher.AddEventListener("BattlePanel.UpdateScores", UpdateScores );
		dordetec.EventDispatcher.AddEventListener<e_Camp, e_ShapeType, bool>("BattlePanel.ProcAttackLogic", ProcPlayerAttackLogic );
		dordetec.EventDispatcher.AddEventListener("BattlePanel.ProcAdjustBoardControlPos", ProcAdjustBoardControlPos );
		dordetec.EventDispatcher.AddEventListener("BattlePanel.ProcBoardControlDragOver", ProcBoardControlDragOver );
		dordetec.EventDispatcher.AddEventListener("BattlePanel.ProcUpdateBattleItem", UpdateBattleItemList);
		
		dordetec.EventDispatcher.AddEventListener<string,int,int>("BattlePanel.ProcPlayBattleItemEffect", ProcPlayBattleItemEffect);
		
		dordetec.EventDispatcher.AddEventListener("BattlePanel.Surrender", Surrender);
		dordetec.EventDispatcher.AddEventListener<pb.GS2CRemoveObstacles.ObstaclesType ,int>("BattlePanel.ProcRemoveObstacles", ProcRemoveObstacles);
		
		dordetec.EventDispatcher.AddEventListener("BattlePanel.ProcHighlightChessBoard_Guide",ProcHighlightChessBoard_Guide);
		
		dordetec.EventDispatcher.AddEventListener("BattlePanel.ProcHighlightBottomBoardFrame_Guide",ProcHighlightBottomBoardFrame_Guide);
		
		dordetec.EventDispatcher.AddEventListener<BoardData>("BattlePanel.ProcAIAttackLogic_Guide",ProcAIAttackLogic_Guide);
		
		dordetec.EventDispatcher.AddEventListener<bool>("HomeUI.ChangeItemBtnStatus",BtnChangeItemColliderEnable);
		
		dordetec.EventDispatcher.AddEventListener<bool, pb.ExpressionType>("BattlePanel.ProcShowExpressionItem", ProcShowExpressionItem);
		dordetec.EventDispatcher.AddEventListener("BattlePanel.ProcClearBattleEffect", ProcClearBattlePanelEffect);
		dordetec.EventDispatcher.AddEventListener<bool>("BattlePanel.ShowCombine", ShowCombineNew);
		dordetec.EventDispatcher.AddEventListener("BattlePanel.PvpBattleOver", PvpBattleOver);
		dordetec.EventDispatcher.AddEventListener("BattlePanel.CloseBattleItemEffect", ClearBattleEffect);
	}
	
	protected override void OnUnregEvent()
	{
		dordetec.EventDispatcher.RemoveEventListener<pb.GS2CNotifyRivalPvpAttack>("BattlePanel.ProcRivalPvpAttack", ProcRivalPvpAttack);
		dordetec.EventDispatcher.RemoveEventListener<bool, pb.PvpBattleStatus>("BattlePanel.ProcRivalPvpBattleStatus", ProcPvpBattleStatus );
		dordetec.EventDispatcher.RemoveEventListener<bool>("BattlePanel.ResetForNextBoard", ResetForNextBoard);
		dordetec.EventDispatcher.RemoveEventListener("BattlePanel.UpdateScores", UpdateScores);
		dordetec.EventDispatcher.RemoveEventListener<e_Camp, e_ShapeType, bool>("BattlePanel.ProcAttackLogic", ProcPlayerAttackLogic);
		dordetec.EventDispatcher.RemoveEventListener("BattlePanel.ProcAdjustBoardControlPos", ProcAdjustBoardControlPos);
		dordetec.EventDispatcher.RemoveEventListener("BattlePanel.ProcBoardControlDragOver", ProcBoardControlDragOver);
		dordetec.EventDispatcher.RemoveEventListener("BattlePanel.ProcUpdateBattleItem", UpdateBattleItemList);
		
		dordetec.EventDispatcher.RemoveEventListener<string,int,int>("BattlePanel.ProcPlayBattleItemEffect", ProcPlayBattleItemEffect);
		
		dordetec.EventDispatcher.RemoveEventListener("BattlePanel.Surrender", Surrender);
		dordetec.EventDispatcher.RemoveEventListener<pb.GS2CRemoveObstacles.ObstaclesType ,int>("BattlePanel.ProcRemoveObstacles", ProcRemoveObstacles);
		
		dordetec.EventDispatcher.RemoveEventListener("BattlePanel.ProcHighlightChessBoard_Guide",ProcHighlightChessBoard_Guide);
		
		dordetec.EventDispatcher.RemoveEventListener("BattlePanel.ProcHighlightBottomBoardFrame_Guide",ProcHighlightBottomBoardFrame_Guide);
		
		dordetec.EventDispatcher.RemoveEventListener<BoardData>("BattlePanel.ProcAIAttackLogic_Guide",ProcAIAttackLogic_Guide);
		
		dordetec.EventDispatcher.RemoveEventListener<bool>("HomeUI.ChangeItemBtnStatus",BtnChangeItemColliderEnable);
		
		dordetec.EventDispatcher.RemoveEventListener<bool, pb.ExpressionType>("BattlePanel.ProcShowExpressionItem", ProcShowExpressionItem);
		dordetec.EventDispatcher.RemoveEventListener("BattlePanel.ProcClearBattleEffect", ProcClearBattlePanelEffect);
		dordetec.EventDispatcher.RemoveEventListener<bool>("BattlePanel.ShowCombine", ShowCombineNew);
		dordetec.EventDispatcher.RemoveEventListener("BattlePanel.PvpBattleOver", PvpBattleOver);
		dordetec.EventDispatcher.RemoveEventListener("BattlePanel.CloseBattleItemEffect", ClearBattleEffect);
	}
	
	/// <summary>
	/// Stops the countdown sound and game logic; OnUpdate then skips the countdown, effects, hints
	/// and AI polling.
	/// </summary>
	private void PvpBattleOver()
	{
		UIGlobal.StopAudioSource("SFX_CountDown");
		BattleActorManager.Instance.SetGameStart(false);
	}
	
	// Pve演习 计算出双方得分
	public ScoresData GetPveScoresData( e_Camp camp )
	{
		// Scores computed from the grid itself. PvE and guide modes show these; PvP shows
		// BattleActorManager's scores instead.
		return BlockGirdManager.Instance.GetScoresData(camp);
	}
	
	// 更新得分
	private void UpdateScores()
	{
		e_Camp selfCamp = GetSelfCamp();
		e_Camp rivalCamp = GetRivalCamp();
		
		if( CurGameMode_ == e_GameMode.Pve )
		{
			ScoresData selfScoreData = GetPveScoresData(selfCamp);
			ScoresData rivalScoreData = GetPveScoresData(rivalCamp);
			SelfScore_.text = selfScoreData.GetTotalScores().ToString();
			RivalScore_.text = rivalScoreData.GetTotalScores().ToString();
		}
		else if( CurGameMode_ == e_GameMode.Pvp )
		{
			int selfScore = BattleActorManager.Instance.GetScores( selfCamp );
			int rivalScore = BattleActorManager.Instance.GetScores( rivalCamp );
			SelfScore_.text = selfScore.ToString();
			RivalScore_.text = rivalScore.ToString();
		}else if( CurGameMode_ == e_GameMode.GuideNew ||
			     CurGameMode_ == e_GameMode.GuideWithItem){
			ScoresData selfScoreData = GetPveScoresData(selfCamp);
			ScoresData rivalScoreData = GetPveScoresData(rivalCamp);
			SelfScore_.text = selfScoreData.GetTotalScores().ToString();
			RivalScore_.text = rivalScoreData.GetTotalScores().ToString();
		}
	}
	
	// 更新出手倒计时
	private void UpdateCountdownSlider()
	{
		// Shows the remaining seconds as a fraction of the configured attack time: 15 of 30 gives
		// 0.5. From 10 seconds down the warning effect is on. The countdown sound starts only on
		// the update where the value is exactly 10, and UpdateCountdownUI calls this once per
		// change.
		int attackCD = GameConfig.Instance.GetAttackCountdown();
		CountdownSlider_.value = ( float )TurnCountdownRemainSecs_ / ( float )attackCD;
		LeftSecondLabel_.text = TurnCountdownRemainSecs_.ToString();
		
		// 最后10s闪烁
		if( TurnCountdownRemainSecs_ <= 10 )
		{
			if( 10 == TurnCountdownRemainSecs_ )
			{
				UIGlobal.PlayUISound("SFX_CountDown" , false );
			}
			
			if( null != CountdownWarnEffect_ )
			{
				if( !CountdownWarnEffect_.activeSelf )
				{
					CountdownWarnEffect_.SetActive( true );
				}
			}else
			{
				// Created on first need and only toggled afterwards.
				CountdownWarnEffect_ = UIGlobal.PlayUIEffect("SE_TimeSlotWarn", Vector3.zero);
				CountdownWarnEffect_.transform.localPosition = new Vector3(4.27f, -4.89f, 18f );
			}
			
		}else{
			if( null != CountdownWarnEffect_ )
			{
				if( CountdownWarnEffect_.activeSelf )
				{
					CountdownWarnEffect_.SetActive( false );
				}
			}
		}
		
	}
	
	/// <summary>
	/// Syncs the item icons with the player's current items. Icons without data, or whose item type
	/// is gone, are destroyed and matching ones are refreshed. The remaining icons are sorted by x
	/// into ItemsList_, and empty slots are added until there are three.
	/// </summary>
	private void UpdateBattleItemList(){
		
		List<ItemData> battleItemList = Player.Instance.ItemDataMgr.QueryBattleItemList();
		// 去掉使用光的item
		for(int i = 0 ; i < ItemsList_.Count ; i++){
			if(ItemsList_[i].GetData() == null)
			{
				ItemsList_[i].DestroySelf();
			}else{
				bool find = false;
				for(int j = 0 ; j < battleItemList.Count ; j++)
				{
					if(ItemsList_[i].GetData().GetTypeID() == battleItemList[j].GetTypeID())
					{
						ItemsList_[i].UpdateUI(battleItemList[j]);
						find = true;
					}
				}
				if(!find)
				{
					GameLog.Log("道具 [" + ItemsList_[i].GetData().GetName() +"] 使用光了     count:" + ItemsList_.Count);
					ItemsList_[i].DestroySelf();
				}
			}	
		}
		
		// Skips null entries and destroys any remaining icon that has no data.
		List<BattleItemIcon> validItemList = new List<BattleItemIcon>();
		for(int i = 0 ; i < ItemsList_.Count ; i++){
			if(ItemsList_[i] == null){
				continue;
			}
			if(ItemsList_[i].GetData() == null)
			{
				ItemsList_[i].DestroySelf();
				continue;
			}
			validItemList.Add(ItemsList_[i]);
		}
		
		// SortByPos replaces ItemsList_, so from here on the list holds only the kept icons.
		SortByPos(validItemList);
		
		while(ItemsList_.Count < 3){
			BattleItemIcon item = UIGlobal.CreateNew<BattleItemIcon>(ItemsListGrid_.gameObject);
			UIEventListener.Get(item.gameObject).onClick = OnClickBattleItem;
			item.UpdateUI(null);
			item.ShowCanUseEffect(false);
			ItemsList_.Add(item);
		}
		
		ItemsListGrid_.repositionNow = true;
		
		if(ItemsList_.Count <= 3){
			ItemsScrollView_.enabled = false;
		}
	}
	
	/// <summary>
	/// Sorts the given icons by ascending local x with a pairwise swap pass, renames them by their
	/// new index and replaces ItemsList_ with that order. Icons at x 216, 0 and 108 come out in the
	/// order 0, 108, 216.
	/// </summary>
	void SortByPos(List<BattleItemIcon> list)
	{
		for(int i = 0 ; i < list.Count ; i++)
		{
			for(int j = i + 1 ; j < list.Count ; j++)
			{
				Vector3 pos = list[j].transform.localPosition;
				if(pos.x < list[i].transform.localPosition.x)
				{
					BattleItemIcon tmp = null;
					tmp = list[j];
					list[j] = list[i];
					list[i] = tmp;
				}
			}
		}
		ItemsList_.Clear();
		for(int i = 0 ; i < list.Count ; i++)
		{
			list[i].name = "0" + i.ToString();
			ItemsList_.Add(list[i]);
		}
	}
	
	/// <summary>
	/// Returns the index of the icon with the largest x. On ties the earlier index wins, because
	/// the test is strictly greater. The list needs at least one icon.
	/// </summary>
	int GetLastBattleItemIconIndex(List<BattleItemIcon> list)
	{
		// 当前宝石最大的x值
		Vector3 pos = list[0].transform.localPosition;
		float maxX = pos.x;
		int index = 0;
		for(int i = 1 ; i < list.Count ; i++)
		{
			Vector3 pos2 = list[i].transform.localPosition;
			if(pos2.x > maxX)
			{
				maxX = list[i].transform.localPosition.x;
				index = i; 
			}
		}
		return index;
	}
	
	/// <summary>
	/// Tests only the horizontal axis: true when the frame's position, in the container's local
	/// space, lies within half the container's width of its centre. For a 400-wide container, x
	/// from -200 to 200 counts as inside.
	/// </summary>
	private bool IsInContainer( BoardFrame boardFrame, UIWidget container )
	{
		Vector3 tmpPos = container.transform.InverseTransformPoint( boardFrame.transform.position );
		float passPlayArea = container.width;
		if( tmpPos.x >= -passPlayArea / 2 && tmpPos.x <= passPlayArea / 2 )
		{
			return true;
		}
		
		return false;
	}
	
	// 更新出手方块的位置
	public void BoardControlOnCenter()
	{
		// Centres the control on the grid at half of GirdRect_'s width and height, so it needs
		// GirdRect_, which OnAwake measures.
		float xPos = GirdRect_.GetWidth() / 2f;
		float yPos = GirdRect_.GetHeight() / 2f;
		float zPos = 0;
		
		BoardControl_.transform.localPosition = new Vector3( xPos, yPos, zPos );
	}
	
	/// <summary>
	/// Returns null for an index out of range.
	/// </summary>
	private BoardFrame GetByIndex( int nIndex, List<BoardFrame> boardFrameList )
	{
		if( nIndex >= 0 && nIndex < boardFrameList.Count )
		{
			return boardFrameList[nIndex];
		}
		
		return null;
	}
	
	// 底部框在可视范围内的中间的方块
	public BoardFrame GetVisibleCenterBoardFrame()
	{
		// Returns the middle one of the own tray frames that still hold a piece and lie within the
		// tray's visible band, or null if there are none. With five such frames it returns index
		// 2; with four it also returns index 2.
		e_Camp selfCamp = GetSelfCamp();
		List<BoardFrame> boardFrameList = GetBoardFrameList( selfCamp );
		List<BoardFrame> tmpList = new List<BoardFrame>();
		for( int i = 0; i < boardFrameList.Count; i++ )
		{
			BoardFrame boardFrame = boardFrameList[i];
			BoardData boardData = boardFrame.GetBoardData();
			if( null != boardData )
			{
				if( IsInContainer(boardFrame, SelfSelectContainer_) )
				{
					tmpList.Add( boardFrame );
				}
			}
		}
		
		int tmpCount = tmpList.Count;
		if( 0 == tmpCount )
		{
			return null;
		}
		else
		{
			int tmpIndex = tmpCount / 2;
			return tmpList[tmpIndex];
		}
	}
	
	/// <summary>
	/// Builds the board rectangle in the given transform's space: ChessBoard_'s position there,
	/// truncated to whole units, plus the board widget's width and height.
	/// </summary>
	public BoardRect GetChessBoardRect( Transform localTransform )
	{
		Vector3 tmpPos = localTransform.InverseTransformPoint( ChessBoard_.transform.position );
		int nChessBoardWidth = GetChessBoardWidth();
		int nChessBoardHeight = GetChessBoardHeight();
		return new BoardRect( (int)tmpPos.x, (int)tmpPos.y, nChessBoardWidth, nChessBoardHeight );
	}
	
	public int GetChessBoardWidth()
	{
		return ChessBoard_.width;
	}
	
	public int GetChessBoardHeight()
	{
		return ChessBoard_.height;
	}

	/// <summary>
	/// Tray tap handler. It ignores frames whose piece has been used, hides the control when the
	/// tapped shape is already held and visible, and otherwise shows the control with that shape.
	/// In the first guide the held piece is replaced by the tapped shape before the comparison, so
	/// a tap while the control is visible hides it.
	/// </summary>
	public void OnClickBoardFrameBottom( GameObject go )
	{
		UIGlobal.PlayUISound("SFX_Button01" , false );
		e_Camp selfCamp = GetSelfCamp();
		GameLog.Log( "OnClickBoardFrameBottom, SelfCamp[" + selfCamp + "], curTurn[" + CurTurn_ + "]" );
		
		BoardFrame boardFrame = go.GetComponent<BoardFrame>();
		BoardData boardData = boardFrame.GetBoardData();
		if( null == boardData )
		{
			return;
		}
		
		if( CurGameMode_ == e_GameMode.GuideNew ){
			CurBoard_ = BoardControl_.UpdateControlBoard ( boardData.GetShapeType(), e_Camp.Red ,CurGameMode_,Player.Instance.GetFaction());
		}
		
		bool IsSameBoard = false;
		if(boardData != null && CurBoard_ != null && boardData.GetShapeType() == CurBoard_.GetShapeType() && BoardControl_.gameObject.activeSelf){
			IsSameBoard = true;
		}
		
		if( IsSameBoard )
		{
			BoardControl_.gameObject.SetActive( false );			
		}else
		{
			ProcShowBoardControl( boardFrame );
		}
		
		if ( BoardControl_.gameObject.activeSelf)
		{
			BoardControl_.SetBGAlpha(255);
		}
	}
	
	/// <summary>
	/// Shows the piece control holding the frame's shape when it is the player's turn, and records
	/// the frame as selected. Guide steps of UI type 2 or 3 give the player the turn first. In PvE
	/// the camp is taken from the frame itself. A null frame shows the control with an empty shape.
	/// </summary>
	private void ProcShowBoardControl( BoardFrame boardFrame )
	{
		if( IsPlayBoardAnim_ )
		{
			GameLog.Log("当前正在播放动画，请稍后再试");
			return;
		}
		
		e_Camp selfCamp = BattleActorManager.Instance.GetSelfCamp();
		e_Faction faction = BattleActorManager.Instance.GetSelfFaction();
		GameLog.Log( "SelfCamp[" + selfCamp + "], curTurn[" + CurTurn_ + "]" );
		if( null != Player.Instance.GuideDataMgr.GetCurSubGuideData() ){
			if(Player.Instance.GuideDataMgr.GetCurSubGuideData().GetConfigData().UIType == 3 ||
		       Player.Instance.GuideDataMgr.GetCurSubGuideData().GetConfigData().UIType == 2)
			{
				CurTurn_ = selfCamp;
			}
		}
		// A tap out of turn hides the control instead of showing it.
		if( CurTurn_ != selfCamp )
		{
			// 轮到对方出手
			GameLog.Log( "当前回合不能进攻" );
			BoardControl_.gameObject.SetActive( false );
			BoardControl_.SetBGAlpha(1);
			return;
		}
		
		if( null != boardFrame )
		{
			if( CurGameMode_ == e_GameMode.Pve )
			{
				selfCamp = boardFrame.GetCamp();
			}
			GameLog.Log( "ProcShowBoardControl, selfCamp[" + selfCamp + "], curTurn[" + CurTurn_ + "]" );
			
			e_ShapeType shapeType = boardFrame.GetShapeType();
			// 点击自己的底框，显示出手方块
			if( CurTurn_ == selfCamp )
			{
				if( false == BoardControl_.gameObject.activeSelf )
				{
					BoardControl_.gameObject.SetActive( true );
					
					CurBoard_ = BoardControl_.UpdateControlBoard( shapeType, selfCamp, CurGameMode_,faction );
				}else
				{
					BoardControl_.gameObject.SetActive( true );
					CurBoard_ = BoardControl_.UpdateControlBoard( shapeType, selfCamp, CurGameMode_,faction);
				}
				SetSelectBoardFrame( selfCamp, boardFrame );
			}
			
		}else
		{
			BoardControl_.gameObject.SetActive( true );
			CurBoard_ = BoardControl_.UpdateControlBoard( e_ShapeType.Empty, selfCamp, CurGameMode_,faction );
		}
	}
	
	/// <summary>
	/// Clears the animation lock that makes ProcShowBoardControl ignore taps.
	/// </summary>
	private void PlayBoardAnimFinishedHandler(GameObject go)
	{
		IsPlayBoardAnim_ = false;
	}

	
	// 重置AI Timer
	private void ResetAITimer()
	{
		AITimer_ = System.DateTime.Now;
	}
	
	/// <summary>
	/// True once 200 ms have passed since ResetAITimer.
	/// </summary>
	private bool IsOverAITimer()
	{
		System.DateTime nowTime = System.DateTime.Now;
		double interval = nowTime.Subtract( AITimer_ ).TotalMilliseconds;
		if( interval >= 200d )
		{
			return true;
		}else
		{
			return false;
		}
	}
	
	private void ProcPveStageAccount()
	{
	}
	
	// 是否为演习模式下游戏结束
	private bool IsMessGameOver()
	{
		// Checks the stage's pass condition. Once the stage is decided, it sends the PvE result
		// with each camp's grid scores, sets IsGameOver_ and returns true; otherwise it returns
		// false. Under every condition, a surrender by the player turns the result into a fail.
		e_Camp selfCamp = GetSelfCamp();
		e_Camp rivalCamp = GetRivalCamp();
		
		bool isSelfGameOver = IsCampGameOver(selfCamp);
		bool isRivalGameOver = IsCampGameOver(rivalCamp);
		
		
		// 触发演习胜利条件，则胜利；或者 自己方和对方都没有方块可选了，则双方都GAME OVER
		if( null != StageData_ )
		{
			e_PassCondition passCondition = StageData_.GetPassCondition();
			switch( passCondition )
			{
				// Ends as soon as either side has none of the listed piece sizes left, or when
				// both sides are out of moves. The player passes only if their own listed sizes
				// ran out: with sizes {5}, a player with no size-5 piece left passes.
				case e_PassCondition.UseUpBlocksBySize:
				{
					// 如果有任何一方，指定 size 的剩余方块数量为0
					PassConditionParam passParam = StageData_.GetParam1();
					
					List<BoardData> selfBoardDataList = GetRemainBoardDataList(selfCamp);
					bool isSelfSizeEmpty = !HasBoardDataBySizeList( selfBoardDataList, passParam.GetDataList() );
					
					List<BoardData> rivalBoardDataList = GetRemainBoardDataList(rivalCamp);
					bool isRivalSizeEmpty = !HasBoardDataBySizeList( rivalBoardDataList, passParam.GetDataList() );
					
					if( isSelfSizeEmpty || isRivalSizeEmpty || ( isSelfGameOver && isRivalGameOver != false ) )
					{
							bool passFlag = isSelfSizeEmpty;
							
							ScoresData selfScore = GetPveScoresData( selfCamp );
							ScoresData rivalScore = GetPveScoresData( rivalCamp );
							
							bool isSurrender = IsSurrender(selfCamp);
							if( isSurrender )
							{
								passFlag = false;
							}
							
							Player.Instance.SendMsg_C2GSRequestPveAccount(CurPveBattleMode_, passFlag, selfScore.ToBattleScoresData(), rivalScore.ToBattleScoresData(), isSurrender, StageData_, e_Difficulty.None );
							
							IsGameOver_ = true;
							return true;
					}
				}
				break;
				// Decided when both sides are out of moves. The player passes only if
				// ProcPlayerAttackLogic recorded a perfect finish; when it does, it also ends both
				// camps at once.
				case e_PassCondition.PerfectAttack:
				{
					if( isSelfGameOver )
					{
						if( isRivalGameOver )
						{
						bool passFlag = IsPlayerPerfectAttactkAtPveStage_;
						
						ScoresData selfScore = GetPveScoresData( selfCamp );
						ScoresData rivalScore = GetPveScoresData( rivalCamp );
						
						bool isSurrender = IsSurrender(selfCamp);
						if( isSurrender )
						{
							passFlag = false;
						}
							
						Player.Instance.SendMsg_C2GSRequestPveAccount(CurPveBattleMode_,passFlag, selfScore.ToBattleScoresData(), rivalScore.ToBattleScoresData(), isSurrender, StageData_, e_Difficulty.None );
						IsGameOver_ = true;
						return true;
						}
					}
				}
				break;
				// Decided when both sides are out of moves; a tie counts as a pass because the
				// test is greater-or-equal.
				case e_PassCondition.MoreScores:
				{
					if( isSelfGameOver )
					{
						if( isRivalGameOver )
						{
							ScoresData selfScoresData = BlockGirdManager.Instance.GetScoresData( selfCamp );
							ScoresData rivalScoresData = BlockGirdManager.Instance.GetScoresData( rivalCamp );
							bool passFlag = false;
							if( selfScoresData.GetTotalScores() >= rivalScoresData.GetTotalScores() )
							{
								passFlag = true;
							}
							
							ScoresData selfScore = GetPveScoresData( selfCamp );
							ScoresData rivalScore = GetPveScoresData( rivalCamp );
							
							bool isSurrender = IsSurrender(selfCamp);
							if( isSurrender )
							{
								passFlag = false;
							}
							
							Player.Instance.SendMsg_C2GSRequestPveAccount(CurPveBattleMode_, passFlag, selfScore.ToBattleScoresData(), rivalScore.ToBattleScoresData(), isSurrender, StageData_, e_Difficulty.None );
							
							IsGameOver_ = true;
							return true;
						}
					}
				}
				break;
				// Decided when both sides are out of moves. In such a stage, ProcPlayerAttackLogic
				// ends both camps on the player's first placement and sets the pass flag.
				case e_PassCondition.UseDesignatedBoard:
				{
					if( isSelfGameOver )
					{
						if( isRivalGameOver )
						{
						bool passFlag = IsPlayerAttackAtPveStage_;
						
						ScoresData selfScore = GetPveScoresData( selfCamp );
						ScoresData rivalScore = GetPveScoresData( rivalCamp );
						
						bool isSurrender = IsSurrender(selfCamp);
						if( isSurrender )
						{
							passFlag = false;
						}
							
						Player.Instance.SendMsg_C2GSRequestPveAccount(CurPveBattleMode_,passFlag, selfScore.ToBattleScoresData(), rivalScore.ToBattleScoresData(), isSurrender, StageData_, e_Difficulty.None );
						IsGameOver_ = true;
						return true;
						}
					}
				}
				break;
			}
		}
		
		return false;
	}
	
	// 演习 GAME OVER
	private bool IsSimulatedConfrontationOver()
	{
		// Ends a simulated match, and the item guide, once both camps are out of moves. The player
		// passes with a score at least the rival's (80 against 80 passes), unless they
		// surrendered. The item guide reports through the guide reward request instead of the PvE
		// result. Both paths raise the waiting-for-reply event.
		e_Camp selfCamp = GetSelfCamp();
		e_Camp rivalCamp = GetRivalCamp();
		if( IsCampGameOver( selfCamp ) && IsCampGameOver( rivalCamp ) )
		{
			ScoresData selfScore = BlockGirdManager.Instance.GetScoresData( selfCamp );
			ScoresData rivalScore = BlockGirdManager.Instance.GetScoresData( rivalCamp );
			bool passFlag = false;
			if( selfScore.GetTotalScores() >= rivalScore.GetTotalScores() )
			{
				passFlag = true;
			}
			
			ScoresData selfPveScore = GetPveScoresData( GetSelfCamp() );
			ScoresData rivalPveScore = GetPveScoresData( GetRivalCamp() );
			
			bool isSurrender = IsSurrender(selfCamp);
			if( isSurrender )
			{
				passFlag = false;
			}
			if( CurGameMode_ == e_GameMode.GuideWithItem ){
				Player.Instance.GuideDataMgr.IsWin_ = passFlag;
				GuideMsgHandler.Instance.OnC2GSRequestGuideReward(Player.Instance.GuideDataMgr.CurGuidingID_,2);
			}else {
				Player.Instance.SendMsg_C2GSRequestPveAccount(CurPveBattleMode_, passFlag, selfPveScore.ToBattleScoresData(), rivalPveScore.ToBattleScoresData(), isSurrender, null, CurDifficulty_ );
			}
			
			dordetec.EventDispatcher.TriggerEvent<bool>("HomeUI.WaitingRetMsg", true);
			
			IsGameOver_ = true;
			return true;
		}
		return false;
	}
	
	// 轮到对方出手
	private void TurnToRival()
	{
		// Timeout path for PvE, called from AttackTimeUp. In stage mode it only checks whether the
		// stage is over. In the simulated match it passes the turn the way UpdateAttackLogic does
		// and also polls for a finished hard search. The countdown is reset in every case.
		if( CurGameMode_ == e_GameMode.Pve && CurPveBattleMode_ == pb.PveBattleMode.Mode_Stage )
		{
			IsMessGameOver();
		}
		else if( CurGameMode_ == e_GameMode.Pve && CurPveBattleMode_ == pb.PveBattleMode.Mode_SimulatedConfrontation )
		{
			if( !IsSimulatedConfrontationOver() )
			{
				e_Camp curTurn = CurTurn_;
				e_Camp nextTurn = GetOppositeCamp( curTurn );
				bool isCampGameOver = IsCampGameOver(nextTurn);
				if( isCampGameOver )
				{
					// 下一回合出手方已经没有块可以使用了，轮到当前方继续出手
					nextTurn = CurTurn_;
				}
				
				BlockGirdManager.Instance.RecalPlaceableBlock( nextTurn, ShowBlockTag_ );
				
				e_Camp selfCamp = GetSelfCamp();
				
				switch( CurGameMode_ )
				{
					case e_GameMode.Pvp:
						break;
					case e_GameMode.Pve:
					{
						if( nextTurn == selfCamp )
						{
							CurTurn_ = selfCamp;
							ProcPlayerTurn();
						}
						else
						{
							CurAICamp_ = nextTurn;
							CurTurn_ = nextTurn;
							ProcAIAttackLogic( nextTurn );
						}
						// The same polling step as in OnUpdate, so a finished computer move is
						// applied without waiting for the next frame.
						if( IsOverAITimer() && CurGameMode_ == e_GameMode.Pve )
						{
							ResetAITimer();
							
							AIMutex_.WaitOne();
							if( AICalOver_ )
							{
								AICalOver_ = false;
								ProcAIAttackLogic( CurAICamp_, AIBoardData_ );
							}
							AIMutex_.ReleaseMutex();
						}
					}
						break;
				}
			}
		}
		
		ResetCD();
	}
	
	// 更新出手倒计时
	private void UpdateCountdownUI()
	{
		// PvE shows a full bar with no number and never times out here. PvP and the item guide
		// redraw only when GameLogic's count changes, and skip while the turn-switch animation
		// runs. Only the item guide turns a count of zero into a timeout itself; PvP timeouts
		// arrive as an AttackTimeout status.
		switch( CurGameMode_ )
		{
			case e_GameMode.Pve:
				LeftSecondLabel_.gameObject.SetActive(false);
				CountdownSlider_.value = 1;
				break;
			case e_GameMode.Pvp:
				if(IsPlayingTurnSwitchAni_){
					return;
				}
				int turnCountdownSecs = GameLogic.Instance.GetTurnCountdownSecs();
				if( TurnCountdownRemainSecs_ != turnCountdownSecs )
				{
					TurnCountdownRemainSecs_ = turnCountdownSecs;
					
					if( TurnCountdownRemainSecs_ > 0 )
					{
						UpdateCountdownSlider();
						
					}
				}
				break;
			case e_GameMode.GuideWithItem:
			if(IsPlayingTurnSwitchAni_){
					return;
			}
			turnCountdownSecs = GameLogic.Instance.GetTurnCountdownSecs();
			if( TurnCountdownRemainSecs_ != turnCountdownSecs )
			{
				TurnCountdownRemainSecs_ = turnCountdownSecs;
				
				if( TurnCountdownRemainSecs_ > 0 )
				{
					UpdateCountdownSlider();
				}else{
					// Passes whether the timed-out turn was the player's.
					ProcPvpBattleStatus(CurTurn_ == GetSelfCamp(),pb.PvpBattleStatus.AttackTimeout);
				}
			}
			break;
		}
	}
	
	// 出手时间到
	private void AttackTimeUp()
	{
		// Handles a turn timeout. It zeroes the countdown, slides in the time-up banner and moves
		// the turn on: through UpdateAttackLogic with a forced Attack status in the item guide,
		// and through TurnToRival elsewhere, which in PvP only resets the countdown. Once the game
		// is over it only destroys the warning effect.
		CountdownSlider_.value = 0;
		LeftSecondLabel_.text = "0";
		if( !IsGameOver_)
		{
			if( null != CountdownWarnEffect_ )
			{
				CountdownWarnEffect_.SetActive( false );
			}
			
			TimeUp_.transform.localPosition = new Vector3(300, 100, 0);
			TimeUp_.SetActive(true);
			iTween.MoveTo(TimeUp_, iTween.Hash( "position", new Vector3(-103, 100, 0), "islocal", true,
			                                        "time", 0.2f, "easytype", iTween.EaseType.easeInOutQuad,
			                                        "oncomplete", "TimeUpOver", "oncompletetarget",gameObject));
			if( CurGameMode_ == e_GameMode.GuideWithItem)
			{
				CurBattleStatus_ = e_BattleStatus.Attack;
				UpdateAttackLogic();
			}else{
				
				TurnToRival();
			}
		}else
		{
			GameObject.DestroyImmediate(CountdownWarnEffect_);
		}
	}
	
	/// <summary>
	/// Keeps the banner up for 0.2 s after it arrives.
	/// </summary>
	private void TimeUpOver(){
		Invoke("HideTimeUp", 0.2f);
	}
	
	private void HideTimeUp(){
		TimeUp_.SetActive(false);
	}
	
	private void ResetMoneyGainTimer()
	{
		ShowMoneyGainTimer_ = System.DateTime.Now;
	}
	
	/// <summary>
	/// True once 2000 ms have passed since the last first-attack effect.
	/// </summary>
	private bool IsOverMoneyGainTimer(){
		System.DateTime nowTime = System.DateTime.Now;
		double interval = nowTime.Subtract( ShowMoneyGainTimer_ ).TotalMilliseconds;
		if( interval >= 2000d )
		{
			return true;
		}else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Plays one-shot effects for buffs flagged in BattleActorManager and clears each flag as it is
	/// shown. The money-gain effect waits until 2 s after the last first-attack effect: when both
	/// flags are set together, the first-attack effect plays now and the money-gain one on a later
	/// frame. Each effect object is created once and restarted by toggling it off and on.
	/// </summary>
	private void ShowActiveEffects()
	{
		bool useFirstAttack = BattleActorManager.Instance.GetUseFirstAttack();
		bool useMoneyGain = BattleActorManager.Instance.GetUseMoneyGain();
		if (useFirstAttack){
			BattleActorManager.Instance.SetUseFirstAttack(false);
			if (FirstAttackEffect_ != null){
				FirstAttackEffect_.SetActive(false);
				FirstAttackEffect_.SetActive(true);
			}else{
				FirstAttackEffect_ = UIGlobal.AddUIEffect (GirdContainer_, "SE_ItemOffensive");
			}
			UIGlobal.PlayUISound("SFX_ItemOffensive" , false );
			ResetMoneyGainTimer();
			BattleActorManager.Instance.SetUseFirstAttack(false);
		}
		if (useMoneyGain && IsOverMoneyGainTimer()){
			BattleActorManager.Instance.SetUseMoneyGain(false);
			if (MoneyGainEffect_ != null){
				MoneyGainEffect_.SetActive(false);
				MoneyGainEffect_.SetActive(true);
			}else{
				MoneyGainEffect_ = UIGlobal.AddUIEffect (GirdContainer_, "SE_ItemCoin");
			}
			UIGlobal.PlayUISound("SFX_ItemCoin" , false );
			BattleActorManager.Instance.SetUseMoneyGain(false);
			
			if (SelfMoneyGainBuffEffect_ == null){
				SelfMoneyGainBuffEffect_ = UIGlobal.AddUIEffect (SelfHeadIcon_.gameObject, "SE_ItemCoinBuff");
			}
			SelfMoneyGainBuffEffect_.SetActive(true);
			SelfMoneyGainBuffEffect_.transform.localPosition = new Vector3(52, -20, 0);
		}
		// The rival's money-gain buff only adds a badge to the rival's head icon.
		if (BattleActorManager.Instance.GetRivalUseMoneyGain()){
			BattleActorManager.Instance.SetRivalUseMoneyGain(false);
			
			if (RivalMoneyGainBuffEffect_ == null){
				RivalMoneyGainBuffEffect_ = UIGlobal.AddUIEffect (RivalHeadIcon_.gameObject, "SE_ItemCoinBuff");
			}
			RivalMoneyGainBuffEffect_.SetActive(true);
			RivalMoneyGainBuffEffect_.transform.localPosition = new Vector3(52, -20, 0);
		}
	}
	
	/// <summary>
	/// Refreshes placement hints. It always publishes CurTurn_ to BattleActorManager, and draws
	/// nothing in the first guide or when hints are off. On the player's turn it recomputes three
	/// cell lists (rival placeable, own not placeable, own placeable) and stores them in
	/// BlockGirdManager. OnUpdate calls it every frame with reshow false, which skips the redraw
	/// when all three lists are unchanged; callers pass true to force a redraw.
	/// </summary>
	private void ShowCombineNew(bool reshow)
	{
		BattleActorManager.Instance.SetCurTurn(CurTurn_);
		
		if( CurGameMode_ == e_GameMode.GuideNew ){
			return;
		}
		if( !ShowBlockTag_)
		{
			return;
		}
		
		if( CurTurn_ == GetSelfCamp() )
		{
			// The previous lists are kept to detect whether anything changed.
			List<BlockCoordinate> preNotPlaceableList = BlockGirdManager.Instance.NotPlaceableList_;
			List<BlockCoordinate> preRivalList = BlockGirdManager.Instance.RivalList_;
			List<BlockCoordinate> preSelfList = BlockGirdManager.Instance.SelfList_;
			
			e_Faction rivalFog = GetFaction(GetRivalCamp());
			List<BlockCoordinate> list = BlockGirdManager.Instance.GetPlaceableBlockList( GetRivalCamp(), rivalFog, true );
			BlockGirdManager.Instance.RivalList_ = list;
			// 底下的块是自己的
			e_Faction selfFog = Player.Instance.GetFaction();
			// 如果在PVE演习下，使用custom自定义设置
			if( null != StageData_ )
			{
				// In stage mode, the player's hints use the stage's red-camp faction instead of
				// the player's own.
				selfFog = StageData_.GetRedCampFaction();
			}
			
			List<BlockCoordinate> notSelfPlaceableList = BlockGirdManager.Instance.GetPlaceableBlockList( GetSelfCamp(), selfFog, false );
			BlockGirdManager.Instance.NotPlaceableList_ = notSelfPlaceableList;
			List<BlockCoordinate> selfPlaceableList = BlockGirdManager.Instance.GetPlaceableBlockList( GetSelfCamp(), selfFog, true );
			BlockGirdManager.Instance.SelfList_ = selfPlaceableList;
			
			if( false == reshow )
			{
				if( IsSameToLast( preNotPlaceableList, notSelfPlaceableList ) && IsSameToLast( preRivalList, list ) && IsSameToLast( preSelfList, selfPlaceableList ) )
				{
					return;
				}
			}
			

			BlockGirdManager.Instance.ShowCombinePoint();
		}else
		{
			// On the rival's turn all hints are hidden and placeable cells are recalculated for
			// the rival.
			BlockGirdManager.Instance.HideAllBlockTag();
			BlockGirdManager.Instance.HideAllBlockPlaceNotSprite();
			BlockGirdManager.Instance.RecalPlaceableBlock( BattleActorManager.Instance.GetRivalCamp(), true );
		}
	}
	
	/// <summary>
	/// Compares the lists as sets of coordinates: the counts must be equal and every previous
	/// coordinate must appear in the current list, in any order. [(1,2),(3,4)] matches
	/// [(3,4),(1,2)].
	/// </summary>
	private bool IsSameToLast( List<BlockCoordinate> lastList, List<BlockCoordinate> curList )
	{
		if( lastList.Count != curList.Count )
		{
			return false;
		}
		
		for( int i = 0; i < lastList.Count; i++ )
		{
			bool foundFlag = false;
			for( int j = 0; j < curList.Count; j++ )
			{
				if( lastList[i].Row == curList[j].Row && lastList[i].Column == curList[j].Column )
				{
					foundFlag = true;
					break;
				}
			}
			
			if( false == foundFlag )
			{
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Per-frame driver. Once the game has started it runs the countdown, buffs, item icons, turn
	/// shine, banner stars, expression bubbles and hints. It keeps the held piece on the board.
	/// Outside PvP it performs the pending turn switch, and in PvE it polls for a finished hard
	/// search. Freeze effects, frozen tray frames and the guide's surrender lock are checked even
	/// before the game starts.
	/// </summary>
	protected override void OnUpdate()
	{
		if( BattleActorManager.Instance.GetGameStart() )
		{
			// 倒计时
			UpdateCountdownUI();
			ShowActiveEffects();
			// item effect
			UpdateItemsEffect();
			// ui 动画
			TurnShineAni();
			// 防盖的
			CheckFangaiEffect();
			// 表情
			UpdateExpressionLogic();
			
			ShowCombineNew( false );
		}
		
		// 当出手放置方块
		if( null != CurBoard_ )
		{
			ProcessMoveBoardLogic();
		}
		
		// 如果是AI出手
		if( BattleActorManager.Instance.GetGameStart() )
		{
			// PvP turns change through status events, not through this loop.
			if( e_BattleStatus.Idle != CurBattleStatus_ && CurGameMode_ != e_GameMode.Pvp )
			{
				UpdateAttackLogic();
			}
			
			if( IsOverAITimer() && CurGameMode_ == e_GameMode.Pve )
			{
				ResetAITimer();
				
				// The mutex guards AICalOver_ and AIBoardData_ against the worker in
				// CalAIBoardDataThread. The move itself is applied here on the main thread, where
				// Unity objects may be changed.
				AIMutex_.WaitOne();
				if( AICalOver_ )
				{
					AICalOver_ = false;
					ProcAIAttackLogic( CurAICamp_, AIBoardData_ );
				}
				AIMutex_.ReleaseMutex();
			}
		}
		
		if( !BattleActorManager.Instance.GetFreezonTime() )
		{
			HideTimeFreezeEffect();
		}
		
		CheckBoardFrameFreezon();
		
		if( Player.Instance.GuideDataMgr.IsWaitingBattleOver_ )
		{
			SetSurrenderEnable( false );
		}
	}
	
	/// <summary>
	/// While an item banner is up, scrolls its three star strips and their copies at 1, 1.5 and 2
	/// units per frame; strip 1 moves right, strips 2 and 3 move left.
	/// </summary>
	private void CheckFangaiEffect()
	{
		if (ItemUsed_)
		{
			FangStarMoveOn(FangaiStar1_, true,1);
			FangStarMoveOn(FangaiStar1Copy_, true,1);
			FangStarMoveOn(FangaiStar2_, false,1.5f);
			FangStarMoveOn(FangaiStar2Copy_, false,1.5f);
			FangStarMoveOn(FangaiStar3_, false,2);
			FangStarMoveOn(FangaiStar3Copy_, false,2);
		}
	}
	
	/// <summary>
	/// Moves a strip by moveSpeed per call and wraps it to the opposite edge at ±640. Each strip
	/// and its copy start 640 apart, so together they form a continuous loop.
	/// </summary>
	private void FangStarMoveOn(GameObject star, bool fromLeft, float moveSpeed){
		if (fromLeft){
			star.transform.localPosition += new Vector3(moveSpeed, 0, 0);
			if (star.transform.localPosition.x >= 640 ){
				star.transform.localPosition = new Vector3(-640, 0, 0);
			}
		}else{
			star.transform.localPosition -= new Vector3(moveSpeed, 0, 0);
			if (star.transform.localPosition.x <= -640 ){
				star.transform.localPosition = new Vector3(640, 0, 0);
			}
		}
	}
	
	/// <summary>
	/// Calls SetActive only when the shine state differs from CurTurn_, so the effect is not
	/// restarted every frame.
	/// </summary>
	private void TurnShineAni(){
		if (RivalTurnShineEffect_.activeSelf != (CurTurn_ == BattleActorManager.Instance.GetRivalCamp())){
			RivalTurnShineEffect_.SetActive(CurTurn_ == BattleActorManager.Instance.GetRivalCamp());
		}
		if (SelfTurnShineEffect_.activeSelf != (CurTurn_ == BattleActorManager.Instance.GetSelfCamp())){
			SelfTurnShineEffect_.SetActive(CurTurn_ == BattleActorManager.Instance.GetSelfCamp());
		}
	}
	

	/// <summary>
	/// Icons scrolled left past x -137 (icon, grid and panel offsets summed) lose their can-use
	/// effect; the others update it through their own Update.
	/// </summary>
	private void UpdateItemsEffect()
	{
		Vector3 barPos = ItemsListContainerBottom_.transform.localPosition;
		Vector3 gridPos = ItemsListGrid_.transform.localPosition;
		for(int i = 0 ; i < ItemsList_.Count ; i++){
			if((ItemsList_[i].transform.localPosition.x + barPos.x + gridPos.x) < -137){
				ItemsList_[i].ShowCanUseEffect(false);
			}else{
				ItemsList_[i].Update();
			}
		}
	}
	
	
	// 更新冻结状态的底框
	private void CheckBoardFrameFreezon()
	{
		// Releases a frozen tray frame after two turn changes. A frame frozen while camp A moves
		// records A; when the turn passes to B, TurnChange is set and the frame records B; when
		// the turn later passes away from B, the frame unfreezes.
		List<BoardFrame> boardFrameList = BattleActorManager.Instance.GetSelfFreezonBoardFrame();
		if( null == boardFrameList )
		{
			return;
		}
		
		for( int i = 0; i < boardFrameList.Count; i++ )
		{
			if( null != boardFrameList[i] )
			{
				if( CurTurn_ != boardFrameList[i].GetFreezonCamp() )
				{
					GameLog.Log("this.CurTurn_:" + CurTurn_ + "   camp:" + boardFrameList[i].GetFreezonCamp() );
					if( boardFrameList[i].GetTurnChange() )
					{
						boardFrameList[i].SetFreezon(false);
						boardFrameList[i].HideFreezonEffect();
					}
					else
					{
						boardFrameList[i].SetTurnChange(true);
						
						boardFrameList[i].SetFreezonCamp(CurTurn_);
					}
					
				}
				
			}
		}
	}
	
	
	// 放置出手方块逻辑
	private void ProcessMoveBoardLogic()
	{
		// Keeps the held piece inside the board after it moves. Nothing happens while the piece is
		// unchanged or rotating. Each edge the piece crosses is pulled back through
		// BoardControl_.AdjustPosition. The targets treat the piece's position as its top-left
		// corner, so the right-edge target is maxX - width and the bottom one minY + height; a
		// piece past the left edge gets x = minX.
		if( null == CurBoard_ )
		{
			return;
		}
		if( CurBoard_.transform.position.Equals( CurBoardLastPosition_ ) )
		{
			return;
		}
		
		if( BoardControl_.IsRotate() )
		{
			// 正在旋转就不处理了
			return;
		}
		
		if( null != GirdRect_ )
		{
			// 下面方块移动到指定位置
			BoardRect curZoneRect = CurBoard_.GetBoardRect( ChessBoard_.transform );
			
			if( curZoneRect.GetMinX() < GirdRect_.GetMinX() )
			{
				Vector3 curBoardPos = GetLocalPosByTransform( CurBoard_.transform.position, ChessBoard_.transform );
				Vector3 endPos = new Vector3( GirdRect_.GetMinX(), curBoardPos.y, curBoardPos.z );
				BoardControl_.AdjustPosition( endPos, ChessBoard_.transform, e_OutDir.Left );
			}
			
			if( curZoneRect.GetMaxX() > GirdRect_.GetMaxX() )
			{
				Vector3 curBoardPos = GetLocalPosByTransform( CurBoard_.transform.position, ChessBoard_.transform );
				Vector3 endPos = new Vector3( GirdRect_.GetMaxX() - CurBoard_.GetWidth(), curBoardPos.y, curBoardPos.z );
				BoardControl_.AdjustPosition( endPos, ChessBoard_.transform, e_OutDir.Right );
			}
			
			if( curZoneRect.GetMaxY() > GirdRect_.GetMaxY() )
			{
				Vector3 curBoardPos = GetLocalPosByTransform( CurBoard_.transform.position, ChessBoard_.transform );
				Vector3 endPos = new Vector3( curBoardPos.x, GirdRect_.GetMaxY(), curBoardPos.z );
				BoardControl_.AdjustPosition( endPos, ChessBoard_.transform, e_OutDir.Top );
			}
			
			if( curZoneRect.GetMinY() < GirdRect_.GetMinY() )
			{
				// The bottom target sits 0.001 above minY + height, so the piece does not rest
				// exactly on the lower edge.
				float min = 0.001f;
				Vector3 curBoardPos = GetLocalPosByTransform( CurBoard_.transform.position, ChessBoard_.transform );
				Vector3 endPos = new Vector3( curBoardPos.x, GirdRect_.GetMinY() + CurBoard_.GetHeight() + min, curBoardPos.z );
				BoardControl_.AdjustPosition( endPos, ChessBoard_.transform, e_OutDir.Bottom );
			}
		}
		
		// Recorded after the boundary pass; the next pass runs only once the piece's position
		// differs from this one.
		CurBoardLastPosition_ = CurBoard_.transform.position;
		
		if( CurGameMode_ == e_GameMode.GuideNew )
		{
			AdjustGuideMaskPlaceablePos();
		}
	}
	
	// 让蒙板的可放置标志随 board control 变换位置 
	private void AdjustGuideMaskPlaceablePos()
	{
		// In the first guide, redraws the guide's place/no-place marks for the step's coordinates
		// as the piece moves. Step camp values 3 and 4 select the two flag settings; any other
		// value draws nothing.
		if( CurGameMode_ == e_GameMode.GuideNew )
		{
			GuideDatas subdata = Player.Instance.GuideDataMgr.GetCurSubGuideData();
			List<BlockCoordinate> list = subdata.GetBlockCoodinationList();
			if( null != list ){
				if(subdata.GetConfigData().Camp == 3)
				{
					BlockGirdManager.Instance.SetGuidePlaceCanOrNotBoardUI(list, false, true);
				}
				else if(subdata.GetConfigData().Camp == 4)
				{
					BlockGirdManager.Instance.SetGuidePlaceCanOrNotBoardUI(list, true, true);
				}
			}
		}
	}
	
	// 当拉动Board后处理
	private void ProcBoardControlDragOver()
	{
		// After a drag ends, works out which cells the piece covers and snaps the control to the
		// position BlockGirdManager suggests. In the first guide it refreshes the guide marks and
		// raises BoardControllerLocked when the covered cells fit the guide. It ends by forcing a
		// hint redraw.
		List<Block> attackBlockList = BlockGirdManager.Instance.GetContainsBlockBoardZone( CurBoard_, ChessBoard_.transform, CurTurn_ );
		
		ProcAdjustBoardControlPos();
		
		if( CurGameMode_ == e_GameMode.GuideNew )
		{
			List<Block> list = BlockGirdManager.Instance.GetAttackBlockList();
			// 检测是否完整
			if( BlockGirdManager.Instance.CanPlaceGuideBoard(list) ){
				dordetec.EventDispatcher.TriggerEvent("GuideMask.BoardControllerLocked");
			}
			GuideDatas subdata = Player.Instance.GuideDataMgr.GetCurSubGuideData();
			List<BlockCoordinate> coordList = subdata.GetBlockCoodinationList();
			if(subdata.GetConfigData().Camp == 3)
			{
				BlockGirdManager.Instance.SetGuidePlaceCanOrNotBoardUI(coordList, false, true);
			}
			else if(subdata.GetConfigData().Camp == 4)
			{
				BlockGirdManager.Instance.SetGuidePlaceCanOrNotBoardUI(coordList, true, true);
			}
		}
		
		ShowCombineNew(true);

	}
	
	private Vector3 GetLocalPosByTransform( Vector3 pos, Transform localTransform )
	{
		Vector3 localPos = localTransform.InverseTransformPoint( pos );
		return localPos;
	}
	
	/// <summary>
	/// Moves the control so its piece lands at centerPos on the board; with no piece held it just
	/// recentres.
	/// </summary>
	public void AdjustBoardControlPosition( Vector3 centerPos )
	{
		if( null != BoardControl_ )
		{
			Board board = BoardControl_.GetBoard();
			if( null != board )
			{
				BoardControl_.AdjustPosition( centerPos, ChessBoard_.transform, e_OutDir.Default );
			}else
			{
				BoardControlOnCenter();
			}
		}
	}
	
	/// <summary>
	/// Removes the placed shape's frame from the tray of the camp that placed it and clears the
	/// frame's selection; the own tray is also repacked.
	/// </summary>
	private void ProcessRemoveBoardFrame( e_Camp camp, e_ShapeType shapeType )
	{
		e_Camp selfCamp = BattleActorManager.Instance.GetSelfCamp();
		e_Camp rivalCamp = BattleActorManager.Instance.GetRivalCamp();
		bool foundFlag = camp == selfCamp;
		if( foundFlag)
		{
			BoardFrame boardFrame = GetBoardFrame( camp, shapeType );
			ProcessRemovePlayerBoardFrame(boardFrame);
			
			boardFrame.SetSelectState(false);
		}else
		{
			BoardFrame boardFrame = GetBoardFrame(rivalCamp, shapeType);
			ProcessRemoveRivalBoardFrame(boardFrame);
			boardFrame.SetSelectState(false);
		}
	}
	
	/// <summary>
	/// Removes the frame, then closes the gap in its row: the row's remaining frames are placed
	/// from x -194 every 95 units, in list order. A top row at -194, -99 and -4 that loses its
	/// middle frame becomes -194 and -99.
	/// </summary>
	private void ProcessRemovePlayerBoardFrame( BoardFrame boardFrame )
	{
		e_Camp selfCamp = BattleActorManager.Instance.GetSelfCamp();
		bool isFirstRow = boardFrame.IsFirstRow();
		
		RemoveBoardFrame( selfCamp, boardFrame.GetShapeType() );
		List<BoardFrame> boardFrameList = GetBoardFrameList( selfCamp );
		
		List<BoardFrame> rowBoardFrameList = new List<BoardFrame>();
		for( int i = 0; i < boardFrameList.Count; i++ )
		{
			BoardFrame tmpBoardFrame = boardFrameList[i];
			if( tmpBoardFrame.IsFirstRow() == isFirstRow )
			{
				rowBoardFrameList.Add( tmpBoardFrame );
			}
		}
		
		float beginPosX = -194f;
		float offsetX = 95;
		for( int i = 0; i < rowBoardFrameList.Count; i++ )
		{
			BoardFrame tmpBoardFrame = rowBoardFrameList[i];
			
			float yPos = tmpBoardFrame.transform.localPosition.y;
			tmpBoardFrame.transform.localPosition = new Vector3( beginPosX, yPos, 0 );
			
			beginPosX += offsetX;
		}
	}
	
	private void ProcessRemoveRivalBoardFrame( BoardFrame boardFrame )
	{
		if( null == boardFrame )
		{
			GameLog.LogError("boardFrame CANNOT BE NULL");
			return;
		}
		
		e_Camp rivalCamp = GetRivalCamp();
		RemoveBoardFrame( rivalCamp, boardFrame.GetShapeType() );
	}
	
	/// <summary>
	/// These helpers forward to BattleActorManager, which owns each camp's tray, faction, surrender
	/// flag and game-over flag.
	/// </summary>
	private e_Camp GetSelfCamp()
	{
		return BattleActorManager.Instance.GetSelfCamp();
	}
	private e_Camp GetRivalCamp()
	{
		return BattleActorManager.Instance.GetRivalCamp();
	}
	private void AddBoardFrame( e_Camp camp, BoardFrame boardFrame )
	{
		BattleActorManager.Instance.AddBoardFrame( camp, boardFrame );
	}
	
	private List<BoardFrame> GetBoardFrameList( e_Camp camp )
	{
		return BattleActorManager.Instance.GetBoardFrameList( camp );
	}
	
	private void SetSelectBoardFrame( e_Camp camp, BoardFrame boardFrame )
	{
		CurSelectBoardFrame_ = boardFrame;
		BattleActorManager.Instance.SetSelectBoardFrame( camp, boardFrame );
	}
	
	private void RemoveBoardFrame( e_Camp camp, e_ShapeType shapeType )
	{
		BattleActorManager.Instance.RemoveBoardFrame( camp, shapeType );
	}
	
	private int GetRemainBoardFrameCount( e_Camp camp )
	{
		return BattleActorManager.Instance.GetRemainBoardFrameCount( camp );
	}
	
	public List<BoardData> GetRemainBoardDataList( e_Camp camp )
	{
		return BattleActorManager.Instance.GetRemainBoardDataList( camp );
	}
	
	public BoardFrame GetBoardFrame( e_Camp camp, e_ShapeType shapeType )
	{
		return BattleActorManager.Instance.GetBoardFrame( camp, shapeType );
	}
	
	public void ClearBoardFrameList( e_Camp camp )
	{
		BattleActorManager.Instance.ClearBoardFrameList( camp );
	}
	
	public e_Faction GetFaction( e_Camp camp )
	{
		return BattleActorManager.Instance.GetFaction( camp );
	}
	
	public bool IsCampGameOver( e_Camp camp )
	{
		return BattleActorManager.Instance.IsCampGameOver( camp );
	}
	
	public bool IsSurrender( e_Camp camp )
	{
		return BattleActorManager.Instance.IsSurrender( camp );
	}
	
	public void SetGameOver( e_Camp camp, bool flag )
	{
		BattleActorManager.Instance.SetGameOver( camp, flag );
	}
	
	public BattleActor GetBattleActor( e_Camp camp )
	{
		return BattleActorManager.Instance.GetBattleActor( camp );
	}
	
	/// <summary>
	/// True if any remaining piece has exactly the given size.
	/// </summary>
	private bool HasBoardDataBySize( List<BoardData> boardDataList, int size )
	{
		for( int i = 0; i < boardDataList.Count; i++ )
		{
			BoardData tmpBoardData = boardDataList[i];
			if( tmpBoardData.GetSize() == size )
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// True if the list holds a piece of any of the listed sizes; an empty size list gives false.
	/// </summary>
	private bool HasBoardDataBySizeList( List<BoardData> boardDataList, List<int> sizeList )
	{
		for( int i = 0; i < sizeList.Count; i++ )
		{
			int tmpSize = sizeList[i];
			bool hasSize = HasBoardDataBySize( boardDataList, tmpSize );
			if( hasSize )
			{
				return true;
			}
		}
		return false;
	}
	
	// 双方交换是否产生出手条件
	private void UpdateAttackLogic()
	{
		// Performs the pending turn switch outside PvP once CurBattleStatus_ is Attack. It sets
		// the status back to Idle, stops if the stage or match is decided, and then gives the turn
		// to the opposite camp, or back to the same camp if the opposite one is out of moves. The
		// player's turn starts ProcPlayerTurn and a computer turn starts ProcAIAttackLogic. Guide
		// masks, hints and the countdown are refreshed afterwards.
		if( CurGameMode_ == e_GameMode.GuideWithItem )
		{
			GameLog.LogError("引导中切换回合 UpdateAttackLogic");
		}
		
		if( e_BattleStatus.Idle == CurBattleStatus_ )
		{
			// 玩家当前出手方块，AI出手，还是什么都不做，等对方出手
			return;
		}
		
		if( e_GameMode.Pvp == CurGameMode_ )
		{
			return;
		}
		
		// Reset first, so this switch runs once per placement even though OnUpdate calls it every
		// frame.
		CurBattleStatus_ = e_BattleStatus.Idle;
		
		e_Camp selfCamp = GetSelfCamp();
		
		//演习中判断游戏是否结束
		if( CurGameMode_ == e_GameMode.Pve && CurPveBattleMode_ == pb.PveBattleMode.Mode_Stage )
		{
			if( IsMessGameOver() )
			{
				return;
			}
		}
		
		if( IsSimulatedConfrontationOver() )
		{
			return;
		}
		
		e_Camp curTurn = CurTurn_;
		e_Camp nextTurn = GetOppositeCamp( curTurn );
		if( CurGameMode_ == e_GameMode.GuideWithItem )
		{
			GameLog.LogError("curTurn:" + curTurn + "  nextTurn:" + nextTurn);
		}
		// If Blue is out of moves after Red's placement, nextTurn stays Red and Red moves again.
		bool isCampGameOver = IsCampGameOver(nextTurn);
		if( isCampGameOver )
		{
			// 下一回合出手方已经没有块可以使用了，轮到当前方继续出手
			nextTurn = CurTurn_;
		}
		if( CurGameMode_ == e_GameMode.GuideWithItem )
		{
			GameLog.LogError("检测下一回合出手方：" + nextTurn);	
		}
		
		BlockGirdManager.Instance.RecalPlaceableBlock( nextTurn, ShowBlockTag_ );
		
		switch( CurGameMode_ )
		{
			case e_GameMode.Pvp:
				break;
			case e_GameMode.Pve:
			{
				if( nextTurn == selfCamp )
				{
					CurTurn_ = selfCamp;
					ProcPlayerTurn();
				}
				else
				{
					CurAICamp_ = nextTurn;
					CurTurn_ = nextTurn;
					ProcAIAttackLogic( nextTurn );
				}
			}
				break;
			case e_GameMode.GuideWithItem:
			{
				if (nextTurn == selfCamp){
					// The item guide counts rounds per side; ShowUseItem compares the player's
					// count with the step's UseItemRound.
					Player.Instance.GuideDataMgr.GuideWithItemSelfRound_++;
					CurTurn_ = selfCamp;
					ProcPlayerTurn();
				}
				else{
					Player.Instance.GuideDataMgr.GuideWithItemRivalRound_++;
					CurAICamp_ = nextTurn;
					CurTurn_ = nextTurn;
					ProcAIAttackLogic( nextTurn );
				}
				ClearBattleEffect();
			}
			break;
		}
		if( CurGameMode_ == e_GameMode.GuideWithItem)
		{
			GameLog.LogError("当前回合出手方" + CurTurn_);
		}
		
		dordetec.EventDispatcher.TriggerEvent<bool>("GuideMask.ShowBattleBottomCollier", true);
		// When the guide is waiting for an item use, ShowUseItem decides whether the computer uses
		// one now; otherwise the bottom collider mask is turned off again.
		if( Player.Instance.GuideDataMgr.WaitingUseItem_ )
		{
			ShowUseItem();
		}else
		{
			dordetec.EventDispatcher.TriggerEvent<bool>("GuideMask.ShowBattleBottomCollier", false);
		}

		ShowCombineNew( true );
		ResetCD();
	}
	
	/// <summary>
	/// In the item guide, when the step's camp value is 2, Red is to move, and the player's round
	/// count equals the step's UseItemRound, the computer uses the step's item after one second and
	/// the wait flag is cleared.
	/// </summary>
	private void ShowUseItem(){
		GuideDatas data = Player.Instance.GuideDataMgr.GetCurSubGuideData();
		if( null != data && data.GetConfigData().Camp == 2 &&
		   CurTurn_ == e_Camp.Red && data.GetConfigData().UseItemRound == Player.Instance.GuideDataMgr.GuideWithItemSelfRound_ ){
			Invoke ("DelayComputerUseItem", 1);
			Player.Instance.GuideDataMgr.WaitingUseItem_ = false;
		}else{
			dordetec.EventDispatcher.TriggerEvent<bool>("GuideMask.ShowBattleBottomCollier", false);
		}
	}
	
	/// <summary>
	/// Starts the computer's move for camp according to difficulty. Easy uses BattleActorManager's
	/// pick and Middle the greedy pick; both are applied through a coroutine. Hard and VeryHard
	/// copy the grid and take both trays on the main thread, then search on a new thread whose
	/// result OnUpdate applies. Any other difficulty value starts no move.
	/// </summary>
	private void ProcAIAttackLogic( e_Camp camp )
	{
		switch( CurDifficulty_ )
		{
			// 简单 出随机块
			case e_Difficulty.Easy:
			{
				System.DateTime startTime = System.DateTime.Now;
				BoardData boardData = BattleActorManager.Instance.GetAIBoardData( camp, CurDifficulty_ );
				StartCoroutine( ProcAIAttackLogicCoroutine( camp, boardData, startTime ) );
			}
				break;
			// 中等 贪心
			case e_Difficulty.Middle:
			{
				System.DateTime startTime = System.DateTime.Now;
				e_Camp opponentCamp = GetOppositeCamp( camp );
				BoardData boardData = AILogic.Instance.Greedy( GetBattleActor( camp ), GetBattleActor( opponentCamp ) );
				StartCoroutine( ProcAIAttackLogicCoroutine( camp, boardData, startTime ) );
			}
				break;
			// 困难/很难 用 极大极小值搜索
			case e_Difficulty.Hard:
			case e_Difficulty.VeryHard:
			{
				// CurAICamp_ must already name camp, because the worker reads that field and not
				// the argument.
				AIChessBoardCopy_ = new AIChessBoard();
				AIChessBoardCopy_.CopyFrom( BlockGirdManager.Instance );
				AISelfBoardDataList_ = GetRemainBoardDataList( camp );
				AIRivalBoardDataList_ = GetRemainBoardDataList( GetOppositeCamp( camp ) );
				Thread AIThread = new Thread(new ThreadStart( CalAIBoardDataThread ));
				AIThread.Start();
			}
				break;
			default:
				break;
		}
		
	}

	/// <summary>
	/// Red maps to Blue, and any other camp, Empty included, maps to Red.
	/// </summary>
	private e_Camp GetOppositeCamp( e_Camp camp )
	{
		return ( camp == e_Camp.Red ? e_Camp.Blue : e_Camp.Red );
	}
	
	/// <summary>
	/// In guide steps that check placement, rejects a drop that does not fit the guide: it plays
	/// the cannot-drop sound, shows a tip and tells the mask the placement step is over. A fitting
	/// drop does nothing here.
	/// </summary>
	private void GuidePlaceBoard( List<Block> attchBlockList, e_Camp camp, e_Faction faction, e_ShapeType shapeType){
		if(!BlockGirdManager.Instance.CanPlaceGuideBoard(attchBlockList))
		{
			UIGlobal.PlayUISound("SFX_CantDrop" , false );
			Tips.Text(EnvVariablesMgr.Instance.GetGameString(1024));
			dordetec.EventDispatcher.TriggerEvent("GuideMask.PlaceBoardFrameOver");
		}
	}
	
	// 玩家出手处理
	private void ProcPlayerAttackLogic( e_Camp camp, e_ShapeType shapeType, bool IsClick )
	{
		// Applies the player's drop of shapeType for camp. In guide steps of UI type 5 or 10 it
		// only checks the drop against the guide. Otherwise it writes the piece into the grid; if
		// the grid rejects it, it plays the cannot-drop sound and redraws hints. On success it
		// removes the tray frame and checks whether camp is now out of moves (emptying the tray
		// adds 100 bonus points). It then hands off by mode and updates scores and effects.
		GameLog.Log("ProcPlayerAttackLogic, GameMode[" + CurGameMode_ + "]");
		// The return value is not used; the covered cells are read from GetAttackBlockList below.
		BlockGirdManager.Instance.GetContainsBlockBoardZone( CurBoard_, ChessBoard_.transform, CurTurn_ );
		
		ProcAdjustBoardControlPos();
		
		e_Faction faction = GetFaction(camp);
		List<Block> attchBlockList = BlockGirdManager.Instance.GetAttackBlockList();
		if( null == attchBlockList )
		{
			ProcAdjustBoardControlPos();
			return;
		}
		if( CurGameMode_ == e_GameMode.GuideNew )
		{
			if( Player.Instance.GuideDataMgr.GetCurSubGuideData().GetConfigData().UIType == 5 ||
		       Player.Instance.GuideDataMgr.GetCurSubGuideData().GetConfigData().UIType == 10 )
			{
				GuidePlaceBoard( attchBlockList , camp , faction , shapeType);
				return;
			}
		}
		// Recalculates the player's placeable cells with the second argument false before the grid
		// is updated.
		BlockGirdManager.Instance.RecalPlaceableBlock( GetSelfCamp(), false );
		
		bool result = BlockGirdManager.Instance.UpdateChessBoard( attchBlockList, camp, faction );
		
		// 更新失败了就弹出...
		if( false == result )
		{
			ProcAdjustBoardControlPos();
			
			UIGlobal.PlayUISound("SFX_CantDrop" , false );
			
			ShowCombineNew( true );
			return;
		}
		
		// 成功移除底框
		ProcessRemoveBoardFrame( camp, shapeType );
		// 计算是否出手完成
		List<BoardData> boardDataList = GetRemainBoardDataList( camp );
		bool success = BlockGirdManager.Instance.IsCampGameOver( boardDataList, camp );
		if( success )
		{
			GameLog.Log("camp[" + camp + "] GAME OVER");
			
			if( 0 == boardDataList.Count )
			{
				BlockGirdManager.Instance.AddAdditionalRewardScores( camp, 100 );
			}
			
			Tips.Text(EnvVariablesMgr.Instance.GetGameString(1025));
		}else
		{
			GameLog.Log("camp[" + camp + "] GAME CONTINUE");
		}
		
		CurTurn_ = camp;
		
		if( CurGameMode_ == e_GameMode.Pve )
		{
			SetGameOver( camp, success );
			CurBattleStatus_ = e_BattleStatus.Attack;
			BoardControl_.gameObject.SetActive( false );
		
			BattleActorManager.Instance.AddPvePlacedBoard( camp, BoardControl_.GetBoard().GetShapeType(), attchBlockList );
			
			// Stage conditions decided by the player's move end both camps at once, so the next
			// UpdateAttackLogic calls IsMessGameOver and settles the stage.
			if( CurPveBattleMode_ == pb.PveBattleMode.Mode_Stage )
			{
				if( StageData_.GetPassCondition() == e_PassCondition.UseDesignatedBoard )
				{
					IsPlayerAttackAtPveStage_ = true;
					SetGameOver( e_Camp.Red, true );
					SetGameOver( e_Camp.Blue, true );
				}
				
				if( StageData_.GetPassCondition() == e_PassCondition.PerfectAttack )
				{
					List<BoardData> remainBoardDataList = GetRemainBoardDataList(camp);
					// A perfect finish means the last piece placed was the I1 shape.
					if( ( remainBoardDataList.Count == 0 ) && shapeType == e_ShapeType.I1 )
					{
						IsPlayerPerfectAttactkAtPveStage_ = true;
						SetGameOver( e_Camp.Red, true );
						SetGameOver( e_Camp.Blue, true );
					}
				}
			}
		}else if( CurGameMode_ == e_GameMode.Pvp )
		{
			ScoresData scoreData = BlockGirdManager.Instance.GetScoresData(camp);
			Player.Instance.SendMsg_PvpAttack( shapeType, attchBlockList, success, scoreData, faction );
			
			// 出手完成，阻塞游戏逻辑
			CurTurn_ = e_Camp.Empty;
			// The turn stays with nobody and the countdown is paused until a StartAttack status
			// arrives. If the rival is already out of moves, the player moves again at once.
			GameLogic.Instance.SetPauseCountdownSecs(true);
			
			BoardControl_.gameObject.SetActive( false );
			bool isOtherOver = BattleActorManager.Instance.IsRivalGameOver();
			if( isOtherOver )
			{
				BlockGirdManager.Instance.RecalPlaceableBlock( camp, ShowBlockTag_ );
				ProcPlayerTurn();
			}
		}
		else if( CurGameMode_ == e_GameMode.GuideNew )
		{
			// 在引导第一步不等对方，自己出手后，我可以再出，对方先不出手
			CurTurn_ = e_Camp.Empty;
			GameLogic.Instance.SetPauseCountdownSecs(true);
			
			BoardControl_.gameObject.SetActive( false );
			bool isOtherOver = BattleActorManager.Instance.IsRivalGameOver();
			if( isOtherOver )
			{
				BlockGirdManager.Instance.RecalPlaceableBlock( camp, ShowBlockTag_ );
				ProcPlayerTurn();
			}
		}
		else if( CurGameMode_ == e_GameMode.GuideWithItem ){
			
			SetGameOver( camp, success );
			CurBattleStatus_ = e_BattleStatus.Attack;
			BoardControl_.gameObject.SetActive( false );
		}
		
		UpdateScores();
		
		// The large effect goes where the control now sits; ProcAdjustBoardControlPos moved it
		// onto the placed piece.
		PlayPlaceBoardEffect( faction, BoardControl_.transform.position );
		PlayPlaceBoardCommonEffect( faction, attchBlockList );
	}
	
	
	// 线程计算下一次AI出手的方块
	private void CalAIBoardDataThread()
	{
		// Worker thread body: runs the minimax search on the data prepared by ProcAIAttackLogic
		// and publishes the result under AIMutex_.
		BoardData boardData = AILogic.Instance.MinMax( CurAICamp_, AISelfBoardDataList_, AIRivalBoardDataList_, AIChessBoardCopy_ );
		AIMutex_.WaitOne();
		AIBoardData_ = boardData;
		AICalOver_ = true;
		AIMutex_.ReleaseMutex();
	}
	
	/// <summary>
	/// Applies an easy or medium computer move, first waiting one second if less than 2500 ms have
	/// passed since startTime; a move found in 40 ms appears about one second later.
	/// </summary>
	private IEnumerator ProcAIAttackLogicCoroutine( e_Camp camp, BoardData boardData, System.DateTime startTime )
	{
		System.DateTime nowTime = System.DateTime.Now;
		double dInterval = nowTime.Subtract( startTime ).TotalMilliseconds;
		
		if( dInterval < 2500d )
		{
			yield return new WaitForSeconds(1f);
		}
		
		ProcAIAttackLogic( camp, boardData );
		
	}
	
	// ai guide 建块
	private void ProcAIAttackLogic_Guide( BoardData boardData )
	{
		// Guide hook that places a scripted Blue move after recalculating Blue's placeable cells.
		BlockGirdManager.Instance.RecalPlaceableBlock( e_Camp.Blue, true );
		ProcAIAttackLogic( e_Camp.Blue, boardData );
	}
	
	/// <summary>
	/// Applies one computer move. A null boardData means no move, and a move the grid rejects is
	/// treated the same way; either marks camp as game over, with 100 bonus points if its tray is
	/// empty. The status becomes Attack, so UpdateAttackLogic switches the turn on the next frame.
	/// The opponent is checked as well and marked over if it has no move left.
	/// </summary>
	private void ProcAIAttackLogic( e_Camp camp, BoardData boardData )
	{
		GameLog.Log( "ProcAIAttackLogic" );
		bool success = ( null == boardData );
		if( !success )
		{
			e_Faction faction = GetFaction( camp );
			List<Block> attchBlockList = BlockGirdManager.Instance.GetGirdBoardData( boardData );
			bool result = BlockGirdManager.Instance.UpdateChessBoard( attchBlockList, camp, faction );
			if( false == result )
			{
				GameLog.LogError( "电脑玩家不应该执行到这，逻辑有问题..." );
				success = true;
			}
			
			BattleActorManager.Instance.AddPvePlacedBoard( camp, boardData.GetShapeType(), attchBlockList );
			
			ProcessRemoveBoardFrame( camp, boardData.GetShapeType() );
			
			PlayPlaceBoardEffect( faction, GetCenterPosition( attchBlockList ) );
			PlayPlaceBoardCommonEffect( faction, attchBlockList );
		}
		
		
		if( success )
		{
			Tips.Text(EnvVariablesMgr.Instance.GetGameString(1026));
			
			GameLog.Log("camp[" + camp + "] GAME OVER");
			
			List<BoardData> boardDataList = GetRemainBoardDataList(camp);
			
			if( 0 == boardDataList.Count )
			{
				BlockGirdManager.Instance.AddAdditionalRewardScores( camp, 100 );
			}
		}else
		{
			GameLog.Log("camp[" + camp + "] GAME CONTINUE");
		}
		
		SetGameOver( camp, success );
		
		CurTurn_ = camp;
		CurBattleStatus_ = e_BattleStatus.Attack;
		
		UpdateScores();
		
		e_Camp opponentCamp = GetOppositeCamp( camp );
		bool isOtherOver = IsCampGameOver( opponentCamp );
		if( false == isOtherOver )
		{
			List<BoardData> boardDataList = GetRemainBoardDataList( opponentCamp );
			isOtherOver = BlockGirdManager.Instance.IsCampGameOver( boardDataList, opponentCamp );
			SetGameOver( opponentCamp, isOtherOver );

			if( isOtherOver )
			{
				Tips.Text(EnvVariablesMgr.Instance.GetGameString(1025));
			}
		}
	}
	
	/// <summary>
	/// Moves the control onto the placed cells' left-bottom anchor and returns its world position,
	/// so placement effects appear over the piece. The control stays in that new position.
	/// </summary>
	private Vector3 GetCenterPosition( List<Block> blockList )
	{
		Vector3 tmpPos = BlockGirdManager.Instance.GetAnchor_LeftBottom( blockList );
		AdjustBoardControlPosition( tmpPos );
		
		return BoardControl_.transform.position;
	}
	
	/// <summary>
	/// Applies the rival's PvP move from the message. Cells outside the grid are dropped, the rest
	/// are written with the message's faction, the rival's frame for the shape is removed and the
	/// effects play.
	/// </summary>
	private void ProcRivalPvpAttack( pb.GS2CNotifyRivalPvpAttack attackInfo )
	{
		List<Block> attchBlockList = new List<Block>();
		for( int i = 0; i < attackInfo.BlockList.Count; i++ )
		{
			pb.BlockData blockData = attackInfo.BlockList[i];
			Block tmpBlock = BlockGirdManager.Instance.GetBlock( blockData.Row, blockData.Column );
			if( null != tmpBlock )
			{
				attchBlockList.Add( tmpBlock );
			}
		}
		
		e_Camp camp = GetRivalCamp();
		e_Faction faction = ( e_Faction )attackInfo.Faction;
		BlockGirdManager.Instance.UpdateChessBoard( attchBlockList, camp, faction );
		ProcessRemoveBoardFrame( camp, ( e_ShapeType )attackInfo.ShapeType );
		
		PlayPlaceBoardEffect( faction, GetCenterPosition( attchBlockList ) );
		PlayPlaceBoardCommonEffect( faction, attchBlockList );
	}
	
	// 摆放方块特效
	private void PlayPlaceBoardEffect( e_Faction faction, Vector3 pos )
	{
		// Plays a faction-specific large effect, only on turns that earned additional scores; a
		// faction other than the four listed uses the base name alone.
		if( false == BlockGirdManager.Instance.HasAdditionalScoresCurTurn() )
		{
			return;
		}
		
		var effectName = "SE_Block";
		switch( faction )
		{
		case e_Faction.Earth:
			effectName += "Earth01";
			break;
		case e_Faction.Air:
			effectName += "Air01";
			break;
		case e_Faction.Water:
			effectName += "Water01";
			break;
		case e_Faction.Fire:
			effectName += "Fire01";
			break;

		default:
			break;
		}
		
		CommonEffect.CreateEffect( pos, effectName, 1000 );
	}
	
	// 摆放方块通用特效
	private void PlayPlaceBoardCommonEffect( e_Faction faction, List<Block> attchBlockList )
	{
		// On a turn with additional scores only the second placement sound plays here. Otherwise
		// the first sound plays and every covered cell gets its faction's burn effect.
		if( BlockGirdManager.Instance.HasAdditionalScoresCurTurn() )
		{
			UIGlobal.PlayUISound("SFX_Block02" , false );
			return;
		}
		
		UIGlobal.PlayUISound ("SFX_Block01" , false );
		
		string effectName = "SE_pieceburn";
		switch( faction )
		{
			case e_Faction.Earth:
				effectName += "02";
				break;
			case e_Faction.Air:
				effectName += "03";
				break;
			case e_Faction.Water:
				effectName += "04";
				break;
			case e_Faction.Fire:
				effectName += "01";
				break;
			
			default:
				break;
		}
		

		for( int i = 0; i < attchBlockList.Count; i++ )
		{
			attchBlockList[i].PlayPlacedEffect( effectName );
		}
	}
	
	
	/// <summary>
	/// Reacts to PvP status messages for either side; isSelf tells whose. A timeout hides the
	/// control and pauses the countdown before AttackTimeUp runs. On its own StartAttack, the
	/// player either gets the turn or, with no move left, reports a final empty move. On the
	/// rival's StartAttack, the rival gets the turn and its placeable cells.
	/// </summary>
	private void ProcPvpBattleStatus( bool isSelf, pb.PvpBattleStatus status )
	{
		e_Camp selfCamp = BattleActorManager.Instance.GetSelfCamp();
		e_Camp rivalCamp = BattleActorManager.Instance.GetRivalCamp();
		
		switch( status )
		{
			// 离线
			case pb.PvpBattleStatus.Offline:
			{
				if( false == isSelf )
				{
					GameLog.Log( "对方已掉线..." );
					// Rival offline: shows a status tip that counts down the configured offline
					// timeout.
					GameLogic.Instance.ResetStatusTipCountdownSecs( GameConfig.Instance.GetOfflineTimeOut() );
					UIManager.OnShowWindow<StatusTipPanel>( UIWindowShowMode.DoNothing_SecondWindow, e_StatusTipType.RivalOffline, CurPvpBattleMode_ );
				}
			}
				break;
			// 重新进入房间
			case pb.PvpBattleStatus.ReEntryRoom:
			{
				if( isSelf )
				{
					GameLog.Log( "重新进入房间..." );
				}else
				{
					GameLog.Log( "对方重新进入房间..." );
					// The rival is back: the tip countdown is cut to one second and the offline
					// panel is notified.
					GameLogic.Instance.ResetStatusTipCountdownSecs( 1 );
					dordetec.EventDispatcher.TriggerEvent("PvpPlayerOfflinePanel.ProcReEntryRoom");
				}
			}
				break;
			case pb.PvpBattleStatus.ExitRoom:
			{
				GameLog.Log( "camp[" + selfCamp + "]exit room" );
				if( isSelf )
				{
					UIManager.OnCloseWindow<StatusTipPanel>();
					UIGlobal.PlayUISound("Goal_Oriented_060_sec_mp3" , true );
					UIManager.OnCloseWindow<BattlePanel>();
				}else
				{
					Tips.Text(EnvVariablesMgr.Instance.GetGameString(1027));
				}
			}
				break;
			
			// 出手超时
			case pb.PvpBattleStatus.AttackTimeout:
			{
				BoardControl_.gameObject.SetActive( false );
				// The item guide keeps CurTurn_, so the UpdateAttackLogic started by AttackTimeUp
				// can switch away from it.
				if( CurGameMode_ != e_GameMode.GuideWithItem)
				{
					CurTurn_ = e_Camp.Empty;
				}
				
				GameLogic.Instance.SetPauseCountdownSecs(true);
				if( isSelf )
				{
					GameLog.Log("自己进攻超时");
					
					if( null != CurSelectBoardFrame_ )
					{
						CurSelectBoardFrame_.SetSelectState(false);
						CurSelectBoardFrame_ = null;
					}
				}
				else
				{
					GameLog.Log("对方进攻超时");
				}
				UIGlobal.StopAudioSource("SFX_CountDown");
				UIGlobal.PlayUISound("SFX_TimesUp" , false );
				AttackTimeUp();
			}
				break;
			// 开始新一轮出手
			case pb.PvpBattleStatus.StartAttack:
			{
				GameLogic.Instance.ResetTurnCountdownSecs();
				GameLogic.Instance.SetPauseCountdownSecs(false);
				ClearBattleEffect();
				
				if( isSelf )
				{
					bool finalFlag = BattleActorManager.Instance.IsSelfGameOver();
					if( !finalFlag )
					{
						// 计算是否出手完成
						List<BoardData> boardDataList = GetRemainBoardDataList( selfCamp );
						finalFlag = BlockGirdManager.Instance.IsCampGameOver( boardDataList, selfCamp );
						if( finalFlag )
						{
							ScoresData scoresData = BlockGirdManager.Instance.GetScoresData( selfCamp );
							// An empty shape with no cells and the final flag set reports that
							// this player is done.
							Player.Instance.SendMsg_PvpAttack( e_ShapeType.Empty, null, finalFlag, scoresData, GetFaction( selfCamp ) );
							
							Tips.Text(EnvVariablesMgr.Instance.GetGameString(1028));
						}
					}
					
					if( !finalFlag )
					{
						CurTurn_ = selfCamp;
						BlockGirdManager.Instance.RecalPlaceableBlock( selfCamp, ShowBlockTag_ );
						ProcPlayerTurn();
						
						if( !BattleActorManager.Instance.GetGameStart() )
						{
							BoardControl_.gameObject.SetActive( false );
						}
					}
				}
				else
				{
					CurTurn_ = rivalCamp;
					BlockGirdManager.Instance.RecalPlaceableBlock( rivalCamp, ShowBlockTag_ );
				}
			}
				break;
			// 投降
			case pb.PvpBattleStatus.Surrender:
			{
				// Closes the surrender dialog whichever side surrendered.
				UIManager.OnCloseWindow<SurrenderPanel>();
				if( !isSelf )
				{
					GameLog.Log( "camp[" + selfCamp + "]Surrender" );
					Tips.Text(EnvVariablesMgr.Instance.GetGameString(1029));
				}
			}
				break;
			// 双方游戏都自然结束
			case pb.PvpBattleStatus.GameOver:
			{
				// Natural end: a tip appears only if the other side was not already out of moves.
				if( isSelf )
				{
					bool finalFlag = BattleActorManager.Instance.IsRivalGameOver();
					if( false == finalFlag )
					{
						Tips.Text(EnvVariablesMgr.Instance.GetGameString(1030));
					}
					
				}else
				{
					bool finalFlag = BattleActorManager.Instance.IsSelfGameOver();
					if( false == finalFlag )
					{
						Tips.Text(EnvVariablesMgr.Instance.GetGameString(1031));
					}
				}
			}
				break;
		}
	}
	
	/// <summary>
	/// Snaps the piece control to the position BlockGirdManager computed for the cells it covers.
	/// </summary>
	private void ProcAdjustBoardControlPos()
	{
		Vector3 adjustPos = BlockGirdManager.Instance.GetBoardControlAdjustPos();
		AdjustBoardControlPosition( adjustPos );
	}
	
	private void OnClickBtnSurrender( GameObject go )
	{
		UIGlobal.PlayUISound("SFX_Button01" , false );
		UIManager.OnShowWindow<SurrenderPanel>( UIWindowShowMode.DoNothing_SecondWindow );
	}

	
	/// <summary>
	/// Marks the player as surrendered. In PvE both camps are ended and the status set to Attack,
	/// so UpdateAttackLogic sends a failing result on the next frame while the mask blocks input.
	/// PvP only sends the surrender status.
	/// </summary>
	private void Surrender()
	{
		e_Camp selfCamp = GetSelfCamp();
		e_Camp rivalCamp = GetRivalCamp();
		
		Tips.Text(EnvVariablesMgr.Instance.GetGameString(1032));
		ClearBattleEffect();
		
		BattleActorManager.Instance.SetSurrender( selfCamp, true );
		
		switch( CurGameMode_ )
		{
			case e_GameMode.Pve:
			{
				SetGameOver( selfCamp, true );
				SetGameOver( rivalCamp, true );
				
				CurBattleStatus_ = e_BattleStatus.Attack;
				BoardControl_.gameObject.SetActive( false );
				AniPlayingMask_.SetActive(true);
			}
				break;
			case e_GameMode.Pvp:
			{
				Player.Instance.SendMsg_PvpBattleStatus(pb.PvpBattleStatus.Surrender, CurPvpBattleMode_ ,e_Faction.None );
			}
				break;
		}
	}
	
	/// <summary>
	/// Finds camp's tray frame whose shape value equals shapeId, or returns null.
	/// </summary>
	private BoardFrame GetBoardFrameByShapeId(e_Camp camp, int shapeId)
	{
		List<BoardFrame> boardFrameList = BattleActorManager.Instance.GetBoardFrameList(camp);
		for(int i = 0 ; i < boardFrameList.Count ; i++){
			if(boardFrameList[i].GetShapeType() == ((e_ShapeType)shapeId)){
				return boardFrameList[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Shows an item used by PlayerOID; item IDs missing from config are ignored. Item 6 freezes
	/// tray frame freezonShapeId on the side opposite the user, at half scale on rival frames. Item
	/// 8 turns hint mode on for the user only. Otherwise, the user's own items 3 and 5 only play
	/// the banner (5 also badges the rival's head), the rival's items 4 and 7 show nothing, and all
	/// other cases play the banner and the item effect through UpdateBattleEffectPos.
	/// </summary>
	public void ProcPlayBattleItemEffect(string PlayerOID, int itemID, int freezonShapeId){
		
		GameLog.Log("使用道具 id:"+itemID+"  PlayerOID:"+PlayerOID + "    freezonShapeId:" + freezonShapeId);
		pb.ItemType itemType = DataConfigMgr.Instance.GetItemType(itemID);
		if( null == itemType )
		{
			return;
		}
		
		if(itemID == 6)
		{
			BoardFrame boardFrame = null;
			FangaiItemIcon_.spriteName = itemType.Icon;
			if(Player.Instance.GetOID() == PlayerOID){
				// 作用于对方指定边框
				boardFrame = GetBoardFrameByShapeId(BattleActorManager.Instance.GetRivalCamp(), freezonShapeId);
				// 防盖效果播放...
				PlayFangAiAni(false, false);
			}else{
				// 作用于自己指定边框
				boardFrame = GetBoardFrameByShapeId(BattleActorManager.Instance.GetSelfCamp(), freezonShapeId);
				// 防盖效果播放...
				PlayFangAiAni(true, true);
			}
			if(boardFrame != null){
				
				GameObject tmpEffect = boardFrame.GetFreezonEffect();
				if( null == tmpEffect )
				{
					tmpEffect = UIGlobal.AddUIEffect(boardFrame.gameObject, itemType.SelfEffectName);
					boardFrame.SetFreezonEffect(tmpEffect);
				}
				tmpEffect.transform.localScale = (boardFrame.GetCamp() != GetSelfCamp()) ? Vector3.one * 0.5f : Vector3.one;
				boardFrame.GetFreezonEffect().SetActive(false);
				boardFrame.GetFreezonEffect().SetActive(true);
				boardFrame.SetFreezon(true);
				boardFrame.SetFreezonCamp(CurTurn_);
				boardFrame.SetTurnChange(false);
				UIGlobal.PlayUISound(GetAudioByItemType(itemID) , false );
			}
		}else if(itemID == 8){
			
			
			if(Player.Instance.GetOID() == PlayerOID)
			{
				BattleActorManager.Instance.SetIsUsingTipsItem(true);
				ShowCombineNew(true);		
			}
			
		}else{
			if( Player.Instance.GetOID() == PlayerOID )
			{
				if(itemID == 3 || itemID == 5)
				{
					FangaiItemIcon_.spriteName = itemType.Icon;
					// 防盖效果播放...
					PlayFangAiAni(false, false);
					if( itemID == 5 ){
						if (RivalScreenJammingBuff_ == null){
							RivalScreenJammingBuff_ = UIGlobal.AddUIEffect (RivalHeadIcon_.gameObject, "SE_ItemCoverBuff");
						}
						RivalScreenJammingBuff_.SetActive(false);
						RivalScreenJammingBuff_.SetActive(true);
					}
					return;
				}
			}else
			{
				if( itemID == 4 || itemID == 7)
				{
					return;
				}
			}
			
			if(itemID != 4 && itemID != 7)
			{
				FangaiItemIcon_.spriteName = itemType.Icon;
				// 防盖效果播放...
				PlayFangAiAni(true, Player.Instance.GetOID() != PlayerOID);
			}
			
			GameObject effect = null;
			// Effects are cached per item type and restarted by toggling; items 3 and 4 attach to
			// the countdown slider and the others to the board.
			if( BattleEffectsDict_.ContainsKey( (e_ItemType)itemID ) )
			{
				effect = BattleEffectsDict_[(e_ItemType)itemID];
			}else
			{
				if( itemID == 4 || itemID == 3 )
				{
					effect = UIGlobal.AddUIEffect(CountdownSlider_.gameObject, itemType.SelfEffectName);
				}else
				{
					effect = UIGlobal.AddUIEffect(GirdContainer_, itemType.SelfEffectName);
				}
				BattleEffectsDict_.Add((e_ItemType)itemID, effect);
			}
			
			effect.SetActive(false);
			effect.SetActive(true);
			effect.transform.localScale = Vector3.one;
			UIGlobal.PlayUISound(GetAudioByItemType(itemID) , false );
			UpdateBattleEffectPos(effect, itemID);
		}
	}
	
	/// <summary>
	/// Removes the obstacles named by the message; a boardFrameID of 0 unfreezes every frozen own
	/// frame.
	/// </summary>
	private void ProcRemoveObstacles(pb.GS2CRemoveObstacles.ObstaclesType obsType ,int boardFrameID){
		switch(obsType)
		{
		case pb.GS2CRemoveObstacles.ObstaclesType.All:
			HideScreenJamming();
			HideBoardFreezonEffect(boardFrameID);
			break;
		case pb.GS2CRemoveObstacles.ObstaclesType.BoardFreeze:
			HideBoardFreezonEffect(boardFrameID);
			break;
		case pb.GS2CRemoveObstacles.ObstaclesType.Screen:
			HideScreenJamming();
			break;
		}
	}
	
	/// <summary>
	/// Unfreezes own frozen tray frames: all of them for ID 0, otherwise only those whose shape
	/// value equals boardFrameID.
	/// </summary>
	private void HideBoardFreezonEffect(int boardFrameID){
		
		
		List<BoardFrame> freezonBoardFrame = BattleActorManager.Instance.GetSelfFreezonBoardFrame();
		if(freezonBoardFrame == null){
			return;
		}
		if(boardFrameID == 0){
			for(int i = 0 ; i < freezonBoardFrame.Count ; i++ )
			{
				BoardFrame freezonBoard = freezonBoardFrame[i];
				if( null != freezonBoard )
				{
					freezonBoard.SetFreezon(false);
					freezonBoard.HideFreezonEffect();
				}
			}
		}else{
			for(int i = 0 ; i < freezonBoardFrame.Count ; i++ )
			{
				BoardFrame freezonBoard = freezonBoardFrame[i];
				if( null != freezonBoard )
				{
					if((int)freezonBoard.GetShapeType() == boardFrameID){
						freezonBoard.SetFreezon(false);
						freezonBoard.HideFreezonEffect();
					}
				}
			}
		}
	}
	
	private void ProcClearBattlePanelEffect()
	{
		ClearCountdownEffect();
		ClearBattleEffect();
	}
	
	/// <summary>
	/// Cancels every item effect: hides the timer, screen and freeze effects, unfreezes own frames,
	/// destroys the warning effect, ends hint mode, stops the countdown sound and forces a hint
	/// redraw.
	/// </summary>
	private void ClearBattleEffect()
	{
		HideTimeHalved();
		HideScreenJamming();
		CloseTimeFreezeEffect();
		HideBoardFreezonEffect(0);
		
		if( null != CountdownWarnEffect_ )
		{
			GameObject.DestroyImmediate( CountdownWarnEffect_ );
		}
		BattleActorManager.Instance.SetIsUsingTipsItem(false);
		ShowCombineNew(true);
		UIGlobal.StopAudioSource("SFX_CountDown");
	}
	
	/// <summary>
	/// Applies the timed part of each item. Item 3 halves the remaining turn seconds with integer
	/// division (25 becomes 12). Item 4 places its effect and marks time frozen; in the item guide
	/// it also pauses the countdown and ends after 10 s. Item 5 hides its effect after the
	/// configured ContinueTime outside the guide. Item 7 places its effect and, in the guide,
	/// clears all effects at once.
	/// </summary>
	private void UpdateBattleEffectPos(GameObject effectObj, int itemID){
		switch(itemID)
		{
		case 3:
			// *1/2
			GameLogic.Instance.SetTurnCountdownSecs(TurnCountdownRemainSecs_ / 2);
			if( CurGameMode_ != e_GameMode.GuideWithItem )
			{
				Invoke("HideTimeHalvedEffect", 2 );
			}
			break;
		case 4:
			effectObj.transform.localPosition = new Vector3(3.4f,-5.7f,14);
			BattleActorManager.Instance.SetFreezonTime(true);
			if( CurGameMode_ == e_GameMode.GuideWithItem ){
				GameLogic.Instance.SetPauseCountdownSecs(true);
				Invoke("CloseTimeFreezeEffect", 10);
			}
			break;
		case 5:
			if( CurGameMode_ != e_GameMode.GuideWithItem )
			{
				Invoke ("HideScreenJamming", DataConfigMgr.Instance.GetItemType(itemID).ContinueTime);
			}
			break;
		case 7:
			effectObj.transform.localPosition = new Vector3(0.0f,1.2f,14);
			if( CurGameMode_ == e_GameMode.GuideWithItem )
			{
				ClearBattleEffect();
			}
			break;
		}
	}
	
	/// <summary>
	/// Resumes the countdown and hides the freeze effect; HideTimeFreezeEffect clears the freeze
	/// flag only when that effect exists.
	/// </summary>
	private void CloseTimeFreezeEffect()
	{
		GameLogic.Instance.SetPauseCountdownSecs(false);
		HideTimeFreezeEffect();
	}
	
	/// <summary>
	/// Picks a random rival tray frame whose shape value is between 1 and 145.
	/// </summary>
	private BoardFrame GetFreezonBoard()
	{
		List<BoardFrame> boardFrameList = GetBoardFrameList(BattleActorManager.Instance.GetRivalCamp());
		List<BoardFrame> canUseBoardFrameList = new List<BoardFrame>();
		for( int i = 0; i < boardFrameList.Count; i++ )
		{
			if( (int)boardFrameList[i].GetShapeType() > 0 && (int)boardFrameList[i].GetShapeType() <= 145 )
			{
				canUseBoardFrameList.Add(boardFrameList[i]);
			}
		}
		int randomIndex = UnityEngine.Random.Range(0, canUseBoardFrameList.Count);
		return canUseBoardFrameList[randomIndex];
	}
	
	private void HideTimeHalvedEffect()
	{
		if (BattleEffectsDict_.ContainsKey(e_ItemType.ITEMTYPE_TimeHalved)){
			BattleEffectsDict_[e_ItemType.ITEMTYPE_TimeHalved].SetActive(false);
		}
	}
	private void HideTimeFreezeEffect(){
		if(BattleEffectsDict_.ContainsKey(e_ItemType.ITEMTYPE_TimeFreeze)){
			BattleEffectsDict_[e_ItemType.ITEMTYPE_TimeFreeze].SetActive(false);
			BattleActorManager.Instance.SetFreezonTime(false);
		}
	}
	private void HideScreenJamming()
	{
		if( BattleEffectsDict_.ContainsKey( e_ItemType.ITEMTYPE_ScreenJamming ) )
		{
			BattleEffectsDict_[e_ItemType.ITEMTYPE_ScreenJamming].SetActive(false);
		}
	}
	
	private void HideTimeHalved(){
		if( BattleEffectsDict_.ContainsKey(e_ItemType.ITEMTYPE_TimeHalved) ){
			BattleEffectsDict_[e_ItemType.ITEMTYPE_TimeHalved].SetActive(false);
		}
	}
	
	/// <summary>
	/// Starts the intro chain with the input mask up: board fade-in, OthersMoveIn, CountdownFadeIn,
	/// PlayBoardFrameMoveInAni, ShowOtherBoardFrame after 1.5 s, BoomAni, PlayShine after 1.5 s,
	/// ReadyGo after 0.5 s, and finally GameStart, which drops the mask.
	/// </summary>
	private void PlayUIAni()
	{
		AniPlayingMask_.SetActive(true);
		ChessBoardInto();
	}
	
	/// <summary>
	/// Guide highlight: fades the board background in over 0.8 s without starting the intro chain.
	/// </summary>
	private void ProcHighlightChessBoard_Guide(){
		ChessBoardSprite_.color = new Color(1, 1, 1, 0);
		iTween.ValueTo(GirdContainer_, iTween.Hash("from", 0, "to", 1, "time", 0.8f, "easetype", iTween.EaseType.easeInOutQuad,
		                                       "onupdate","UpdateChessBoardAlpha",
											   "onupdatetarget",gameObject));
	}
	
	private void ProcHighlightBottomBoardFrame_Guide(){
		SelfSelectContainerSprite_.color = new Color(1, 1, 1, 0);
		iTween.ValueTo(SelfSelectContainer_.gameObject, iTween.Hash("from", 0, "to", 1, "time", 1f, "easetype", iTween.EaseType.easeInOutQuad,
		                                       "onupdate","UpdateBottomBoardFrameAlpha",
											   "onupdatetarget",gameObject));
	}
	
	private void UpdateBottomBoardFrameAlpha(float value){
		SelfSelectContainerSprite_.color = new Color(1, 1, 1, value);
	}
	
	
	/// <summary>
	/// Fades the board background from 0 to 1 over 0.8 s, then runs OthersMoveIn.
	/// </summary>
	private void ChessBoardInto(){
		ChessBoardSprite_.color = new Color(1, 1, 1, 0);
		iTween.ValueTo(GirdContainer_, iTween.Hash("from", 0, "to", 1, "time", 0.8f, "easetype", iTween.EaseType.easeInOutQuad,
		                                       "onupdate","UpdateChessBoardAlpha",
											   "onupdatetarget",gameObject,
		                                       "oncomplete","OthersMoveIn",
		                                       "oncompletetarget",gameObject));
	}
	private void UpdateChessBoardAlpha(float value){
		ChessBoardSprite_.color = new Color(1, 1, 1, value);
	}
	
	private void OthersMoveIn(){
		ScoreMoveIn();
		SelfAndRivalInfoMoveIn();
		FrameBoardMoveIn();
		ConersMoveIn();
		ItemsRightBtnMoveIn();
	}
	/// <summary>
	/// The score panel shrinks from triple size to normal while its alpha goes from 0.1 to 1, both
	/// over 0.2 s.
	/// </summary>
	private void ScoreMoveIn(){
		ScoreContainer_.transform.localScale = Vector3.one * 3;
		ScoreContainer_.color = new Color(1, 1, 1, 0.1f);
		ScoreContainer_.gameObject.SetActive(true);
		
		iTween.ScaleTo(ScoreContainer_.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.2f, "easetype", iTween.EaseType.easeInOutQuad));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.1f, "to", 1, "time", 0.2f, "easetype", iTween.EaseType.easeInOutQuad,
		                                       "onupdate","ChangeScoreContainerAlpha"));
	}
	private void ChangeScoreContainerAlpha(float value){
		ScoreContainer_.color = new Color(1, 1, 1, value);
	}
	
	/// <summary>
	/// The player's info slides up from y -650 to -490 and the rival's down from 650 to 490.
	/// </summary>
	private void SelfAndRivalInfoMoveIn(){
		
		SelfTweenContainer_.transform.localPosition = new Vector3(-187, -650, 0);
		SelfTweenContainer_.SetActive(true);
		iTween.MoveTo(SelfTweenContainer_, iTween.Hash("position", new Vector3(-187, -490, 0), "time", 0.2f, "islocal", true,
		                                        "easetype", iTween.EaseType.easeInOutQuad));
		
		RivalTweenContainer_.transform.localPosition = new Vector3(-187, 650, 0);
		RivalTweenContainer_.SetActive(true);
		iTween.MoveTo(RivalTweenContainer_, iTween.Hash("position", new Vector3(-187, 490, 0), "time", 0.2f, "islocal", true,
		                                        "easetype", iTween.EaseType.easeInOutQuad));
	}
	/// <summary>
	/// The own tray slides in from the left, and its arrival continues the chain in
	/// CountdownFadeIn; the rival tray slides in from the right.
	/// </summary>
	private void FrameBoardMoveIn(){
		SelfSelectContainer_.transform.localPosition = new Vector3(-640, -313, 0);
		SelfSelectContainer_.gameObject.SetActive(true);
		iTween.MoveTo(SelfSelectContainer_.gameObject, iTween.Hash("position", new Vector3(0, -313, 0), "time", 0.2f, "islocal", true,
		                                        "easetype", iTween.EaseType.easeInOutQuad,
		                                        "oncomplete","CountdownFadeIn","oncompletetarget",gameObject));
		CountdownContainer_.gameObject.SetActive(false);
		
		RivalSelectContainer_.transform.localPosition = new Vector3(520, 492, 0);
		RivalSelectContainer_.SetActive(true);
		iTween.MoveTo(RivalSelectContainer_.gameObject, iTween.Hash("position", new Vector3(127, 492, 0), "time", 0.2f, "islocal", true,
		                                        "easetype", iTween.EaseType.easeInOutQuad));
	}
	/// <summary>
	/// In PvE the seconds label stays hidden. The countdown fades in, then PlayBoardFrameMoveInAni
	/// runs.
	/// </summary>
	private void CountdownFadeIn(){
		if (CurGameMode_ == e_GameMode.Pve){
			LeftSecondLabel_.gameObject.SetActive(false);
		}
		
		CountdownContainer_.gameObject.SetActive(true);
		CountdownContainer_.color = new Color(1, 1, 1, 0);
		
		iTween.ValueTo(CountdownContainer_.gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.3f, "easetype", iTween.EaseType.easeInOutQuad,
		                                       "onupdate","UpdateCountdownAlpha","onupdatetarget", gameObject,
		                                       "oncomplete","PlayBoardFrameMoveInAni","oncompletetarget", gameObject));
	}
	
	private void UpdateCountdownAlpha(float value){
		CountdownContainer_.color = new Color(1, 1, 1, value);
	}
	
	// 4角进入
	private void ConersMoveIn(){
		// Corners grow by 2 on each axis at 0.8 alpha, then shrink back to scale 1 over 0.2 s.
		SetConersAlpha(0.8f);
		for(int i = 0 ; i < Coners_.Count ; i++){
			Coners_[i].transform.localScale += Vector3.one * 2;
		}
		FrameConersContainer_.SetActive( true );
		for(int i = 0 ; i < Coners_.Count ; i++){
			
			iTween.ScaleTo(Coners_[i].gameObject, iTween.Hash("scale", Vector3.one, "time", 0.2f, "easetype", iTween.EaseType.easeInOutQuad));
		}
		// The drop effects start as the shrink finishes.
		Invoke("PlayConersEffect", 0.2f);
	}
	
	private void SetConersAlpha(float value){
		for(int i = 0 ; i < Coners_.Count ; i++){
			Coners_[i].color = new Color(1, 1, 1, value);
		}
	}
	
	private void PlayConersEffect(){
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.8f, "to", 1, "time", 0.3f, "easetype", iTween.EaseType.easeInOutQuad,
		                                       "onupdate","ChangeConersAlpha"));
		// Rotations follow Coners_ order from InitCorners: left-top 180, right-top 90, left-bottom
		// -90, right-bottom 0.
		float[] canglRotation = new float[]{180, 90, -90, 0};
		for(int i = 0 ; i < Coners_.Count ; i++){
			
			GameObject effect = UIGlobal.PlayUIEffect("SE_ChessboardDrop", Coners_[i].transform.position);
			effect.transform.localEulerAngles = new Vector3(0, 0, canglRotation[i]);
			
			ConersEffects_.Add(effect);
		}
		Invoke("ClearConersEffects", 0.5f);
	}
	
	private void ClearConersEffects(){
		for(int i = 0 ; i <ConersEffects_.Count ; i++){
			GameObject.DestroyImmediate(ConersEffects_[i]);
		}
	}
	
	private void ChangeConersAlpha(float value){
		for(int i = 0 ; i < Coners_.Count ; i++){
			Coners_[i].color = new Color(1, 1, 1, value);
		}
	}
	
	private void ItemsRightBtnMoveIn(){
		RightBtn_.SetActive(true);
		RightBtn_.transform.localPosition = new Vector3(290, 0, 0);
		iTween.MoveTo(RightBtn_, iTween.Hash("position", Vector3.zero, "islocal", true,
		                                        "time", 0.2f, "easetype", iTween.EaseType.easeInOutQuad));
	}
	
	private void PlayBoardFrameMoveInAni(){
		SelfBoardFrameMoveIn();
		ItemsMoveIn();
	}
	
	private void SelfBoardFrameMoveIn(){
		List<BoardFrame> topList = GetSelfFiveBoardFrame(true);
		List<BoardFrame> bottomList = GetSelfFiveBoardFrame(false);
		
		BoardFrameMoveIn(topList, true);
		BoardFrameMoveIn(bottomList, false);
		
		// 1.5 s covers the longest slide of the first five frames per row, 1 + 4 * 0.1 = 1.4 s.
		Invoke("ShowOtherBoardFrame", 1.5f);
	}
	
	/// <summary>
	/// Slides frames in horizontally from x 640 (top row) or -640 (bottom row) to their laid-out
	/// positions. Each later entry takes 0.1 s longer: the first takes 1 s and the third 1.2 s.
	/// </summary>
	private void BoardFrameMoveIn(List<BoardFrame> list, bool isTop){
		Vector3 startPos;
		if (isTop){
			startPos = new Vector3(640, 0, 0);
		}else{
			startPos = new Vector3(-640, 0, 0);
		}
		for(int i= 0 ; i < list.Count ; i++){
			Vector3 endPos = list[i].transform.localPosition;
			list[i].transform.localPosition = startPos + new Vector3(0, endPos.y, 0);
			
			list[i].gameObject.SetActive(true);
			if (i == 0){
				
				iTween.MoveTo(list[i].gameObject, iTween.Hash("position", endPos, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInExpo));
			}else{
				iTween.MoveTo(list[i].gameObject, iTween.Hash("position", endPos, "time", 1 + i * 0.1f, "islocal", true, "easetype", iTween.EaseType.easeInExpo));
			}
		}
	}
	
	/// <summary>
	/// Returns up to five own tray frames from even list indices (top row) or odd ones (bottom
	/// row), matching InitSelfBoardFrame's layout; the bottom list is reversed. With 21 frames, the
	/// top list holds indices 0, 2, 4, 6, 8 and the bottom list 9, 7, 5, 3, 1.
	/// </summary>
	private List<BoardFrame> GetSelfFiveBoardFrame(bool isTop){
		BattleActor player = BattleActorManager.Instance.GetBattleActor(GetSelfCamp());
		List<BoardFrame> allBoardFrameList = player.GetBoardFrameList();
		List<BoardFrame> topList = new List<BoardFrame>();
		int topBoardFrameCount = 0;
		
		for(int i = 0 ; i < allBoardFrameList.Count ; i++){
			if (isTop){
				if (i % 2 == 0 && topBoardFrameCount < 5){
					topList.Add(allBoardFrameList[i]);
					topBoardFrameCount ++;
				}
			}else{
				if (i % 2 != 0 && topBoardFrameCount < 5){
					topList.Add(allBoardFrameList[i]);
					topBoardFrameCount ++;
				}
			}
		}
		
		List<BoardFrame> descListTemp = new List<BoardFrame>();
		if (!isTop){
			for(int i = topList.Count - 1; i >= 0 ; i--){
				descListTemp.Add(topList[i]);
			}
			topList = descListTemp;
		}
		
		
		return topList;
	}
	
	/// <summary>
	/// Activates the rest of the own tray once the first five per row have arrived, then starts the
	/// burst sequence.
	/// </summary>
	private void ShowOtherBoardFrame(){
		BoomAni();
		BattleActor player = BattleActorManager.Instance.GetBattleActor(GetSelfCamp());
		List<BoardFrame> allBoardFrameList = player.GetBoardFrameList();
		for(int i = 0 ; i < allBoardFrameList.Count ; i++){
			allBoardFrameList[i].gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Spins the wheel and shine through two full turns (0 to 720 degrees) over 2.7 s while the
	/// item tray slides in.
	/// </summary>
	private void ItemsMoveIn(){
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 720, "time", 2.7f, "easetype", iTween.EaseType.easeOutExpo,
		                                       "onupdate","ChangeWheelRotate"));
		ItemsDi_.transform.localPosition = new Vector3(500, -483, 0);
		ItemsDi_.SetActive(true);
		iTween.MoveTo(ItemsDi_, iTween.Hash("position", new Vector3(88, -483, 0), "time", 0.4f, "islocal", true,
		                                        "easetype", iTween.EaseType.easeInOutQuad));
		
	}
	
	private void ChangeWheelRotate(float value){
		BlueShine_.transform.localEulerAngles = new Vector3(0, 0, value);
		WheelRight_.transform.localEulerAngles = new Vector3(0, 0, -value);
	}
	
	/// <summary>
	/// Starts the staggered bursts: each tray row from its last listed frame back to the first,
	/// 0.13 s apart, and the item icons in order.
	/// </summary>
	private void BoomAni(){
		StartCoroutine(PlayBoardBoom(GetSelfFiveBoardFrame(true).Count - 1, true));
		StartCoroutine(PlayBoardBoom(GetSelfFiveBoardFrame(false).Count - 1, false));
		
		ShowRivalBoard();
		StartCoroutine(PlayItemBoom(0));
		FillCountdown();
		Invoke("PlayShine", 1.5f);
	}
	private IEnumerator PlayBoardBoom(int index, bool isTop){
		if (index < 0){
			yield break;
		}
		GetSelfFiveBoardFrame(isTop)[index].Boom();
		index --;
		yield return new WaitForSeconds(0.13f);
		// Each step starts a new coroutine for the next index; an index below 0 ends the row.
		StartCoroutine(PlayBoardBoom(index, isTop));
	}
	
	private void ShowRivalBoard(){
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "easetype", iTween.EaseType.easeInOutQuad,
		                                       "onupdate","ChangeRivalBoardAlpha"));
	}
	
	private void ChangeRivalBoardAlpha(float value){
		BattleActor player = BattleActorManager.Instance.GetBattleActor(GetRivalCamp());
		List<BoardFrame> allBoardFrameList = player.GetBoardFrameList();
		for(int i = 0 ; i < allBoardFrameList.Count ; i++){
			allBoardFrameList[i].GetBoard().GetContainer().alpha = value;
		}
	}
	
	/// <summary>
	/// An icon whose Boom returns true is followed by a 0.2 s pause; other icons pass straight to
	/// the next, and the sequence ends after the last icon.
	/// </summary>
	private IEnumerator PlayItemBoom(int index){
		
		if (index > ItemsList_.Count - 1){
			yield break;
		}
		
		if (ItemsList_[index].Boom()){
			index ++;
			yield return new WaitForSeconds(0.2f);
			StartCoroutine(PlayItemBoom(index));
		}else{
			index ++;
			StartCoroutine(PlayItemBoom(index));
		}
	}
	
	/// <summary>
	/// Plays the slot-fill effect just over the countdown, at z 16, fills the slider from 0 to 1 in
	/// 0.5 s and then shows the seconds. The effect is destroyed after 1 s.
	/// </summary>
	private void FillCountdown(){
		
		CountdownEffect_ = UIGlobal.PlayUIEffect("SE_TimeSlotUp",
		                                         CountdownContainer_.transform.position + new Vector3(0.07f, -0.27f, 0));
		Vector3 localPos = CountdownEffect_.transform.localPosition;
		CountdownEffect_.transform.localPosition = new Vector3(localPos.x, localPos.y, 16);
		
		CountdownSlider_.value = 0;
		LeftSecondLabel_.text = string.Empty;
		CountdownSlider_.gameObject.SetActive(true);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, 
		                                       "onupdate","ChangeSlider", "oncomplete","ShowSeconds"));
		Invoke("ClearCountdownEffect", 1f);
	}
	
	private void ClearCountdownEffect(){
		GameObject.DestroyImmediate(CountdownEffect_);
	}
	
	private void ChangeSlider(float value){
		CountdownSlider_.value = value;
	}
	
	private void ShowSeconds(){
		LeftSecondLabel_.text = GameConfig.Instance.GetAttackCountdown().ToString();
	}
	
	private void PlayShine(){
		ShineStartBlock();
		ShineItems();
		ShineBoardFrame();
		Invoke("ReadyGo", 0.5f);
	}
	
	private void ShineStartBlock(){
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.3f, "to", 1f, "time", 0.5f,
		                                       "onupdate","ChangeStartBlockAlpha"));
	}
	
	private List<GameObject> StartPointEffect = new List<GameObject>();
	/// <summary>
	/// Tween callback that brightens both start tags. Once alpha passes 0.5 it spawns one marker
	/// effect per start cell; the count test keeps it to one pair.
	/// </summary>
	private void ChangeStartBlockAlpha(float value){
		Block redBlock = BlockGirdManager.Instance.GetBlock( RedCampStartCoord_.Row, RedCampStartCoord_.Column );
		Block ublusBlock = BlockGirdManager.Instance.GetBlock( BlusCampStartCoord_.Row, BlusCampStartCoord_.Column );
		redBlock.SetTagAlpha(value);
		ublusBlock.SetTagAlpha(value);
		if (value > 0.5f && StartPointEffect.Count < 2){
			StartPointEffect.Add(UIGlobal.PlayUIEffect("SE_StartPoint", redBlock.transform.position + new Vector3(0.03f, 0.03f, 0)));
			StartPointEffect.Add(UIGlobal.PlayUIEffect("SE_StartPoint", ublusBlock.transform.position + new Vector3(0.03f, 0.03f, 0)));
		}
		Invoke("ClearStartEffect", 1f);
	}
	
	private void ClearStartEffect(){
		for(int i = 0 ; i < StartPointEffect.Count ; i++){
			GameObject.DestroyImmediate(StartPointEffect[i]);
		}
	}
	
	/// <summary>
	/// Fades the item highlight in and then out over 0.5 s each, then hides it.
	/// </summary>
	private void ShineItems(){
		for(int i = 0 ; i < ItemsList_.Count ; i++){
			ItemsList_[i].SetGaoliangAlpha(0f);
		}
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.5f,
		                                       "onupdate","ChangeItemsAlpha", "oncomplete", "ItemsFadeOut"));
	}
	
	private void ItemsFadeOut(){
		iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 0.5f,
		                                       "onupdate","ChangeItemsAlpha", "oncomplete", "HideItemsGaoliang"));
	}
	
	private void ChangeItemsAlpha(float value){
		for(int i = 0 ; i < ItemsList_.Count ; i++){
			ItemsList_[i].ShowGaoliang(true);
			ItemsList_[i].SetGaoliangAlpha(value);
		}
	}
	
	private void HideItemsGaoliang(){
		for(int i = 0 ; i < ItemsList_.Count ; i++){
			ItemsList_[i].ShowGaoliang(false);
		}
	}
	
	private void ShineBoardFrame(){
		for(int i = 0 ; i < GetSelfFiveBoardFrame(true).Count ; i++){
			GetSelfFiveBoardFrame(true)[i].SetAlpha(0);
		}
		for(int i = 0 ; i < GetSelfFiveBoardFrame(false).Count ; i++){
			GetSelfFiveBoardFrame(false)[i].SetAlpha(0);
		}
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.5f,
		                                       "onupdate","ChangeBoardFrameAlpha", "oncomplete", "BoardFrameFadeOut"));
	}
	
	private void BoardFrameFadeOut(){
		iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 0.5f,
		                                       "onupdate","ChangeBoardFrameAlpha", "oncomplete", "HideBoardFrameGaoliang"));
	}
	
	private void ChangeBoardFrameAlpha(float value){
		for(int i = 0 ; i < GetSelfFiveBoardFrame(true).Count ; i++){
			GetSelfFiveBoardFrame(true)[i].ShowGaoliang(true);
			GetSelfFiveBoardFrame(true)[i].SetAlpha(value);
		}
		for(int i = 0 ; i < GetSelfFiveBoardFrame(false).Count ; i++){
			GetSelfFiveBoardFrame(false)[i].ShowGaoliang(true);
			GetSelfFiveBoardFrame(false)[i].SetAlpha(value);
		}
	}
	
	private void HideBoardFrameGaoliang(){
		for(int i = 0 ; i < GetSelfFiveBoardFrame(true).Count ; i++){
			GetSelfFiveBoardFrame(true)[i].ShowGaoliang(false);
		}
		for(int i = 0 ; i < GetSelfFiveBoardFrame(false).Count ; i++){
			GetSelfFiveBoardFrame(false)[i].ShowGaoliang(false);
		}
	}
	
	private void ReadyGo(){
		ShowOtherBoard();
		StartCoroutine(PlayReadyGoAni(0));
		Invoke ("PlayReadyGoAudio", 0.9f);
        
	}
	
	private void PlayReadyGoAudio()
	{
		UIGlobal.PlayUISound("SFX_BattleStart" , false );
	}
	
	private void ShowOtherBoard(){
		BattleActor player = BattleActorManager.Instance.GetBattleActor(GetSelfCamp());
		List<BoardFrame> allBoardFrameList = player.GetBoardFrameList();
		for(int i = 0 ; i < allBoardFrameList.Count ; i++){
			allBoardFrameList[i].GetBoard().gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Shows each ReadyGoSpriteNames_ entry in turn after a 0.7 s wait, scaling it from triple size
	/// to normal while it fades in. The tween's end calls this method again with the next index,
	/// and after the last entry it calls GameStart.
	/// </summary>
	private IEnumerator PlayReadyGoAni(int index){
		yield return new WaitForSeconds(0.7f);
		if(index < ReadyGoSpriteNames_.Length){
			ReadyGo_.spriteName = ReadyGoSpriteNames_[index];
			ReadyGo_.MakePixelPerfect();
			ReadyGo_.transform.localScale = Vector3.one * 3;
			ReadyGo_.color = new Color(1, 1, 1, 0.1f);
			ReadyGo_.gameObject.SetActive(true);
			iTween.ScaleTo(ReadyGo_.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.easeInOutQuad,
			                                                "oncomplete","PlayReadyGoAni","oncompleteparams",++index,"oncompletetarget",gameObject));
			iTween.ValueTo(gameObject, iTween.Hash("from", 0.1f, "to", 1, "time", 0.3f, "easetype", iTween.EaseType.easeInOutQuad,
			                                       "onupdate","ChangeReadyGoAlpha"));
		}else{
			GameStart();
		}
	}
	
	private void ChangeReadyGoAlpha(float value){
		ReadyGo_.color = new Color(1, 1, 1, value);
	}
	
	/// <summary>
	/// Hides the tag on the rival's start cell once play begins.
	/// </summary>
	private void HideRivalStartPoint(){
		Block redBlock = BlockGirdManager.Instance.GetBlock( RedCampStartCoord_.Row, RedCampStartCoord_.Column );
		Block ublusBlock = BlockGirdManager.Instance.GetBlock( BlusCampStartCoord_.Row, BlusCampStartCoord_.Column );
		if (BattleActorManager.Instance.GetRivalCamp() == e_Camp.Red){
			redBlock.ShowTag(false);
		}else if (BattleActorManager.Instance.GetRivalCamp() == e_Camp.Blue){
			ublusBlock.ShowTag(false);
		}
	}
	
	/// <summary>
	/// End of the intro: removes the banner and the input mask and starts the game. In the item
	/// guide it starts the turn-switch animation, and in PvP it sends the ReadyToStart status.
	/// </summary>
	private void GameStart(){
		ReadyGo_.gameObject.SetActive(false);
		AniPlayingMask_.SetActive(false);
		
		PlayBtnChangeItemEffect();

		HideRivalStartPoint();
		
		// From here on, OnUpdate runs its game-start-gated logic.
		BattleActorManager.Instance.SetGameStart(true);
		if( CurGameMode_ == e_GameMode.GuideWithItem )
		{
			PlaySwithchTurnEffect();
		}
		if( CurGameMode_ == e_GameMode.Pvp )
		{
			Player.Instance.SendMsg_PvpBattleStatus(pb.PvpBattleStatus.ReadyToStart, CurPvpBattleMode_, Player.Instance.GetFaction() );
		}
		if( CurGameMode_ == e_GameMode.GuideWithItem )
		{
			BattleActorManager.Instance.SetCurGameModeByGuideWithItem();
		}
	}
	
	/// <summary>
	/// Highlights the change-item button only outside PvE and only when there are more than three
	/// battle items, the same count at which the carousel can rotate.
	/// </summary>
	private void PlayBtnChangeItemEffect(){
		
		if(CurGameMode_ == e_GameMode.Pve || Player.Instance.ItemDataMgr.QueryBattleItemList().Count <= 3)
		{
			return;
		}
		
		if(BtnChangeItemEffect_ == null)
		{
			BtnChangeItemEffect_ = AssetBundleResources.Instance.GetEffect( "SE_ItemButton1" );
		}
		if(BtnChangeItemEffect_ != null)
		{
			BtnChangeItemEffect_.transform.parent = BtnChangeItem_.transform;
			BtnChangeItemEffect_.transform.localPosition = new Vector3(-10, 0, 0);
			BtnChangeItemEffect_.transform.localScale = Vector3.one;
			BtnChangeItemEffect_.SetActive(false);
			BtnChangeItemEffect_.SetActive(true);
		}
	}
	
	/// <summary>
	/// Plays the full-width item banner. It moves every part offscreen, loads the user's head icon
	/// from Resources (the rival's when isRivalUse, with a default when that is empty) and slides
	/// everything in over 0.3 s. The warning badge shows only when showWarning is set.
	/// FangaiStarMove runs when the tween ends.
	/// </summary>
	private void PlayFangAiAni(bool showWarning, bool isRivalUse){
		FangaiWarning_.SetActive(showWarning);
		
		FangaiBG_.transform.localPosition = new Vector3(-640, 0, 0);
		FangaiHeadIcon_.transform.localPosition = new Vector3(-650, 0, 0);
		FangaiItemDi_.transform.localPosition = new Vector3(500, 73, 0);
		FangaiWarning_.transform.localPosition = new Vector3(500, 73, 0);
		FangaiStar1_.transform.localPosition = new Vector3(-640, 0, 0);
		FangaiStar2_.transform.localPosition = new Vector3(640, 0, 0);
		FangaiStar3_.transform.localPosition = new Vector3(640, 0, 0);
		FangaiStar1Copy_.transform.localPosition = new Vector3(-640, 0, 0);
		FangaiStar2Copy_.transform.localPosition = new Vector3(640, 0, 0);
		FangaiStar3Copy_.transform.localPosition = new Vector3(640, 0, 0);
		string headIconName = Player.Instance.GetHeadIcon() + "_M";
		if(isRivalUse)
		{
			string rivalIcon = BattleActorManager.Instance.GetRivalHeadIcon();
			if(string.IsNullOrEmpty(rivalIcon))
			{
				rivalIcon = "icon_touxianga01";
			}
			headIconName = rivalIcon + "_M";
		}
		FangaiHeadIcon_.mainTexture = Resources.Load("Texture/" + headIconName) as Texture;
		FangaiEffectContainer_.SetActive(true);
		
		iTween.MoveTo(FangaiBG_, iTween.Hash("position", Vector3.zero, "time", 0.3f, "islocal", true,
		                                        "easetype", iTween.EaseType.easeInOutQuad));
		iTween.MoveTo(FangaiHeadIcon_.gameObject, iTween.Hash("position", Vector3.zero, "time", 0.3f, "islocal", true,
		                                        "easetype", iTween.EaseType.easeInOutQuad));
		iTween.MoveTo(FangaiItemDi_, iTween.Hash("position", new Vector3(-27, 73, 0), "time", 0.3f, "islocal", true,
		                                        "easetype", iTween.EaseType.easeInOutQuad));
		iTween.MoveTo(FangaiWarning_, iTween.Hash("position", new Vector3(-168, 73, 0), "time", 0.3f, "islocal", true,
		                                        "easetype", iTween.EaseType.easeInOutQuad));
		
		iTween.MoveTo(FangaiStar1_, iTween.Hash("position", Vector3.zero, "time", 0.3f, "islocal", true,
		                                        "easetype", iTween.EaseType.easeInOutQuad));
		iTween.MoveTo(FangaiStar2_, iTween.Hash("position", Vector3.zero, "time", 0.3f, "islocal", true,
		                                        "easetype", iTween.EaseType.easeInOutQuad));
		iTween.MoveTo(FangaiStar3_, iTween.Hash("position", Vector3.zero, "time", 0.3f, "islocal", true,
		                                        "easetype", iTween.EaseType.easeInOutQuad,"oncomplete","FangaiStarMove",
		                                        "oncompletetarget",gameObject));
	}
	
	/// <summary>
	/// Starts the star scrolling loop and the head-icon effect, and closes the banner after 2 s.
	/// </summary>
	private void FangaiStarMove(){
		FangaiStar1_.transform.localPosition = Vector3.zero;
		FangaiStar1Copy_.transform.localPosition = new Vector3(-640, 0, 0);
		FangaiStar2_.transform.localPosition = Vector3.zero;
		FangaiStar2Copy_.transform.localPosition = new Vector3(640, 0, 0);
		FangaiStar3_.transform.localPosition = Vector3.zero;
		FangaiStar3Copy_.transform.localPosition = new Vector3(640, 0, 0);
		ItemUsed_ = true;
		
		if (ObstructHeadIconEffect_ != null){
			ObstructHeadIconEffect_.SetActive(false);
			ObstructHeadIconEffect_.SetActive(true);
		}else{
			ObstructHeadIconEffect_ = UIGlobal.PlayUIEffect(
				"SE_ItemCover02", FangaiHeadIcon_.transform.position);
		}
		Invoke("CloseFangaiEffect", 2);
	}
	
	/// <summary>
	/// In the item guide, closing the banner tells the mask that the item step is done.
	/// </summary>
	private void CloseFangaiEffect(){
		ItemUsed_ = false;
		FangaiEffectContainer_.SetActive(false);
		ObstructHeadIconEffect_.SetActive(false);
		if( CurGameMode_ == e_GameMode.GuideWithItem )
		{
			dordetec.EventDispatcher.TriggerEvent("GuideMask.UseItemOver");
		}
	}
	
	
	
	/// <summary>
	/// Tray item tap: refused in PvE, ignored for empty slots, and checked for turn timing before
	/// ProcUseItem. Time halving, screen jamming and board freeze are refused on the player's own
	/// turn; time freeze, clearing and tips need the player's turn. Clearing does nothing when
	/// nothing is frozen or jammed, and a second tips use while one is active is refused.
	/// </summary>
	private void OnClickBattleItem(GameObject go){
		
		BattleItemIcon item = go.GetComponent<BattleItemIcon>();
		if( null == item)
		{
			return;
		}
		
		if( CurGameMode_ == e_GameMode.Pve )
		{
			Tips.Text(EnvVariablesMgr.Instance.GetGameString(1033));
			return;
		}
		
		// 使用道具
		ItemData data = item.GetData();
		if( null == data )
		{
			return;
		}
		
		e_Camp selfCamp = GetSelfCamp();
		
		switch( data.GetItemType() )
		{
			case e_ItemType.ITEMTYPE_TimeHalved:
			{
				if(selfCamp == CurTurn_ )
				{
					Tips.Text(EnvVariablesMgr.Instance.GetGameString(1034));
					return;
				}
			}
				break;
			
			case e_ItemType.ITEMTYPE_TimeFreeze:
			{
				if(selfCamp != CurTurn_ )
				{
					Tips.Text(EnvVariablesMgr.Instance.GetGameString(1035));
					return;
				}
			}
				break;
			
			case e_ItemType.ITEMTYPE_ScreenJamming:
			{
				if(selfCamp == CurTurn_)
				{
					Tips.Text(EnvVariablesMgr.Instance.GetGameString(1034));
					return;
				}
			}
				break;
				
			case e_ItemType.ITEMTYPE_BoardFreeze:
			{
				if(selfCamp == CurTurn_)
				{
					Tips.Text(EnvVariablesMgr.Instance.GetGameString(1034));
					return;
				}
			}
				break;
			
			case e_ItemType.ITEMTYPE_ClearFreezeAndJamming:
			{
				if(selfCamp != CurTurn_ )
				{
					Tips.Text(EnvVariablesMgr.Instance.GetGameString(1035));
					return;
				}
				
				
				List<BoardFrame> boardFrameList = BattleActorManager.Instance.GetSelfFreezonBoardFrame();
				bool emptyFreezon = (boardFrameList == null || boardFrameList.Count <= 0);
				
				// Jamming counts as absent when no effect was ever made or the cached effect is
				// null or inactive.
				bool emptyJammimg = !BattleEffectsDict_.ContainsKey(e_ItemType.ITEMTYPE_ScreenJamming) ||
					(BattleEffectsDict_.ContainsKey(e_ItemType.ITEMTYPE_ScreenJamming) &&
						 (BattleEffectsDict_[e_ItemType.ITEMTYPE_ScreenJamming] == null ||
							 !BattleEffectsDict_[e_ItemType.ITEMTYPE_ScreenJamming].activeSelf));
				if(emptyFreezon)
				{
					if( emptyJammimg )
					{
						return;
					}
				}

			}
				break;
				
			case e_ItemType.ITEMTYPE_Tips:
			{
				if(selfCamp != CurTurn_ )
				{
					Tips.Text(EnvVariablesMgr.Instance.GetGameString(1035));
					return;
				}
				
				if(BattleActorManager.Instance.GetIsUsingTipsItem())
				{
					Tips.Text(EnvVariablesMgr.Instance.GetGameString(1123));
					return;
				}
			}
				break;
				
		}
		int boardFrameShapeID = -1;
		// Item 6 needs a target, chosen at random from the rival's tray.
		if( 6 == data.GetTypeID() )
		{
			BoardFrame freezonBoard = GetFreezonBoard();
			boardFrameShapeID = (int)freezonBoard.GetShapeType();
		}
		// The second argument marks use within the item guide.
		item.ProcUseItem(boardFrameShapeID, CurGameMode_ == e_GameMode.GuideWithItem);
	}
	
	private void ShowEffect(GameObject go, bool isShow){
		if (go != null){
			go.SetActive(isShow);
		}
	}
	
	/// <summary>
	/// Sound name for items 3 to 7; any other ID returns an empty string.
	/// </summary>
	private string GetAudioByItemType(int itemID)
	{
		switch( itemID )
		{
		case 3:
			return "SFX_ItemHalve";
			
		case 4:
			return "SFX_ItemPauSFX";
			
		case 5:
			return "SFX_ItemCover";
			
		case 7:
			return "SFX_ItemClear";
			
		case 6:
			return "SFX_ItemFrozen";
			
		
		}
		
		return string.Empty;
	}
	
	// 暂时只把所有内存中的UIEffect都释放了
	private void ClearUIEffect(){
		// Destroys the countdown effect, warning effect and cached item effects.
		if( null != CountdownEffect_ )
		{
			GameObject.DestroyImmediate( CountdownEffect_ );
		}
		
		if( null != CountdownWarnEffect_ )
		{
			GameObject.DestroyImmediate( CountdownWarnEffect_ );
		}
		foreach( e_ItemType key in BattleEffectsDict_.Keys )
		{
			if( null != BattleEffectsDict_[key] )
			{
				GameObject.DestroyImmediate( BattleEffectsDict_[key] );
			}
		}
	}
	
	// Called from UIPanelBehaviour.OnDestroy; an OnDestroy here would hide that one, and the
	// panel's listeners would outlive it.
	protected override void OnBeginDestroy()
	{
		ClearUIEffect();
	}
	
	/// <summary>
	/// Expressions work only in PvP. The button toggles the picker and fills its scroll view from
	/// config the first time it opens.
	/// </summary>
	private void OnClickBtnExpression(GameObject go)
	{
		if( CurGameMode_ != e_GameMode.Pvp )
		{
			// 是否开启pvp
			Tips.Text(EnvVariablesMgr.Instance.GetGameString(1036));
			return;
		}
		
		ExpressionContainer_.SetActive( !ExpressionContainer_.activeSelf );
		
		if( ExpressionContainer_.activeSelf )
		{
			if( false == HasInitExpression_ )
			{
				ExpressionScrollView_.Reset();
				ExpressionScrollView_.InitHSpace(5);
				ExpressionScrollView_.InitScrollViewMovement( UIScrollView.Movement.Horizontal );
				List<pb.ExpressionType> expressionTypeList = DataConfigMgr.Instance.GetExpressionList();
				for( int i = 0; i < expressionTypeList.Count; i++ )
				{
					ExpressionScrollView_.Add<ExpressionItem>( expressionTypeList[i], null, null, null, null );
				}
				HasInitExpression_ = true;
			}
			ExpressionScrollView_.InitDepth( 30 );
		}
	}
	
	/// <summary>
	/// Shows an expression bubble for the player or the rival. Showing one again restarts its 5 s
	/// timer, after which UpdateExpressionLogic hides it. Picking one also closes the player's
	/// picker.
	/// </summary>
	private void ProcShowExpressionItem(bool isSelf, pb.ExpressionType expressionType)
	{
		if( isSelf )
		{
			ExpressionContainer_.SetActive( false );
			SelfExpression_.SetActive( true );
			SelfExpressionText_.text = expressionType.Desc;
			SelfExpressionIcon_.spriteName = expressionType.ExpressionIcon;
			IsShowSelfExpression_ = true;
			ResetShowSelfExpressionTimer();
		}else
		{
			RivalExpression_.SetActive( true );
			RivalExpressionText_.text = expressionType.Desc;
			RivalExpressionIcon_.spriteName = expressionType.ExpressionIcon;
			IsShowRivalExpression_ = true;
			ResetShowRivalExpressionTimer();
		}
	}
	
	private void ResetShowSelfExpressionTimer()
	{
		ShowSelfExpressionTimer_ = System.DateTime.Now;
	}
	
	private void ResetShowRivalExpressionTimer()
	{
		ShowRivalExpressionTimer_ = System.DateTime.Now;
	}
	
	/// <summary>
	/// True once 5000 ms have passed since the bubble was shown.
	/// </summary>
	private bool IsOverShowSelfExpressionTimer(){
		System.DateTime nowTime = System.DateTime.Now;
		double interval = nowTime.Subtract( ShowSelfExpressionTimer_ ).TotalMilliseconds;
		if( interval >= 5000d )
		{
			return true;
		}else
		{
			return false;
		}
	}
	
	private bool IsOverShowRivalExpressionTimer(){
		System.DateTime nowTime = System.DateTime.Now;
		double interval = nowTime.Subtract( ShowRivalExpressionTimer_ ).TotalMilliseconds;
		if( interval >= 5000d )
		{
			return true;
		}else
		{
			return false;
		}
	}
	
	private void UpdateExpressionLogic()
	{
		if( IsShowSelfExpression_ )
		{
			if( IsOverShowSelfExpressionTimer() )
			{
				SelfExpression_.SetActive( false );
				IsShowSelfExpression_ = false;
			}
		}
		
		if( IsShowRivalExpression_ )
		{
			if( IsOverShowRivalExpressionTimer() )
			{
				RivalExpression_.SetActive( false );
				IsShowRivalExpression_ = false;
			}
		}
	}
	
	/// <summary>
	/// Builds a guide battle without a story step: the player is Red with the Water faction, Blue
	/// uses the configured guide faction, both trays come from the guide data, and the start cells
	/// are (4, 4) and (9, 9). The item guide also sets Easy difficulty, round counters 1 and 0, Red
	/// to move and a fixed rival name, and gives Red the first-attack badge. It ends by starting
	/// the intro animation.
	/// </summary>
	private void PlayGuideBattle(){
		if( CurGameMode_ == e_GameMode.GuideNew ){
			dordetec.EventDispatcher.TriggerEvent<bool>("GuideMask.ShowBattleBottomCollier",true);
		}
		if(CurGameMode_ == e_GameMode.GuideWithItem){
			CurDifficulty_ = e_Difficulty.Easy;
			Player.Instance.GuideDataMgr.GuideWithItemSelfRound_ = 1;
			Player.Instance.GuideDataMgr.GuideWithItemRivalRound_ = 0;
			CurTurn_ = e_Camp.Red;
			GameLogic.Instance.ResetTurnCountdownSecs();
			Player.Instance.GuideDataMgr.RivalName_ = "Lucy";
		}
		BlockGirdManager.Instance.ResetForNextBoard();
		ClearBoardFrameList( e_Camp.Red );
		ClearBoardFrameList( e_Camp.Blue );
		BattleActorManager.Instance.SetSelfCamp( e_Camp.Red );
		BattleActorManager.Instance.SetFaction( e_Camp.Red, e_Faction.Water );
		BattleActorManager.Instance.SetFaction( e_Camp.Blue, GameConfig.Instance.GetGuideBattleRivalFaction() );
		
		List <e_ShapeType> selfBoardShapeList = Player.Instance.GuideDataMgr.GetSelfBoardShapeList();
		List<e_ShapeType> rivalBoardShapeList = Player.Instance.GuideDataMgr.GetRivalBoardShapeList();
		InitSelfBoardFrame( selfBoardShapeList );
		InitRivalBoardFrame( rivalBoardShapeList );
		ProcUpdateBattleItem();
		UpdatePlayerInfo();
		
		RedCampStartCoord_ = new BlockCoordinate( 4, 4 );
		BlusCampStartCoord_ = new BlockCoordinate( 9, 9 );
		Block tmpBlock = BlockGirdManager.Instance.GetBlock( RedCampStartCoord_.Row, RedCampStartCoord_.Column );
		tmpBlock.SetPlaceable( e_Camp.Red, true );
		tmpBlock.SetStartBlock( true );
		tmpBlock = BlockGirdManager.Instance.GetBlock( BlusCampStartCoord_.Row, BlusCampStartCoord_.Column );
		tmpBlock.SetPlaceable( e_Camp.Blue, true );
		tmpBlock.SetStartBlock( true );
		SelfScore_.text = "0";
		RivalScore_.text = "0";

		PrepareForAni();
		PlayUIAni();
		
		if(CurGameMode_ == e_GameMode.GuideWithItem){
			if (FirstAttackBuffEffect_ == null){
				if (GetSelfCamp() != e_Camp.Red){
					FirstAttackBuffEffect_ = UIGlobal.AddUIEffect(RivalHeadIcon_.gameObject, "SE_ItemOffensiveBuff");
				}else{
					FirstAttackBuffEffect_ = UIGlobal.AddUIEffect(SelfHeadIcon_.gameObject, "SE_ItemOffensiveBuff");
				}
			}
			
			FirstAttackBuffEffect_.SetActive(true);
			FirstAttackBuffEffect_.transform.localPosition = new Vector3(52, 35, 0);
		}
	}
	
	/// <summary>
	/// Turns the surrender button's collider on or off; OnUpdate keeps it off while the guide waits
	/// for the battle to end.
	/// </summary>
	public void SetSurrenderEnable( bool enable )
	{
		Btn_Surrender.GetComponent<BoxCollider>().enabled = enable;
	}
	
	/// <summary>
	/// Scrolls the own tray so the given frame's x, offset by the scroll panel, lies between -194
	/// and 186. The panel moves opposite to deltaX while its clip region shifts by deltaX, so the
	/// clip stays put on screen. A frame at x 250 gives deltaX 64: the panel moves 64 left and the
	/// clip's x rises by 64.
	/// </summary>
	public void MoveBoardFrameToScreen(GameObject boardFrame)
	{
		List<BoardFrame> boardFrameList = GetBoardFrameList(e_Camp.Red);
		BoardFrame btnBoardFrame = boardFrame.GetComponent<BoardFrame>();
		for( int i = 0; i < boardFrameList.Count; i++ )
		{
			if( boardFrameList[i].GetShapeType() == btnBoardFrame.GetShapeType() )
			{
				Vector3 btnFrameLocalPos = boardFrame.transform.localPosition;
				var xPos = btnFrameLocalPos.x + SelfSelectScrollView_.transform.localPosition.x;
				if( xPos > 186 || xPos < -194 )
				{
					var tmpBaseClipRectPanel = SelfSelectScrollView_.GetComponent<UIPanel>();
					// 想往哪拖，改变量就是往反向移动
					float deltaX = 0;
					if( xPos > 186 )
					{
						deltaX = xPos - 186;
					}
					else if( xPos < -194 )
					{
						deltaX = xPos + 194;
					}
						
					tmpBaseClipRectPanel.transform.localPosition = new Vector3( tmpBaseClipRectPanel.transform.localPosition.x - deltaX, 0, 0 );
					tmpBaseClipRectPanel.baseClipRegion = new Vector4( tmpBaseClipRectPanel.baseClipRegion.x + deltaX, 0, tmpBaseClipRectPanel.baseClipRegion.z, tmpBaseClipRectPanel.baseClipRegion.w );
				}
				break;
			}
		}
	}
	
	// 提供一些需要高亮的组件给引导层 1...
	public GameObject GetGuideComponentByID( int id ){
		
		// Maps guide IDs to scene objects. IDs 2001 to 2196 are grid cells in a 14-column layout,
		// row (id - 2001) / 14 and column (id - 2001) % 14, so 2016 is row 1, column 1. IDs 2197
		// to 2200 are flip buttons 0 to 3, and 2201 to 2221 the Red tray frame whose shape value
		// is id - 2200. IDs 2222 to 2225 are the board, own tray, score panel and control, and
		// 2226 to 2228 the first three item icons. Anything else, or a shape already used, gives
		// null.
		if( id > 2000 && id <= 2196 ){
			int i = ( ( id - 2001 ) / 14 );
			int j = ( ( id - 2001 ) % 14 );
			return  BlockGirdManager.Instance.GetBlock(i,j).gameObject;
		}else if( id >= 2197 && id <= 2200){
			return BoardControl_.GetFlipBtn( id - 2197 );
		}else if( id >= 2201 && id <= 2221 ){
			List<BoardFrame> list = GetBoardFrameList(e_Camp.Red);
			for(int i = 0; i < list.Count ; i++){
				if( (int)list[i].GetShapeType() == ( id - 2200 ) ){
					return list[i].gameObject;
				}
			}
		}
		else if( id == 2222 ){
			return GirdContainer_;
		}
		else if( id == 2223 ){
			return SelfSelectContainer_.gameObject;
		}
		else if( id == 2224 ){
			return ScoreContainer_.gameObject;
		}
		else if( id == 2225 ){
			return BoardControl_.gameObject;
		}
		else if( id >= 2226 && id <= 2228){
			return ItemsList_[id - 2226].gameObject;
		}
		
		return null;	
	}
	
	/// <summary>
	/// Passes a guide tap to the matching handler. Tray frames select a piece, and the control
	/// places its piece for Red and refreshes hints. Flip buttons flip, with IDs 2199 and 2200
	/// passing true and 2197 and 2198 false. Item icons use their item.
	/// </summary>
	public void OnClickComponentEvent(int id, GameObject component){
		
		if( id >= 2201 && id <= 2221 ){
			OnClickBoardFrameBottom(component);
		}else if( id == 2225 ){
			ProcPlayerAttackLogic( e_Camp.Red, BoardControl_.GetBoard().GetShapeType(), true );
			// 更新scense 的 highlignt
			BlockGirdManager.Instance.RecalPlaceableBlock( e_Camp.Red, true );			
		}else if( id >= 2197 && id <= 2200){
			int flag = id - 2197;
			BoardControl_.GetBoard().Flip( flag > 1 ? true : false );
		}else if( id >= 2226 && id <= 2228){
			OnClickBattleItem(component);
		}
	}
	
	/// <summary>
	/// Places a scripted guide piece straight onto the listed cells for camp, then removes the
	/// step's shape from the tray, plays the placement effects and updates the scores.
	/// </summary>
	public void GuidePlacedBoard( GuideDatas subdate, List<BlockCoordinate> list, e_Camp camp, e_Faction faction ){
		List<Block> attchBlockList = new List<Block>();
		for( int i = 0; i < list.Count; i++ )
		{
			Block tmpBlock = BlockGirdManager.Instance.GetBlock( list[i].Row, list[i].Column );
			attchBlockList.Add( tmpBlock );
		}
		
		BlockGirdManager.Instance.RecalPlaceableBlock( camp, false );
		//  更新scense 的 highlignt
		bool result = BlockGirdManager.Instance.UpdateChessBoard( attchBlockList, camp, faction );
		if( false == result ){
			GameLog.LogError("直接落子没成功，有问题。");
		}
		
		// 成功移除底框
		ProcessRemoveBoardFrame( camp, subdate.GetPlaceBoardImmediatelyShapeType());
		PlayPlaceBoardEffect( faction, GetCenterPosition( attchBlockList ) );
		// 通用的放置方块特效
		PlayPlaceBoardCommonEffect( faction, attchBlockList );
		// 更新计分
		UpdateScores();
	}
	
	/// <summary>
	/// Invoke target from ShowUseItem; uses the current step's UseItemID.
	/// </summary>
	private void DelayComputerUseItem()
	{
		GuideDatas data = Player.Instance.GuideDataMgr.GetCurSubGuideData();
		ComputerUseItem(data.GetConfigData().UseItemID);
	}

	/// <summary>
	/// An empty OID differs from the player's OID unless that is empty too, so the item plays as
	/// the rival's use.
	/// </summary>
	private void ComputerUseItem(int itemid)
	{
		ProcPlayBattleItemEffect(string.Empty, itemid, 0);
	}
}
