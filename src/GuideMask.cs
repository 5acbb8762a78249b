/*
 * Runs a step-by-step tutorial overlay over the battle board. Each sub-step's config is read from
 * the player's guide data and dispatched by its UI type, either to a highlighted target that waits
 * for a click or to an action that finishes at once. OnShow and the "GuideMask.GuideCloseUI" event
 * restart a guide at sub-step 0. ShowSubGuideOver is the shared exit of every step: it advances
 * the index and either shows the next step or ends the guide and reports it finished. The index,
 * control flags (drag, rotate, flip) and wait flags live in Player.Instance.GuideDataMgr and are
 * shared with the battle code, which answers back through the events registered in OnRegEvent.
 */
using UnityEngine;
using System.Collections;
using dordetec;
using System.Collections.Generic;
using pb;

/// <summary>
/// All child widgets are found by fixed path under "Center_Anchor" in OnAwake, so OnAwake must run
/// before any show method touches them.
/// </summary>
public class GuideMask : UIPanelBehaviour
{
    private GameObject CenterAnchor_;
    private UIPanel WindowPanel_;
    private GameObject WaitingMask_;
    private UITexture RectangleMask_;

    private UISprite Arrow_;
    private TweenPosition ArrowTween_;
    /// <summary>
    /// The finger sprite swaps between these two names to make a tapping animation.
    /// </summary>
    private string[] FingerImageName_ = new string[] { "icon_zhiyinshoushi", "icon_zhiyinshoushi1" };
    private UISprite Finger_;

    /// <summary>
    /// Shared click catcher: sized over the highlighted target for mask steps, or over the whole
    /// panel for the shine step, and given a different click handler in each case.
    /// </summary>
    private BoxCollider Collider_;

    private UISprite TextDi_;
    private UILabel Text_;

    private GameObject BattleBottomCollider_;
    private GameObject BattleBottomItemsCollier_;

   
    private System.Action ColliderAction_;
    
    private BoardFrame CurBoardFrame_;

    /// <summary>
    /// Created on the board controller during rotate steps. LoopingRotateEffect replays it only
    /// while this reference is not null.
    /// </summary>
    private GameObject RotateEffect_;       //轮盘转动提示提示特效

    private GameObject BoardController_;    //轮盘
    /// <summary>
    /// 0 shows no combine-point tags, 1 shows them for the red side and 2 for the blue side (see
    /// ShowCombinePointUI). Set to 1 by targets 2201..2221 and by camp-1 auto placement, to 2 by
    /// camp-2 auto placement, and cleared at sub-step 27 and by the shine step.
    /// </summary>
    private int ShowCombinePointStatus_;    //重叠时的提示状态
    private int LastSubGuideID_;            //上次子步骤，用于判断当前是否变更
    protected override void OnAwake()
    {
        CenterAnchor_ = this.transform.FindChild("Center_Anchor").gameObject;
        WindowPanel_ = this.GetComponent<UIPanel>();
        WaitingMask_ = CenterAnchor_.transform.FindChild("WaitingMask").gameObject;
        RectangleMask_ = CenterAnchor_.transform.FindChild("RectangleMask").GetComponent<UITexture>();

        Arrow_ = CenterAnchor_.transform.FindChild("Arrow").GetComponent<UISprite>();
        ArrowTween_ = Arrow_.GetComponent<TweenPosition>();
        Finger_ = CenterAnchor_.transform.FindChild("Finger").GetComponent<UISprite>();

        Collider_ = CenterAnchor_.transform.FindChild("Collider").GetComponent<BoxCollider>();

        TextDi_ = CenterAnchor_.transform.FindChild("TextDi").GetComponent<UISprite>();
        Text_ = CenterAnchor_.transform.FindChild("TextDi/Text").GetComponent<UILabel>();

        BattleBottomCollider_ = CenterAnchor_.transform.FindChild("BattleBottomCollider").gameObject;
        BattleBottomItemsCollier_ = CenterAnchor_.transform.FindChild("BattleItemsMask").gameObject;
    }

    /// <summary>
    /// Writes the rectangle straight into the mask texture's UV rect, with no conversion.
    /// </summary>
    public void ShowRectangle(Rect rect)
    {
        RectangleMask_.uvRect = rect;
    }

    /// <summary>
    /// Only guide 2 is checked, and only when the sub-step index differs from the remembered one,
    /// so the board tags are redrawn once per change and not every frame.
    /// </summary>
    protected override void OnUpdate()
    {
        if(Player.Instance.GuideDataMgr.CurGuidingID_ == 2 && LastSubGuideID_ != Player.Instance.GuideDataMgr.CurSubGuideDataIndex_)
        {
            LastSubGuideID_ = Player.Instance.GuideDataMgr.CurSubGuideDataIndex_;
            // 2是组合点的步骤，需要刷新
            if (ShowCombinePointStatus_ == 1)
            {
                LastSubGuideID_ = ShowCombinePointStatus_;
                ShowCombinePointUI(true);
            }
            else if (ShowCombinePointStatus_ == 2)
            {
                LastSubGuideID_ = ShowCombinePointStatus_;
                ShowCombinePointUI(false);
            }
            // 27的步骤是首次放置积木后的积木特效和点击低栏确认积木的展示，需要刷新
            if (Player.Instance.GuideDataMgr.CurSubGuideDataIndex_ == 27)
            {
                ShowCombinePointStatus_ = 0;
                if (Player.Instance.GuideDataMgr.GetCurSubGuideData().GetBlockCoodinationList() != null)
                {
                    ShowBlocks();
                }
            }
        }
        // Reset every frame, so this panel's depth stays 50 whatever other code assigns.
        WindowPanel_.depth = 50;
    }

