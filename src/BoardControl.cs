/*
 * Drives the on-screen control wheel that holds one Board. A short tap in its middle fires an
 * attack event, and a longer press drags it. On the four edge buttons, a quick tap flips the board
 * and a held press rotates it by following the pointer. While IsRotate_ is set, Update turns this
 * widget with the pointer and adds each step to TotalAngle_. On release, PressBtn sets the visual
 * angle back to zero and applies the total to the BoardData in 90-degree steps through
 * Board.Rotate, then recentres the board. Guide flags from Player.Instance.GuideDataMgr decide
 * whether dragging, flipping and rotating are allowed, and outcomes are reported through
 * EventDispatcher.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using dordetec;

// 战场棋盘控制组件，为图形处理盘
public class BoardControl : MonoBehaviour
{
    /// <summary>
    /// The pointer position, in this object's local space, from the previous rotation step. Update
    /// measures the angle from it each frame and then re-reads it, so each frame's increments add
    /// up into TotalAngle_.
    /// </summary>
    private Vector3           StartVec_ = new Vector3(0, 1, 0); // 棋盘的起始指针方向
    private Board             Board_;                   // BattleBoard组件
    private UIWidget          Container_;               // 自己的Widget
    private GameObject        Btn_Left;                 // 左边操作棋子按钮
    private GameObject        Btn_Top;                  // 上边操作棋子按钮
    private GameObject        Btn_Right;                // 右边操作棋子按钮
    private GameObject        Btn_Bottom;               // 下边操作棋子按钮
    private UIDragDropItem    DargDropItem_;            // 拖拽棋子组件
    private BoxCollider       BoxCollider_;
    /// <summary>
    /// Set on an edge-button press when rotating is allowed and cleared on release. Update uses it
    /// to choose between following the pointer and resetting the wheel to zero.
    /// </summary>
    private bool              IsRotate_;                // 标记是否正在旋转
    private bool              IsDrag_;                  // 标记为是否正在进行拖动
    /// <summary>
    /// Signed total of the turn during one hold: positive when z increases, negative when it
    /// decreases. It is reset on each button press and never wrapped, so it can exceed 360.
    /// </summary>
    private float             TotalAngle_;              // 总角度 
    private Vector3           StartPos_ = new Vector3(0, 0, 0); // 控制图拖动的起始点
    /// <summary>
    /// Shared by the centre press and the button presses to measure how long the pointer was held.
    /// </summary>
    private DateTime          StartPressTime_;          // 开始触摸或点击的时间
    private e_Camp            CurCamp_;                 // 当前阵营
    private UISprite          BG_;
    private UnityEngine.GameObject   RangeEffect_;      
    /// <summary>
    /// One effect per edge button, created once and then only reactivated.
    /// </summary>
    private UnityEngine.GameObject[] PointEffects_ = new UnityEngine.GameObject[4]; // 障碍物显示区域标记特效

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        BG_ = gameObject.GetComponent<UISprite>();
        Container_ = gameObject.GetComponent<UIWidget>();
        // The prefab must contain these four children; FindChild returns null for a missing name,
        // and reading .gameObject on that throws.
        Btn_Left = transform.FindChild("Btn_Left").gameObject;
        Btn_Top = transform.FindChild("Btn_Top").gameObject;
        Btn_Right = transform.FindChild("Btn_Right").gameObject;
        Btn_Bottom = transform.FindChild("Btn_Bottom").gameObject;

        UIEventListener.Get(Btn_Left).onPress = OnPressBtnLeft;
        UIEventListener.Get(Btn_Top).onPress = OnPressBtnTop;
        UIEventListener.Get(Btn_Right).onPress = OnPressBtnRight;
        UIEventListener.Get(Btn_Bottom).onPress = OnPressBtnBottom;
        // Presses on the wheel body go to OnPressBoardControl, while the edge buttons have their
        // own handlers.
        UIEventListener.Get(gameObject).onPress = OnPressBoardControl;

        DargDropItem_ = gameObject.GetComponent<UIDragDropItem>();
        BoxCollider_ = GetComponent<BoxCollider>();

        // This must run after the buttons are found, because the point effects are attached to
        // them.
        ShowPointAndRangeEffect();
    }

    /// <summary>
    /// 工厂方法
    /// </summary>
    /// <returns></returns>
    public static BoardControl CreateNew(GameObject parent)
    {
        // load prefab
        GameObject prefab = Resources.Load("Prefabs/BoardControl") as GameObject;

        // instantiate
        GameObject boardObj = (GameObject)UnityEngine.Object.Instantiate(prefab);

        // add BattleBoard component
        BoardControl boardControl = boardObj.AddComponent<BoardControl>();

        // Parenting keeps the world transform, so the local position and scale are reset to the
        // parent's origin at unit scale.
        boardControl.transform.parent = parent.transform;
        boardControl.transform.localPosition = new Vector3(0, 0, 0);
        boardControl.transform.localScale = new Vector3(1, 1, 1);

        return boardControl;
    }

    /// <summary>
    /// 产生数据
    /// </summary>
    /// <param name="shapeType"></param>
    /// <param name="camp"></param>
    public Board UpdateControlBoard(e_ShapeType shapeType, e_Camp camp, e_GameMode gameMode, e_Faction faction)
    {
        // Stored for the attack event fired on a tap.
        CurCamp_ = camp;
        //创建Board
        BoardData data = BoardData.CreateBlockShapeData(shapeType);
        if (null == Board_)
        {
            // The first call creates the board; later calls reuse it and also clear any leftover
            // wheel rotation.
            Board_ = Board.CreateNew(gameObject, camp, shapeType, e_BlockSize.Size_44x44, data,faction);
        }
        else
        {
            transform.localEulerAngles = new Vector3(0, 0, 0);
            Board_.UpdateShape(camp, shapeType, e_BlockSize.Size_44x44, data, faction);
        }

        // Board lays its blocks out from its own origin, so shifting by minus half its size
        // centres it on the wheel. For example, 132×88 gives (−66, −44).
        int x = -Board_.GetWidth() / 2;
        int y = -Board_.GetHeight() / 2;

        Board_.transform.localPosition = new Vector3(x, y, 0);

        return Board_;
    }

    /// <summary>
    /// 操作按钮左
    /// </summary>
    /// <param name="go"></param>
    /// <param name="bPress"></param>
    public void OnPressBtnLeft(GameObject go, bool bPress)
    {
        if (null == Board_)
        {
            return;
        }

        // The four button handlers differ only in the zone they pass, and PressBtn uses that zone
        // to choose the flip axis.
        PressBtn(bPress, e_ControlZone.Left);
    }

    /// <summary>
    /// 操作按钮上
    /// </summary>
    /// <param name="go"></param>
    /// <param name="bPress"></param>
    public void OnPressBtnTop(GameObject go, bool bPress)
    {
        if (null == Board_)
        {
            return;
        }

        PressBtn(bPress, e_ControlZone.Top);
    }

    /// <summary>
    /// 操作按钮右
    /// </summary>
    /// <param name="go"></param>
    /// <param name="bPress"></param>
    void OnPressBtnRight(GameObject go, bool bPress)
    {
        if (null == Board_)
        {
            return;
        }

        PressBtn(bPress, e_ControlZone.Right);
    }

    /// <summary>
    /// 操作按钮下
    /// </summary>
    /// <param name="go"></param>
    /// <param name="bPress"></param>
    void OnPressBtnBottom(GameObject go, bool bPress)
    {
        if (null == Board_)
        {
            return;
        }

        PressBtn(bPress, e_ControlZone.Bottom);
    }

    /// <summary>
    /// 按下棋盘控制区域的中心处理可拖动
    /// </summary>
    /// <param name="go"></param>
    /// <param name="bPress"></param>
    public void OnPressBoardControl(GameObject go, bool bPress)
    {
        // 如果不可拖拽
        if (!Player.Instance.GuideDataMgr.CanDrag_)
        {
            // When the guide forbids dragging, the drag component is switched off and the press is
            // ignored, including the tap-to-attack check on release.
            DargDropItem_.enabled = false;
            return;
        }
        else
        {
            // The collider must be on for this object to keep receiving the press and release.
            BoxCollider_.enabled = true;
        }
        // End

        if (null == Board_)
        {
            return;
        }

        if (bPress)
        {
            // The time and position at press are compared on release to tell a tap from a drag.
            StartPressTime_ = DateTime.Now;
            StartPos_ = transform.localPosition;
            DargDropItem_.enabled = true;
            IsDrag_ = true;
        }
        else
        {
            DateTime now = DateTime.Now;
            // For example, a release after 150 ms with the wheel moved 10 units counts as a tap
            // and fires the attack event, while a release after 300 ms, or after moving 30 units,
            // reports that the drag is over.
            int passtime = (int)now.Subtract(StartPressTime_).TotalMilliseconds;
            Vector3 endPos = transform.localPosition;
            float dis = Vector3.Distance(StartPos_, endPos);

            // 按下不超过200毫秒且移动不超过20时进行攻击逻辑判断
            if (passtime <= 200 && dis <= 20)
            {
                // 攻击逻辑
                EventDispatcher.TriggerEvent<e_Camp, e_ShapeType, bool>("BattlePanel.ProcAttackLogic", CurCamp_, Board_.GetShapeType(), true);
            }
            else
            {
                EventDispatcher.TriggerEvent("BattlePanel.ProcBoardControlDragOver");
            }
        }
    }

    void BoardOnCenter()
    {
        // The same centring as in UpdateControlBoard, needed again after rotation because the
        // width and height can swap.
        int x = -Board_.GetWidth() / 2;
        int y = -Board_.GetHeight() / 2;
        Board_.transform.localPosition = new Vector3(x, y, 0);
    }

    /// <summary>
    /// 获取界面宽
    /// </summary>
    /// <returns></returns>
    public float GetWidth()
    {
        return Container_.width;
    }

    /// <summary>
    /// 获取界面高
    /// </summary>
    /// <returns></returns>
    public float GetHeight()
    {
        return Container_.height;
    }

    /// <summary>
    /// Sets the alpha.
    /// </summary>
    /// <param name="value">Value.</param>
    public void SetAlpha(float value)
    {
        Container_.alpha = value;
    }

    /// <summary>
    /// 调整棋盘画布的位置，定位在窗口放置棋子的中心
    /// </summary>
    /// <param name="centerPos">Center position.</param>
    /// <param name="worldTransform">World transform.</param>
    /// <param name="outDir">Out diry.</param>
    public void AdjustPosition(Vector3 centerPos, Transform worldTransform, e_OutDir outDir)
    {
        //调整此格子的世界坐标(向上, 向右), Anchor为CENTER
        float height = Board_.GetHeight();
        float width = Board_.GetWidth();

        // The board's half size is added to the centre, and the result is converted from
        // worldTransform's space into world space. Left, Right and Default shift up and right; Top
        // and Bottom shift right and down. A value not listed leaves the position unchanged.
        switch (outDir)
        {
            case e_OutDir.Left:
                {
                    Vector3 pos = new Vector3(centerPos.x + (width / 2.0f), (centerPos.y + (height / 2.0f)), 0);
                    this.transform.position = worldTransform.TransformPoint(pos);
                    break;
                }
            case e_OutDir.Top:
                {
                    Vector3 pos = new Vector3(centerPos.x + width / 2.0f, centerPos.y - height / 2.0f, 0);
                    this.transform.position = worldTransform.TransformPoint(pos);
                    break;
                }
            case e_OutDir.Right:
                {
                    Vector3 pos = new Vector3(centerPos.x + (width / 2.0f), (centerPos.y + (height / 2.0f)), 0);
                    this.transform.position = worldTransform.TransformPoint(pos);
                    break;
                }
            case e_OutDir.Bottom:
                {
                    Vector3 pos = new Vector3(centerPos.x + width / 2.0f, centerPos.y - height / 2.0f, 0);
                    this.transform.position = worldTransform.TransformPoint(pos);
                    break;
                }
            case e_OutDir.Default:
                {
                    Vector3 pos = new Vector3(centerPos.x + (width / 2.0f), (centerPos.y + (height / 2.0f)), 0);
                    this.transform.position = worldTransform.TransformPoint(pos);
                    break;
                }
        }
    }

    /// <summary>
    /// 根据坐标获取当前DockerControl图的区域，分三三共九份
    /// 坐标及棋盘坐标系以左下角为起始，向右为X轴正方向，向上为Y轴正方向
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    e_ControlZone GetControlZone(Vector3 pos)
    {
        // Splits the widget, centred on the origin, into a 3×3 grid with cuts at ±size/6. For
        // example, width 300 gives x bands [−150, −50), [−50, 50] and (50, 150]. The middle band
        // includes both of its edges, and a point outside the widget stays Center.
        e_ControlZone e = e_ControlZone.Center;

        // 进行区域分发
        float width = Container_.width;
        float height = Container_.height;

        float x_s = -width / 2f;
        float x_e1 = -width / 6f;
        float x_e2 = width / 6f;
        float x_e = width / 2f;

        float y_s = -height / 2f;
        float y_e1 = -height / 6f;
        float y_e2 = height / 6f;
        float y_e = height / 2f;

        if (pos.x >= x_s && pos.x < x_e1)
        {
            if (pos.y >= y_s && pos.y < y_e1)
            {
                e = e_ControlZone.LeftBottom;
            }
            if (pos.y >= y_e1 && pos.y <= y_e2)
            {
                e = e_ControlZone.Left;
            }
            if (pos.y > y_e2 && pos.y <= y_e)
            {
                e = e_ControlZone.LeftTop;
            }
        }
        if (pos.x >= x_e1 && pos.x <= x_e2)
        {
            if (pos.y >= y_s && pos.y < y_e1)
            {
                e = e_ControlZone.Bottom;
            }
            if (pos.y >= y_e1 && pos.y <= y_e2)
            {
                e = e_ControlZone.Center;
            }
            if (pos.y > y_e2 && pos.y <= y_e)
            {
                e = e_ControlZone.Top;
            }
        }

        if (pos.x > x_e2 && pos.x <= x_e)
        {
            if (pos.y >= y_s && pos.y < y_e1)
            {
                e = e_ControlZone.RightBottom;
            }
            if (pos.y >= y_e1 && pos.y <= y_e2)
            {
                e = e_ControlZone.Right;
            }
            if (pos.y > y_e2 && pos.y <= y_e)
            {
                e = e_ControlZone.RightTop;
            }
        }

        return e;
    }

    /// <summary>
    /// 取得当前触摸点的区域
    /// </summary>
    /// <returns></returns>
    e_ControlZone GetCurControlZone()
    {
        // get touch position
        Vector3 temp = GetTouchLocalPosition(transform);
        e_ControlZone e = GetControlZone(temp);

        return e;
    }

    /// <summary>
    /// Gets the touch local position.
    /// </summary>
    /// <returns>The touch local position.</returns>
    /// <param name="localTransform">Local transform.</param>
    Vector3 GetTouchLocalPosition(Transform localTransform)
    {
        // Uses the camera that handled the current UI event, and maps the mouse position into
        // world space and then into localTransform's space.
        Camera cam = UICamera.currentCamera;
        Vector3 mousePos = cam.ScreenToWorldPoint(Input.mousePosition);
        Vector3 localPos = localTransform.InverseTransformPoint(mousePos);

        return localPos;
    }

    private bool CheckIsTargetRotateShape()
    {
        // Checks the current board against the Red camp's frame of the same shape, rotated by the
        // guide's configured angle. It returns true when every rotated point also appears among
        // the board's points, so an empty rotated list also gives true.
        GuideDatas guideData = Player.Instance.GuideDataMgr.GetCurSubGuideData();
        e_ShapeType shapetype = Board_.GetShapeType();
        BoardFrame frame = BattleActorManager.Instance.GetBoardFrame(e_Camp.Red, shapetype);
        List<BlockCoordinate> RotatedList = frame.GetBoardData().GetBoardRotatedDataByAngle(guideData.GetConfigData().BoardRotateAngle);
        List<BlockCoordinate> BoardList = Board_.GetData().GetPointsList();
        for (int i = 0; i < RotatedList.Count; i++)
        {
            bool isExist = false;
            for (int j = 0; j < BoardList.Count; j++)
            {
                if (RotatedList[i].Row == BoardList[j].Row && RotatedList[i].Column == BoardList[j].Column)
                {
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 响应操作按钮的事件,倾向于通过坐标来做判断(所以要设置 左边接左边, 上边接上边, 右边接右边, 下边接下边)
    /// </summary>
    /// <param name="bPress"></param>
    /// <param name="controlZone"></param>
    void PressBtn(bool bPress, e_ControlZone controlZone)
    {
        // 如果不可翻转-不可旋转
        if (!Player.Instance.GuideDataMgr.CanFlip_ && !Player.Instance.GuideDataMgr.CanRotate_)
        {
            // With both flipping and rotating forbidden, presses and releases on the edge buttons
            // do nothing.
            return;
        }
        // 结束
        if (BattleActorManager.Instance.IsFreezonBoard(Board_.GetShapeType()))
        {
            // A frozen shape ignores the edge buttons.
            return;
        }

        // 开启身体点击检测
        BoxCollider_.enabled = true;

        // 如果是按下操作，则进行旋转图的进入操作
        if (bPress)
        {
            // Dragging is off while a button is held, so pointer movement turns the wheel instead
            // of moving it.
            DargDropItem_.enabled = false;
            // The rotation reference point is taken at press time; Update measures the first angle
            // from here.
            StartVec_ = GetTouchLocalPosition(transform);
            StartPressTime_ = DateTime.Now;
            if (null == Board_)
            {
                return;
            }

            // 如果可旋转为旋转，否则为翻转
            IsRotate_ = Player.Instance.GuideDataMgr.CanRotate_;
            // Each hold starts its rotation total from zero.
            TotalAngle_ = 0;
            IsDrag_ = false;

            BlockGirdManager.Instance.ResetBlockStatus();
        }
        else
        {
            // Dragging is turned back on at release, whatever happens next.
            DargDropItem_.enabled = true;

            if (null == Board_)
            {
                return;
            }


            System.TimeSpan ts = System.DateTime.Now.Subtract(StartPressTime_);
            double passtime = ts.TotalMilliseconds;
            bool isRotate = false;

            // A release within 200 ms counts as a flip tap. Top and Bottom call Flip(false), and
            // Left and Right call Flip(true).
            if (passtime <= 200 && !isRotate)
            {
                // Cleared first so that Update stops following the pointer even if the guide
                // forbids flipping and the method returns early.
                IsRotate_ = false;

                // 如果不可翻转
                if (!Player.Instance.GuideDataMgr.CanFlip_)
                {
                    return;
                }
                // End

                if (controlZone == e_ControlZone.Top || controlZone == e_ControlZone.Bottom)
                {
                    Board_.Flip(false);
                }
                else
                {
                    Board_.Flip(true);
                }

            }
            else if (IsRotate_ == true)
            {
                // 如果当前为旋转模式，进行以90度为间隔进行旋转
                Vector3 temp = transform.localEulerAngles;

                // 如果不可拖拽和翻转,值判断角度
                if (!Player.Instance.GuideDataMgr.CanDrag_ && !Player.Instance.GuideDataMgr.CanFlip_)
                {
                    GuideDatas guideData = Player.Instance.GuideDataMgr.GetCurSubGuideData();
                    float zValue = temp.z;
                    // When the guide allows only rotation, the wheel must be released with z
                    // between 135 and 225 degrees, i.e. within 45° of a half turn. Otherwise it is
                    // reset, a tip is shown, drag-over is reported and the data is not rotated.
                    if (!(zValue > 135.0f && zValue < 225.0f))
                    {
                        IsRotate_ = false;
                        transform.localEulerAngles = Vector3.zero;
                        Tips.Text(EnvVariablesMgr.Instance.GetGameString(1122));
                        EventDispatcher.TriggerEvent("BattlePanel.ProcBoardControlDragOver");
                        return;
                    }
                }

                // The visual turn is removed here and applied to the data instead, so the board's
                // layout carries the rotation.
                temp.z = 0;
                transform.localEulerAngles = temp;

                int count = 0;

                bool isClockWise = true;
                // A negative total means z was decreasing, which is treated as clockwise.
                if (TotalAngle_ < 0)
                {
                    isClockWise = true;
                }
                else
                {
                    isClockWise = false;
                }

                // Rounds to the nearest quarter turn. For example, −100° gives (100 + 45) / 90 = 1
                // clockwise step, 130° gives 175 / 90 = 1, and 140° gives 185 / 90 = 2.
                count = (int)((Mathf.Abs(TotalAngle_) + 45) / 90);
                for (int i = 0; i < count; ++i)
                {
                    Board_.Rotate(isClockWise);
                }

                // Recentres because a rotated shape can have a different width and height.
                BoardOnCenter();

                // 如果不可拖拽和翻转,值判断角度
                if (!Player.Instance.GuideDataMgr.CanDrag_ && !Player.Instance.GuideDataMgr.CanFlip_ && CheckIsTargetRotateShape())
                {
                    // In the rotation-only guide step, reaching the target orientation recentres
                    // the wheel on the panel and signals the guide mask to lock the controller.
                    BattlePanel panel = GameObject.FindObjectOfType<BattlePanel>();
                    panel.BoardControlOnCenter();
                    EventDispatcher.TriggerEvent("GuideMask.BoardControllerLocked");
                }
            }

            // Reached after both the flip and the rotate paths, unless they returned early.
            IsRotate_ = false;
            EventDispatcher.TriggerEvent("BattlePanel.ProcBoardControlDragOver");
        }
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        if (IsRotate_)
        {
            Vector3 curVec = GetTouchLocalPosition(transform);
            curVec.z = 0;
            float angle = Vector3.Angle(StartVec_, curVec);
            Vector2 startV2 = new Vector2(StartVec_.x, StartVec_.y);
            Vector2 curV2 = new Vector2(curVec.x, curVec.y);
            // The unsigned angle, seen from the wheel centre, between the previous and current
            // pointer positions; the branches below choose its sign.
            angle = Vector2.Angle(startV2, curV2);

            if (angle != 0)
            {
                Vector3 v = transform.localEulerAngles;
                // Sign rule: on the right half, moving the pointer downward lowers z; on the left
                // half, moving downward raises z. For example, pointer (50,10) moving to (50,0)
                // subtracts the angle.
                if (curVec.x > 0)
                {
                    if (curVec.y < StartVec_.y)
                    {
                        v.z -= angle;
                        TotalAngle_ -= angle;
                    }
                    else
                    {
                        v.z += angle;
                        TotalAngle_ += angle;
                    }
                }
                else
                {
                    if (curVec.y < StartVec_.y)
                    {
                        v.z += angle;
                        TotalAngle_ += angle;
                    }
                    else
                    {
                        v.z -= angle;
                        TotalAngle_ -= angle;
                    }
                }

                // Keeps z in [0, 360) for the range check in PressBtn, while TotalAngle_ keeps
                // counting full turns.
                v.z = (v.z + 360) % 360;

                transform.localEulerAngles = v;
                // The pointer is re-read after the turn, so the next frame measures only the new
                // movement relative to the rotated frame.
                StartVec_ = GetTouchLocalPosition(transform);

            }

            // 旋转显示建议放置区
            {
                // The guide's suggested placement area is refreshed every frame while rotating:
                // Blue passes false, Red passes true, and any other camp sets nothing.
                GuideDatas guideData = Player.Instance.GuideDataMgr.GetCurSubGuideData();

                if (null != guideData)
                {
                    List<BlockCoordinate> coordList = guideData.GetBlockCoodinationList();

                    // 主动方填 false
                    if (guideData.GetConfigData().Camp == (int)e_Camp.Blue)
                    {
                        BlockGirdManager.Instance.SetGuidePlaceCanOrNotBoardUI(coordList, false, true);
                    }
                    // 被动方填写 true
                    else if (guideData.GetConfigData().Camp == (int)e_Camp.Red)
                    {
                        BlockGirdManager.Instance.SetGuidePlaceCanOrNotBoardUI(coordList, true, true);
                    }
                }
            }

            // Sent on every rotating frame, not once.
            EventDispatcher.TriggerEvent<bool>("BattlePanel.ShowCombine", true);
        }
        else
        {
            // When not rotating but still turned, the wheel snaps back to zero and the board is
            // rebuilt from its current data; this needs Board_ to be set.
            if (transform.localEulerAngles.z != 0)
            {
                transform.localEulerAngles = Vector3.zero;
                Board_.UpdateShape(Board_.GetCamp(), Board_.GetShapeType(), Board_.GetBlockSize(), Board_.GetData(),Board_.GetFaction());
            }
        }
    }

    /// <summary>
    /// 取得是否正在进行旋转
    /// </summary>
    /// <returns></returns>
    public bool IsRotate()
    {
        return IsRotate_;
    }

    /// <summary>
    /// 是否正在拖动
    /// </summary>
    /// <returns></returns>
    public bool IsDrag()
    {
        return IsDrag_;
    }

    /// <summary>
    /// 取得它下以挂在的Board
    /// </summary>
    /// <returns></returns>
    public Board GetBoard()
    {
        return Board_;
    }

    public void SetBGAlpha(int alpha)
    {
        // Maps 0–255 to 0–1 on a white tint; for example, 128 gives about 0.50.
        BG_.color = new Color(1,1,1,(float)alpha/255.0f);
    }
    public void SetGameMode(e_GameMode gameMode)
    {
    }

    /// <summary>
    /// 获取翻转按钮
    /// </summary>
    /// <returns></returns>
    public GameObject GetFlipBtn(int id)
    {
        // The ids follow the same order as BtnList in ShowPointAndRangeEffect: 0 Top, 1 Bottom, 2
        // Left, 3 Right; any other id returns null.
        switch (id)
        {
            case 0:
                return Btn_Top;
            case 1:
                return Btn_Bottom;
            case 2:
                return Btn_Left;
            case 3:
                return Btn_Right;
            default:
                return null;
        }
    }
    /// <summary>
    /// 显示障碍物位置和范围特效
    /// </summary>
    public void ShowPointAndRangeEffect()
    {
        // Created lazily, so repeated calls reuse the same effect objects and only reactivate
        // them.
        if (RangeEffect_ == null)
        {
            RangeEffect_ = UIGlobal.AddUIEffect(gameObject, "SE_Wheel01");
        }
        RangeEffect_.SetActive(true);
        GameObject[] BtnList = new GameObject[4];
        BtnList[0] = Btn_Top;
        BtnList[1] = Btn_Bottom;
        BtnList[2] = Btn_Left;
        BtnList[3] = Btn_Right;
        // PointEffects_ has four slots, matching the four buttons in BtnList.
        for (int i = 0; i < PointEffects_.Length; i++)
        {
            if (PointEffects_[i] == null)
            {
                PointEffects_[i] = UIGlobal.AddUIEffect(BtnList[i], "SE_Wheel02");
            }
            PointEffects_[i].SetActive(true);
        }
    }
}