    /// <summary>
    /// Clears all tags, then redraws them. With isSelf, red's blocked cells are marked, red's
    /// placeable cells get full tags (true), and blue's placeable cells get half tags (false),
    /// except start blocks and cells red cannot use. Without isSelf, only blue's placeable cells
    /// are tagged.
    /// </summary>
    private void ShowCombinePointUI(bool isSelf)
    {
        BlockGirdManager.Instance.HideAllBlockTag();
        BlockGirdManager.Instance.HideAllBlockPlaceNotSprite();
        if (isSelf)
        {
            //红方
            List<BlockCoordinate> Red_notPlace = BlockGirdManager.Instance.RecalCannotPlaceableBlock(e_Camp.Red);
            BlockGirdManager.Instance.SetGuidePlaceCanOrNotBoardUI(Red_notPlace, false, true);

            //蓝方可放置的算半个组合点
            List<Block> Blue_Place = BlockGirdManager.Instance.RecalPlaceableBlock(e_Camp.Blue, false);
            //红方放置的算一个完整的组合点
            List<Block> Red_Place = BlockGirdManager.Instance.RecalPlaceableBlock(e_Camp.Red, false);

            for (int i = 0; i < Blue_Place.Count; i++)
            {
                if (Blue_Place[i].IsStartBlock())
                {
                    continue;
                }
                else
                {
                    // Linear search of red's blocked list by row and column. A blue cell that red
                    // cannot use gets no half tag.
                    bool isNotCanPlace = false;
                    for (int j = 0; j < Red_notPlace.Count; j++)
                    {
                        if (Blue_Place[i].GetRow() == Red_notPlace[j].Row && Blue_Place[i].GetColumn() == Red_notPlace[j].Column)
                        {
                            isNotCanPlace = true;
                            break;
                        }
                    }
                    if (isNotCanPlace)
                    {
                        continue;
                    }
                    else
                    {
                        BlockGirdManager.Instance.ShowBlockTag(false, Blue_Place[i].GetRow(), Blue_Place[i].GetColumn());
                    }
                }
            }

            for (int i = 0; i < Red_Place.Count; i++)
            {
                BlockGirdManager.Instance.ShowBlockTag(true, Red_Place[i].GetRow(), Red_Place[i].GetColumn());
            }
        }
        else
        {
            //蓝方
            List<Block> Blue_Place = BlockGirdManager.Instance.RecalPlaceableBlock(e_Camp.Blue, true);
            // The blue list here is recalculated with the second argument true, unlike the false
            // used in the red branch.
            for (int i = 0; i < Blue_Place.Count; i++)
            {
                BlockGirdManager.Instance.ShowBlockTag(false, Blue_Place[i].GetRow(), Blue_Place[i].GetColumn());
            }
        }
    }

    protected override IEnumerator OnStart()
    {
        yield break;
    }

    protected override void OnBeginDestroy()
    {
        
    }

    /// <summary>
    /// Any show arguments are ignored. Showing the panel always starts the current guide from its
    /// first sub-step.
    /// </summary>
    protected override void OnShow(params object[] args)
    {
        PlayNextGuide();
    }

    #region 播放引导步骤

    /// <summary>
    /// Also the handler for "GuideMask.GuideCloseUI", so raising that event restarts the guide at
    /// sub-step 0 and clears all overlay widgets first.
    /// </summary>
    public void PlayNextGuide()
    {
        //初始化状态
        Player.Instance.GuideDataMgr.CurSubGuideDataIndex_ = 0;
        HideAllUI();
        ShowCurSubGuideUI();
    }

    /// <summary>
    /// Leaves Text_ and the two battle-bottom colliders as they are. Only the listed widgets are
    /// turned off.
    /// </summary>
    private void HideAllUI()
    {
        WaitingMask_.SetActive(false);
        RectangleMask_.gameObject.SetActive(false);
        Arrow_.gameObject.SetActive(false);
        Finger_.gameObject.SetActive(false);
        Collider_.gameObject.SetActive(false);
        TextDi_.gameObject.SetActive(false);
    }

    /// <summary>
    /// When there is no data for the current index, an error is logged and the panel closes.
    /// Otherwise the step is reported through TrackEvent_NewbieGuide before it is drawn.
    /// </summary>
    private void ShowCurSubGuideUI()
    {
        GuideDatas curSubData = Player.Instance.GuideDataMgr.GetCurSubGuideData();
        if (curSubData == null)
        {
            Debug.LogError("子数据为空 OnCloseWindow");
            UIManager.OnCloseWindow<GuideMask>();
            return;
        }

        Player.Instance.TrackEvent_NewbieGuide(curSubData.GetConfigData().ID);

        UpdateUIByUIType((GuideUIType)curSubData.GetConfigData().UIType);
    }

    /// <summary>
    /// Most branches either wait for player input or an event, or call ShowSubGuideOver themselves.
    /// That call can show the next step right away, so chains of instant steps run inside this
    /// method recursively.
    /// </summary>
    private void UpdateUIByUIType(GuideUIType type)
    {
        // Set at the start of every step and cleared only when ShowSubGuideOver runs past the last
        // sub-step.
        Player.Instance.GuideDataMgr.IsGuiding_ = true;
        switch (type)
        {
            case GuideUIType.Dialog:
                ShowDialog();
                break;
            case GuideUIType.ArrowMaskDesc:
                ShowArrowMaskAndDesc();
                break;
            case GuideUIType.FingerMaskDesc:
                ShowFingerMaskAndDesc();
                break;
            case GuideUIType.MaskAndDesc:
                ShowMaskAndDesc();
                break;
            case GuideUIType.OnlyMoveBoardController:
                ShowMoveBoardControllerUntilLocked();
                break;
            //移动锁定轮盘,解锁移动轮盘
            case GuideUIType.UnLockBoardController:
                UnLockController();
                break;
            case GuideUIType.ComputerPlaceBoard:
                PlaceBoardImmediately();
                break;
            case GuideUIType.OnlyRotateBoardController:
                ShowRotateBoardControllerUntilLocked();
                break;
            case GuideUIType.UnLockBoardControllerFlip:
                UnLockControllerFlip();
                break;
            //玩家自由操作
            case GuideUIType.PlayerFree:
                PlayerFreeOperation();
                break;

            case GuideUIType.BattleOver:
                ShowBattleOver();
                break;
            case GuideUIType.ShineCombinePoint:
                ShineCombinePointAndDesc();
                break;
            case GuideUIType.WaingBattleOver:
                WaitingBattleOverUntilBackToHomeUI();
                break;
            case GuideUIType.Waiting:
                ShowWaitingUI();
                break;
            case GuideUIType.UseItem:
                CheckIsToNextSubGuide();
                break;
            case GuideUIType.PuaseBattle:
                PuaseBattle();
                break;
            case GuideUIType.CloseBattleItemEffect:
                CloseBattleItemEffect();
                break;
            // An unknown type closes the panel and returns early, so the block display below is
            // skipped.
            default:
                Debug.LogError("类型不对 OnCloseWindow");
                UIManager.OnCloseWindow<GuideMask>();
                return;
        }
        //如果有积木填充UI表现
        GuideDatas curSubData = Player.Instance.GuideDataMgr.GetCurSubGuideData();
        // The sub-step is fetched again because the handler above may already have advanced the
        // index. Blocks are then drawn for whatever step is current now, and a null result after
        // the last step is skipped.
        if (curSubData != null)
        {
            if (curSubData.GetBlockCoodinationList() != null)
            {
                ShowBlocks();
            }
        }
    }

    /// <summary>
    /// Handles UseItem steps. With config UseItemID 3 and an owned item of type 4, or UseItemID 5
    /// and an owned item of type 7, the guide waits (WaitingUseItem_) until "GuideMask.UseItemOver"
    /// arrives.
    /// </summary>
    private void CheckIsToNextSubGuide()
    {
       GuideDatas curSubData =  Player.Instance.GuideDataMgr.GetCurSubGuideData();

       List<ItemData> itemList = Player.Instance.ItemDataMgr.QueryBattleItemList();

       for (int i = 0; i < itemList.Count; i++)
       {
            if (curSubData.GetConfigData().UseItemID == 3 && itemList[i].GetTypeID() == 4 && itemList[i].GetCount() > 0)
            {
                Player.Instance.GuideDataMgr.WaitingUseItem_ = true;
                return;
            }
           if (curSubData.GetConfigData().UseItemID == 5 && itemList[i].GetTypeID() == 7 && itemList[i].GetCount() > 0)
           {
               Player.Instance.GuideDataMgr.WaitingUseItem_ = true;
               return;
           }
       }
       // Skips ahead when the player has no matching item. The +5 here plus the +1 in
       // ShowSubGuideOver moves, for example, index 10 to 16.
       Player.Instance.GuideDataMgr.CurSubGuideDataIndex_ += 5;
       ShowSubGuideOver();
    }

    /// <summary>
    /// The common end of every step. Current-step cleanup runs first, then the index, limit level
    /// and text index are updated, and the next step is shown or the guide finishes.
    /// </summary>
    private void ShowSubGuideOver()
    {
        GameLog.Log("ShowSubGuideOver 当前子步骤   [" + Player.Instance.GuideDataMgr.CurSubGuideDataIndex_ + "]  结束");

        // Must run before the increment below, because it reads the data of the step that is
        // ending.
        ClearPlaceCanOrNotBoardUI();

        Player.Instance.GuideDataMgr.CurSubGuideDataIndex_++;
        Player.Instance.GuideDataMgr.SetCurLimiteLevel(0);
        Player.Instance.GuideDataMgr.CurSubTextIndex_ = 0;

        // Past the last sub-step, drag, rotate and flip are all restored, the bottom collider is
        // hidden, guiding ends and the finished guide ID is sent to the server.
        if (Player.Instance.GuideDataMgr.CurSubGuideDataIndex_ >= Player.Instance.GuideDataMgr.CurGuideData_.Count)
        {
            //恢复控制
            Player.Instance.GuideDataMgr.CanRotate_ = true;
            Player.Instance.GuideDataMgr.CanDrag_ = true;
            Player.Instance.GuideDataMgr.CanFlip_ = true;

            Player.Instance.GuideDataMgr.IsFirstChooseBoard_ = false;

            BattleBottomCollider_.SetActive(false);
            Player.Instance.GuideDataMgr.IsGuiding_ = false;
            //发送记录当前引导ID
            GuideMsgHandler.Instance.OnC2GSCurFinishedGuiedID(Player.Instance.GuideDataMgr.CurGuidingID_);
        }
        else
        {
            ShowCurSubGuideUI();
        }
    }

    /// <summary>
    /// For camp 3 or 4 steps, which mark guide cells in ShowBlocks, each listed cell is reset
    /// through UpdateEmptyCamp. GetBlock is assumed to return a block for every listed coordinate.
    /// </summary>
    private void ClearPlaceCanOrNotBoardUI()
    {
        GuideDatas curSubData = Player.Instance.GuideDataMgr.GetCurSubGuideData();
        if (curSubData.GetConfigData().Camp == 3 || curSubData.GetConfigData().Camp == 4)
        {
            List<BlockCoordinate> blockList = curSubData.GetBlockCoodinationList();
            if (blockList != null)
            {
                for (int i = 0; i < blockList.Count; i++)
                {
                    Block block = BlockGirdManager.Instance.GetBlock(blockList[i].Row, blockList[i].Column);
                    block.UpdateEmptyCamp();
                }
            }
        }
    }
   
    #endregion
    #region 每一个步骤

    /// <summary>
    /// Starts the configured story through the event dispatcher and passes ShowSubGuideOver as the
    /// completion callback, so the guide resumes when the story ends.
    /// </summary>
    private void ShowDialog()
    {
        EventDispatcher.TriggerEvent<int, System.Action>("StoryLogicObject.StartStoryLogicByStoryID", Player.Instance.GuideDataMgr.GetCurSubGuideData().GetConfigData().GuideStoryID, ShowSubGuideOver);
    }

    

    /// <summary>
    /// The target component is set up first, because the arrow, mask, collider and text positions
    /// below all read its geometry from GuideComponentDefine.
    /// </summary>
    private void ShowArrowMaskAndDesc()
    {
        GuideDatas curSubData = Player.Instance.GuideDataMgr.GetCurSubGuideData();
        GuideArrowDirection arrowDirection = (GuideArrowDirection)curSubData.GetConfigData().ArrowDirection;
        // When the shop target already has its item in stock, the step is skipped. The increment
        // here plus the one in ShowSubGuideOver advances two sub-steps in all.
        if (CheckShop(curSubData.GetConfigData().TargetComponentID))
        {
            Player.Instance.GuideDataMgr.CurSubGuideDataIndex_++;
            ShowSubGuideOver();
            return;
        }

        GuideComponentDefine.Instance.InitComponentByComponentID(curSubData.GetConfigData().TargetComponentID);
        
        ShowArrow(curSubData, arrowDirection);
        ShowMaskUI();
        //添加碰撞器
        AddColliderToMaskByComponentID();

        ShowTextUI();
        AdjustTextPosByArrow();
        //组合点提示
        if (curSubData.GetConfigData().TargetComponentID > 2200 && curSubData.GetConfigData().TargetComponentID <= 2221)
        {
            ShowCombinePointStatus_ = 1;
        }
    }

    //商店
    private bool CheckShop(int id)
    {
        // Only IDs 5002..5009 are shop targets. Each maps to item ref ID id − 5001 (5003 → 2), and
        // the result is true when that item is held with a count above zero.
        if (id >= 5002 && id <= 5009)
        {
            List<ItemData> itemList = Player.Instance.ItemDataMgr.QueryBattleItemList();

            bool itemIsShow = false;

            for (int i = 0; i < itemList.Count; i++)
            {
                int batterIndex = id - 5001;
                if (itemList[i].GetItemRef().ID == batterIndex && itemList[i].GetCount() > 0)
                {
                    itemIsShow = true;
                    break;
                }
            }

            return itemIsShow;
        }
        return false;
    }

    /// <summary>
    /// The rotation comes from the sub-step data and the world position from GuideComponentDefine,
    /// using the arrow's own size. ArrowAni then reads the resulting local position.
    /// </summary>
    private void ShowArrow(GuideDatas subdata, GuideArrowDirection direction)
    {
        Arrow_.transform.localEulerAngles = new Vector3(0, 0, subdata.GetArrowRotationAngle());
        Arrow_.transform.position = GuideComponentDefine.Instance.GetArrowPosByDirection(direction, Arrow_.width, Arrow_.height);
        Arrow_.gameObject.SetActive(true);

        ArrowAni(direction);
    }

    /// <summary>
    /// The tween moves 10 units from the arrow's current local position: +x for Left and Right, +y
    /// for Up and Down. Any other direction leaves the tween unchanged.
    /// </summary>
    private void ArrowAni(GuideArrowDirection direction)
    {
        Vector3 pos = Arrow_.transform.localPosition;
        switch (direction)
        {
            case GuideArrowDirection.Left:
                ArrowTween_.from = new Vector3(pos.x, pos.y, pos.z);
                ArrowTween_.to = new Vector3(pos.x + 10, pos.y, pos.z);
                break;
            case GuideArrowDirection.Right:
                ArrowTween_.from = new Vector3(pos.x, pos.y, pos.z);
                ArrowTween_.to = new Vector3(pos.x + 10, pos.y, pos.z);
                break;
            case GuideArrowDirection.Up:
                ArrowTween_.from = new Vector3(pos.x, pos.y, pos.z);
                ArrowTween_.to = new Vector3(pos.x, pos.y + 10, pos.z);
                break;
            case GuideArrowDirection.Down:
                ArrowTween_.from = new Vector3(pos.x, pos.y, pos.z);
                ArrowTween_.to = new Vector3(pos.x, pos.y + 10, pos.z);
                break;
        }
    }

    /// <summary>
    /// The collider is sized to the target component's width and height (depth 10) and centred on
    /// its world position, so clicks land on the overlay instead of the real control.
    /// </summary>
    private void AddColliderToMaskByComponentID()
    {
        Collider_.size = new Vector3(GuideComponentDefine.Instance.GetColliderWidth(), GuideComponentDefine.Instance.GetColliderHeight(), 10);
        Collider_.transform.position = GuideComponentDefine.Instance.GetCorlliderWorldPos();

        Collider_.gameObject.SetActive(true);
        // Added on every mask step and removed in OnClickCollider once all text has been shown.
        UIEventListener.Get(Collider_.gameObject).onClick += OnClickCollider;
    }

    /// <summary>
    /// Each click advances the text index. While more text remains, it replaces the label and the
    /// step stays. After the last text, the overlay is hidden, the click is passed to the real
    /// component and the step ends.
    /// </summary>
    private void OnClickCollider(GameObject go)
    {
        Player.Instance.GuideDataMgr.CurSubTextIndex_++;
        string curText = Player.Instance.GuideDataMgr.GetCurSubGuideData().GetCurText();
        if (!string.IsNullOrEmpty(curText))
        {
            Text_.text = curText;
            return;
        }

        Arrow_.gameObject.SetActive(false);
        Finger_.gameObject.SetActive(false);
        RectangleMask_.gameObject.SetActive(false);
        Collider_.gameObject.SetActive(false);
        TextDi_.gameObject.SetActive(false);

        GuideComponentDefine.Instance.OnClickComponent();
        UIEventListener.Get(Collider_.gameObject).onClick -= OnClickCollider;

        ShowSubGuideOver();
    }

    /// <summary>
    /// An empty text or the literal "0" means no caption. Otherwise the box is sized for lines of
    /// 11 characters, each 34 high.
    /// </summary>
    private void ShowTextUI()
    {
        string curText = Player.Instance.GuideDataMgr.GetCurSubGuideData().GetCurText();
        if (string.IsNullOrEmpty(curText) || curText == "0")
        {
            TextDi_.gameObject.SetActive(false);
            Text_.text = string.Empty;
            return;
        }
        Text_.text = curText;

        // Ceiling of length / 11: for 22 characters, 22/11+1 = 3, and the exact multiple brings it
        // down to 2 lines (height 68, width 319).
        int curLineCount = curText.Length / 11 + 1;
        if (curText.Length % 11 == 0)
        {
            curLineCount--;
        }
        TextDi_.height = curLineCount * 34;
        // Single lines are sized to the text: 5 characters give width 20 + 5×30 = 170.
        if (curLineCount == 1)
        {
            TextDi_.width = 20 + curText.Length * 30;
        }
        else
        {
            TextDi_.width = 319;
        }

        TextDi_.gameObject.SetActive(true);
    }

    /// <summary>
    /// Puts the caption beside the collider, on the far side of the arrow. Left and Right are
    /// limited so the box stays within ±320 in x, and when the limit applies, the box moves up by
    /// its own height.
    /// </summary>
    private void AdjustTextPosByArrow()
    {
        GuideDatas curSubData = Player.Instance.GuideDataMgr.GetCurSubGuideData();
        GuideArrowDirection direction = (GuideArrowDirection)curSubData.GetConfigData().ArrowDirection;
        float offsetX;
        float offsetY;
        switch (direction)
        {
            case GuideArrowDirection.Down:
                offsetX = 0;
                // Offset = half the collider height + box height + arrow width (the arrow's long
                // side, since it is rotated) + a 10 gap.
                offsetY = GuideComponentDefine.Instance.GetColliderHeight()/2 + TextDi_.height + Arrow_.width + 10;
                TextDi_.transform.localPosition = Collider_.transform.localPosition + new Vector3(offsetX, offsetY, 0);
                break;
            case GuideArrowDirection.Left:
                offsetX = GuideComponentDefine.Instance.GetColliderWidth()/2 + Arrow_.width + 10;
                offsetY = 0;
                Vector3 vec = Collider_.transform.localPosition;
                // Example: collider x 200, offset 140, box width 170 → 340 > 150, so offsetX
                // becomes 150 and the box rises by its height.
                if (vec.x + offsetX > 320 - TextDi_.width)
                {
                    offsetX = 320 - TextDi_.width;
                    offsetY = TextDi_.height;
                }
                TextDi_.transform.localPosition = Collider_.transform.localPosition + new Vector3(offsetX, offsetY, 0);
                break;
            case GuideArrowDirection.Right:
                offsetX = -(GuideComponentDefine.Instance.GetColliderWidth() / 2 + Arrow_.width + 10 + TextDi_.width);
                offsetY = 0;
                if (Collider_.transform.localPosition.x + offsetX < -320)
                {
                    offsetX = -320;
                    offsetY = TextDi_.height;
                }
                TextDi_.transform.localPosition = Collider_.transform.localPosition + new Vector3(offsetX, offsetY, 0);
                break;
            case GuideArrowDirection.Up:
                offsetX = 0;
                offsetY = -(GuideComponentDefine.Instance.GetColliderHeight() / 2 + Arrow_.width + 10);
                TextDi_.transform.localPosition = Collider_.transform.localPosition + new Vector3(offsetX, offsetY, 0);
                break;
        }
    }

    /// <summary>
    /// Places the caption one finger width to the right of the finger. The limit here compares
    /// against 320 minus the finger's width.
    /// </summary>
    private void AdjustTextPosByFinger()
    {
        float offsetX = Finger_.width;
        float offsetY = 0;
        if (Finger_.transform.localPosition.x + offsetX > 320 - Finger_.width)
        {
            offsetX = 320 - Finger_.width;
            offsetY = TextDi_.height;
        }
        TextDi_.transform.localPosition = Finger_.transform.localPosition + new Vector3(offsetX, offsetY, 0);
    }

    /// <summary>
    /// Moves and scales the "_Mask" texture on the mask material to match the target area that
    /// GuideComponentDefine computes.
    /// </summary>
    private void ShowMaskUI()
    {
        Vector2 offsetVec = GuideComponentDefine.Instance.GetMaskOffsetVec();
        Vector2 scaleVec = GuideComponentDefine.Instance.GetMaskScaleVec();

        RectangleMask_.material.SetTextureScale("_Mask", new Vector2(scaleVec.x, scaleVec.y));
        RectangleMask_.material.SetTextureOffset("_Mask", new Vector2(offsetVec.x, offsetVec.y));
        RectangleMask_.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same flow as the arrow step, but without the arrow or the shop check. The caption is placed
    /// from the collider only.
    /// </summary>
    private void ShowMaskAndDesc()
    {
       GuideDatas curSubData = Player.Instance.GuideDataMgr.GetCurSubGuideData();
       GuideComponentDefine.Instance.InitComponentByComponentID(curSubData.GetConfigData().TargetComponentID);

       ShowMaskUI();
       //添加碰撞器
       AddColliderToMaskByComponentID();

       ShowTextUI();
       AdjustTextPosByMaskPos();
        //组合点提示
       if (curSubData.GetConfigData().TargetComponentID > 2200 && curSubData.GetConfigData().TargetComponentID <= 2221)
       {
           ShowCombinePointStatus_ = 1;
       }
    }

    /// <summary>
    /// Starts half the collider width right of its centre and 20 below it, then moves left so the
    /// right edge stays at or inside x = 320.
    /// </summary>
    private void AdjustTextPosByMaskPos()
    {
        Vector3 pos = Collider_.transform.localPosition;
        TextDi_.transform.localPosition = pos + new Vector3(Collider_.size.x / 2, -20, 0);

        if (TextDi_.transform.localPosition.x > 320 - TextDi_.width)
        {
            TextDi_.transform.localPosition = new Vector3(320 - TextDi_.width, pos.y - 20, 0);
        }
    }
    //显示等待的ＵＩ
    private void ShowWaitingUI()
    {
        // Shows the blocking mask for the configured time. Unity's Invoke then calls
        // ShowWaitingUIOver, which removes the mask and ends the step.
        float time = Player.Instance.GuideDataMgr.GetCurSubGuideData().GetWaitingTime();

        WaitingMask_.SetActive(true);

        Invoke("ShowWaitingUIOver",time);
    }
    //显示等待完成
    private void ShowWaitingUIOver()
    {
        WaitingMask_.SetActive(false);
        ShowSubGuideOver();
    }

    /// <summary>
    /// Like the mask step, with a tapping finger instead of an arrow.
    /// </summary>
    private void ShowFingerMaskAndDesc()
    {
        GuideDatas curSubData = Player.Instance.GuideDataMgr.GetCurSubGuideData();
        GuideComponentDefine.Instance.InitComponentByComponentID(curSubData.GetConfigData().TargetComponentID);

        ShowFinger();

        ShowMaskUI();
        //添加碰撞器
        AddColliderToMaskByComponentID();

        ShowTextUI();

        AdjustTextPosByFinger();
        //组合点提示
        if (curSubData.GetConfigData().TargetComponentID > 2200 && curSubData.GetConfigData().TargetComponentID <= 2221)
        {
            ShowCombinePointStatus_ = 1;
        }
    }

    private void ShowFinger()
    {
        Finger_.transform.position = GuideComponentDefine.Instance.GetFingerPos();
        Finger_.gameObject.SetActive(true);
        PlayFingerClickAni();
    }

    /// <summary>
    /// Swaps between the two finger sprites and schedules itself again every 1.5 s.
    /// </summary>
    private void PlayFingerClickAni()
    {
        Finger_.spriteName = (Finger_.spriteName == FingerImageName_[0]) ? FingerImageName_[1] : FingerImageName_[0];
        Invoke("PlayFingerClickAni",1.5f);
    }



    /// <summary>
    /// The player may only drag the board. The step ends when the battle code raises
    /// "GuideMask.BoardControllerLocked".
    /// </summary>
    private void ShowMoveBoardControllerUntilLocked()
    {
        ShowBlocks();
        Player.Instance.GuideDataMgr.CanDrag_ = true;
        Player.Instance.GuideDataMgr.CanRotate_ = false;
        Player.Instance.GuideDataMgr.CanFlip_ = false;
    }

    /// <summary>
    /// Handles "GuideMask.BoardControllerLocked": removes any rotate hint, locks all three
    /// controls, then ends the step.
    /// </summary>
    private void LockedBoardController()
    {
        if (RotateEffect_ != null)
        {
            GameObject.DestroyImmediate(RotateEffect_);
        }
        Player.Instance.GuideDataMgr.CanRotate_ = false;
        Player.Instance.GuideDataMgr.CanDrag_ = false;
        Player.Instance.GuideDataMgr.CanFlip_ = false;
        ShowSubGuideOver();
    }

    /// <summary>
    /// Handles "GuideMask.PlaceBoardFrameOver". It only redraws the guide cells and does not
    /// advance the step.
    /// </summary>
    private void PlaceBoardFrameOver()
    {
        ShowBlocks();
    }

    /// <summary>
    /// Restores all three board controls, then ends the step at once.
    /// </summary>
    private void UnLockController()
    {
        Player.Instance.GuideDataMgr.CanRotate_ = true;
        Player.Instance.GuideDataMgr.CanDrag_ = true;
        Player.Instance.GuideDataMgr.CanFlip_ = true;

        ShowSubGuideOver();
    }

    /// <summary>
    /// Enables only flipping. Drag and rotate keep their current values.
    /// </summary>
    private void UnLockControllerFlip()
    {
        Player.Instance.GuideDataMgr.CanFlip_ = true;

        ShowSubGuideOver();
    }

    /// <summary>
    /// Places the configured piece for a side without player input. Camp 1 places for red with the
    /// player's faction, camp 2 places for blue with the rival faction. After placing, the other
    /// side's placeable cells are recalculated and the combine-point status is set for OnUpdate.
    /// </summary>
    private void PlaceBoardImmediately()
    {
        GuideDatas curSubData = Player.Instance.GuideDataMgr.GetCurSubGuideData();
        List<BlockCoordinate> blockList = curSubData.GetBlockCoodinationList();

        if (curSubData.GetConfigData().Camp == 1)
        {
            ShowCombinePointStatus_ = 1;
            BattlePanel battlepanel = GameObject.FindObjectOfType<BattlePanel>();
            battlepanel.GuidePlacedBoard(curSubData, blockList, e_Camp.Red, Player.Instance.GetFaction());

            BlockGirdManager.Instance.RecalPlaceableBlock(e_Camp.Blue, false);
        }
        else if(curSubData.GetConfigData().Camp == 2)
        {
            ShowCombinePointStatus_ = 2;
            BattlePanel battlepanel = GameObject.FindObjectOfType<BattlePanel>();
            battlepanel.GuidePlacedBoard(curSubData, blockList, e_Camp.Blue, GameConfig.Instance.GetGuideBattleRivalFaction());

            BlockGirdManager.Instance.RecalPlaceableBlock(e_Camp.Red, true);
        }

        // Runs for every camp value, including camps with no placement.
        ShowSubGuideOver();
    }

    /// <summary>
    /// The board is centred and only rotation is allowed. A "guide_xuanzhuan" effect is attached to
    /// the board control, any previous one is destroyed first, and it replays every 3 s until the
    /// lock event ends the step.
    /// </summary>
    private void ShowRotateBoardControllerUntilLocked()
    {
        ShowBlocks();
        BattlePanel battlePanel = GameObject.FindObjectOfType<BattlePanel>();
        battlePanel.BoardControlOnCenter();
        Player.Instance.GuideDataMgr.CanRotate_ = true;
        Player.Instance.GuideDataMgr.CanDrag_ = false;
        Player.Instance.GuideDataMgr.CanFlip_ = false;

        BoardControl boardControl = GameObject.FindObjectOfType<BoardControl>();

        if (RotateEffect_ != null)
        {
            GameObject.DestroyImmediate(RotateEffect_);
        }
        RotateEffect_ = UIGlobal.AddUIEffect(boardControl.gameObject, "guide_xuanzhuan");
        Invoke("LoopingRotateEffect",3f);
    }

    /// <summary>
    /// Toggling the object off and on restarts the effect. The loop stops once RotateEffect_ has
    /// been destroyed.
    /// </summary>
    private void LoopingRotateEffect()
    {
        if (RotateEffect_ != null)
        {
            RotateEffect_.SetActive(false);
            RotateEffect_.SetActive(true);
            Invoke("LoopingRotateEffect", 3f);
        }
    }

    /// <summary>
    /// Free-play steps only draw the guide cells and stay on this step. Leaving it depends on
    /// events raised elsewhere.
    /// </summary>
    private void PlayerFreeOperation()
    {
        ShowBlocks();
    }

    /// <summary>
    /// Marks the guided battle as won and asks the server for the reward. The reply comes back
    /// through "GuideMask.GuideRewardRet", and a WaitingPanel is shown meanwhile.
    /// </summary>
    private void ShowBattleOver()
    {
        Player.Instance.GuideDataMgr.IsWin_ = true;

        //引导战斗胜利后，请求奖励的数据
        GuideMsgHandler.Instance.OnC2GSRequestGuideReward(Player.Instance.GuideDataMgr.CurGuidingID_, 1);
        UIManager.OnShowWindow<WaitingPanel>(UIWindowShowMode.DoNothing_SecondWindow, 20u);
    }

    //引导战斗胜利后，显示最终奖励
    private void GuideRewardRet(int exp, int money)
    {
        // Builds a local PVE settlement result from the battle panel's red (player) and blue
        // (computer) scores plus the returned exp and money, then swaps the waiting panel for the
        // account panel.
        BattlePanel battlePanel = GameObject.FindObjectOfType<BattlePanel>();
        ScoresData red = battlePanel.GetPveScoresData(e_Camp.Red);
        ScoresData blue = battlePanel.GetPveScoresData(e_Camp.Blue);
        GS2CRequestPveAccountRet data = new GS2CRequestPveAccountRet();
        data.IsWin = Player.Instance.GuideDataMgr.IsWin_;
        data.BattleMode = PveBattleMode.Mode_SimulatedConfrontation;
        data.PlayerScoresData = red.ToBattleScoresData();
        data.ComputerScoresData = blue.ToBattleScoresData();
        data.RewardExp = exp;
        data.RewardMoney = money;
        UIManager.OnCloseWindow<WaitingPanel>();
        UIManager.OnShowWindow<PveAccountPanel>(UIWindowShowMode.DoNothing_SecondWindow, data, true);
    }

    /// <summary>
    /// Handles "GuideMask.BattleOverRet": clears the battle-over wait flag if it is set, then
    /// advances.
    /// </summary>
    private void BattleOverRet()
    {
        if (Player.Instance.GuideDataMgr.IsWaitingBattleOver_)
        {
            Player.Instance.GuideDataMgr.IsWaitingBattleOver_ = false;
        }
        ShowSubGuideOver();
    }
    //显示积木位置
    private void ShowBlocks()
    {
        // Camp 3 and 4 mark the listed cells through the same call, differing only in the second
        // argument. Other camps draw nothing.
        GuideDatas curSubData = Player.Instance.GuideDataMgr.GetCurSubGuideData();
        List<BlockCoordinate> blockList = curSubData.GetBlockCoodinationList();
        if (curSubData.GetConfigData().Camp == 3)
        {
            BlockGirdManager.Instance.SetGuidePlaceCanOrNotBoardUI(blockList, false, true);
        }
        else if(curSubData.GetConfigData().Camp == 4)
        {
            BlockGirdManager.Instance.SetGuidePlaceCanOrNotBoardUI(blockList, true, true);
        }
    }

    /// <summary>
    /// Every red placeable cell shines and shows its tag. The caption sits above the highest one,
    /// and a full-screen collider waits for clicks.
    /// </summary>
    private void ShineCombinePointAndDesc()
    {
        //屏蔽提示
        ShowCombinePointStatus_ = 0;

        //隐藏界面
        BlockGirdManager.Instance.HideAllBlockTag();
        BlockGirdManager.Instance.HideAllBlockPlaceNotSprite();

        List<Block> topBlockList = BlockGirdManager.Instance.RecalPlaceableBlock(e_Camp.Red, false);

        int topPosIndex = 0;
        // Assumes at least one red placeable cell, since index 0 is read before the loop.
        float topY = topBlockList[0].transform.localPosition.y;

        for (int i = 0; i < topBlockList.Count; i++)
        {
            Block block = BlockGirdManager.Instance.GetBlock(topBlockList[i].GetRow(), topBlockList[i].GetColumn());
            block.SetShining(true);
            block.ShineTag();

            // Keeps the highest local y seen so far. Ties keep the earlier cell.
            if (block.transform.localPosition.y > topY)
            {
                topPosIndex = i;
                topY = block.transform.localPosition.y;
            }
        }

        ShowTextUI();
        UpdateTextPosByTopShinePoint(topBlockList[topPosIndex]);

        AddColliderToAllScreen();

        BattlePanel battlePanel = GameObject.FindObjectOfType<BattlePanel>();
        // Component 2225's visibility is saved in guide data and the object is hidden.
        // OnClickShinePoint restores it.
        BoardController_ = battlePanel.GetGuideComponentByID(2225);
        Player.Instance.GuideDataMgr.CurBoardControllerShownStatus_ = BoardController_.activeSelf;
        BoardController_.SetActive(false);
    }

    /// <summary>
    /// Copies the block's world position, raises the box by its height plus the block's height, and
    /// moves it left if its right edge would pass 320.
    /// </summary>
    private void UpdateTextPosByTopShinePoint(Block block)
    {
        TextDi_.transform.position = block.transform.position;
        Vector3 curTextPos = TextDi_.transform.localPosition;

        if (curTextPos.x + TextDi_.width > 320)
        {
            TextDi_.transform.localPosition = new Vector3(320 - TextDi_.width, curTextPos.y+TextDi_.height + block.GetHeight(), 0);
        }
        else
        {
            TextDi_.transform.localPosition = new Vector3(curTextPos.x, curTextPos.y + TextDi_.height + block.GetHeight(), 0);
        }
    }

    /// <summary>
    /// The collider is centred on the panel with a fixed 655×1200 size, which leaves no
    /// click-through during the shine step.
    /// </summary>
    private void AddColliderToAllScreen()
    {
        Collider_.size = new Vector3(655, 1200,10);
        Collider_.transform.localPosition =Vector3.zero;

        Collider_.gameObject.SetActive(true);
        UIEventListener.Get(Collider_.gameObject).onClick += OnClickShinePoint;
    }

    /// <summary>
    /// Same text paging as OnClickCollider. After the last text, every grid cell is scanned to stop
    /// the shining, the board controller's saved visibility is restored, red's placeable cells are
    /// recalculated and the step ends.
    /// </summary>
    private void OnClickShinePoint(GameObject go)
    {
        Player.Instance.GuideDataMgr.CurSubTextIndex_++;
        string curText = Player.Instance.GuideDataMgr.GetCurSubGuideData().GetCurText();
        if (!string.IsNullOrEmpty(curText))
        {
            Text_.text = curText;
            return;
        }

        UIEventListener.Get(Collider_.gameObject).onClick -= OnClickShinePoint;

        for (int i = 0; i < BlockDefine.RowNum; i++)
        {
            for (int j = 0; j < BlockDefine.ColumnNum; j++)
            {
                Block block = BlockGirdManager.Instance.GetBlock(i, j);
                if (block.GetShining())
                {
                    block.StopShine();
                }
            }
        }

        Collider_.gameObject.SetActive(false);
        TextDi_.gameObject.SetActive(false);
        

        BoardController_.gameObject.SetActive(Player.Instance.GuideDataMgr.CurBoardControllerShownStatus_);

        BlockGirdManager.Instance.RecalPlaceableBlock(e_Camp.Red, true);
        ShowSubGuideOver();
    }
    /// <summary>
    /// 等待战斗胜利后的回调
    /// </summary>
    private void WaitingBattleOverUntilBackToHomeUI()
    {
        // Only sets the flag. The step ends when "GuideMask.BattleOverRet" arrives.
        Player.Instance.GuideDataMgr.IsWaitingBattleOver_ = true;
    }

    private void ShowBattleBottomCollier(bool isShow)
    {
        BattleBottomCollider_.SetActive(isShow);
    }

    private void UseItemOver()
    {
        ShowSubGuideOver();
    }

    /// <summary>
    /// IsPauseBattle == 1 sets the pause flag and shows the bottom collider, and any other value
    /// clears both. With no current data, the step does not advance.
    /// </summary>
    private void PuaseBattle()
    {
        GuideDatas curSubData = Player.Instance.GuideDataMgr.GetCurSubGuideData();
        if (curSubData != null)
        {
            Player.Instance.GuideDataMgr.IsPuasingBattle_ = curSubData.GetConfigData().IsPauseBattle == 1? true : false;
            ShowBattleBottomCollier(curSubData.GetConfigData().IsPauseBattle == 1 ? true : false);
            ShowSubGuideOver();
        }
    }

    private void ShowBattleBottomItemsCollier(bool isShow)
    {
        BattleBottomItemsCollier_.SetActive(isShow);
    }

    /// <summary>
    /// Asks the battle panel, by event, to close its item effect, then ends the step at once.
    /// </summary>
    private void CloseBattleItemEffect()
    {
        dordetec.EventDispatcher.TriggerEvent("BattlePanel.CloseBattleItemEffect");
        ShowSubGuideOver();
    }
    #endregion

    protected override void OnReShow()
    {
    }

    protected override void OnClose()
    {
    }

    /// <summary>
    /// Each listener here has a matching removal in OnUnregEvent. Both lists have to change
    /// together so no handler stays registered after the panel goes.
    /// </summary>
    protected override void OnRegEvent()
    {
        EventDispatcher.AddEventListener("GuideMask.GuideCloseUI", PlayNextGuide);
        EventDispatcher.AddEventListener("GuideMask.PlaceBoardFrameOver", PlaceBoardFrameOver);
        EventDispatcher.AddEventListener("GuideMask.BoardControllerLocked", LockedBoardController);
        EventDispatcher.AddEventListener("GuideMask.BattleOverRet", BattleOverRet);
        EventDispatcher.AddEventListener<bool>("GuideMask.ShowBattleBottomCollier", ShowBattleBottomCollier);
        EventDispatcher.AddEventListener<int, int>("GuideMask.GuideRewardRet", GuideRewardRet);
        //使用道具结束添加
        EventDispatcher.AddEventListener("GuideMask.UseItemOver", UseItemOver);
        EventDispatcher.AddEventListener<bool>("GuideMask.ShowBattleBottomItemsCollier", ShowBattleBottomItemsCollier);
    }

    protected override void OnUnregEvent()
    {
        EventDispatcher.RemoveEventListener("GuideMask.GuideCloseUI", PlayNextGuide);
        EventDispatcher.RemoveEventListener("GuideMask.PlaceBoardFrameOver", PlaceBoardFrameOver);
        EventDispatcher.RemoveEventListener("GuideMask.BoardControllerLocked", LockedBoardController);
        EventDispatcher.RemoveEventListener("GuideMask.BattleOverRet", BattleOverRet);
        EventDispatcher.RemoveEventListener<bool>("GuideMask.ShowBattleBottomCollier", ShowBattleBottomCollier);
        EventDispatcher.RemoveEventListener<int, int>("GuideMask.GuideRewardRet", GuideRewardRet);
        EventDispatcher.RemoveEventListener("GuideMask.UseItemOver", UseItemOver);
        EventDispatcher.RemoveEventListener<bool>("GuideMask.ShowBattleBottomItemsCollier", ShowBattleBottomItemsCollier);
    }
}
