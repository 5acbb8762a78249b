/*
 * Locates a guide-target UI widget by its numeric ID and works out the geometry a tutorial overlay
 * needs around it. InitComponentByComponentID picks the owning panel from the ID's thousand range
 * and stores the widget, its size and its window name. It then raises that window and computes the
 * mask scale and offset. Every other public method reads those stored fields, so it must run
 * first. The position helpers convert local positions to world space through a temporary child
 * object, and OnClickComponent routes a click back to the panel chosen by the same ID range.
 */
using UnityEngine;

public class GuideComponentDefine
{
    /// <summary>
    /// Created lazily by Instance; this one shared object holds the state of the current guide
    /// target.
    /// </summary>
    private static GuideComponentDefine instance;

    /// <summary>
    /// Set at the start of every init call. Its thousand range selects the panel in init, mask
    /// setup and click routing alike, and a few exact values add special sizes, scales or offsets.
    /// </summary>
    private int ComponentID_;
    private GameObject Component_;
    /// <summary>
    /// Width_ and Height_ come from the widget's UISprite or UITexture, and some battle IDs
    /// override them with fixed sizes. They feed arrow placement and the collider size getters.
    /// </summary>
    private int Width_;
    private int Height_;
    /// <summary>
    /// Passed to UIManager.ChangeUIToTop; for IDs that match no range it keeps the value from the
    /// previous call.
    /// </summary>
    private string WindowName_;
    /// <summary>
    /// Rebuilt by InitMaskOffsetVec together with MaskScaleVec_, which defaults to one.
    /// </summary>
    private Vector2 MaskOffsetVec_;
    private Vector2 MaskScaleVec_;
    private GameObject TempObj_;

    public GuideComponentDefine()
    {
    }

    public static GuideComponentDefine Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GuideComponentDefine();
            }
            return instance;
        }
    }
    
    public void InitComponentByComponentID(int id)
    {
        ComponentID_ = id;
        // Ranges exclude both ends, so IDs such as 2000 or 3000, or anything from 7000 up, match
        // no branch. In that case the stored widget, size and window name stay as the earlier call
        // left them.
        if (id > 1000 && id < 2000)//首页
        {
            // Home widgets come from the manager on UIManager.Current rather than from a scene
            // search, and this branch expects the widget to have a UISprite.
            UIHomeManager obj = UIManager.Current.GetComponent<UIHomeManager>();
            Component_ = obj.GetGuideComponentByID((eGuideComponentID)id);
            UISprite sp = Component_.GetComponent<UISprite>();
            Width_ = sp.width;
            Height_ = sp.height;
            WindowName_ = "HomeUI";
            // IDs 1001 through 1005 ask the home manager to bring that entry onto the screen.
            if (id >= 1001 && id <= 1005)
            {
                obj.MoveEnterToScreen(ComponentID_);
            }
        }
        else if (id > 2000 && id < 3000)//战场界面
        {
            BattlePanel obj = GameObject.FindObjectOfType<BattlePanel>();
            if (obj != null)
            {
                Component_ = obj.GetGuideComponentByID(id);
                UISprite sp = Component_.GetComponent<UISprite>();
                if (sp != null)
                {
                    Width_ = sp.width;
                    Height_ = sp.height;
                    // Inside this branch the test holds for 2001 through 2196, so those widgets
                    // get a fixed 400 by 400 size instead of the sprite's.
                    if (id > 1000 && id <= 2196)
                    {
                        Width_ = 400;
                        Height_ = 400;
                    }
                }
                else
                {
                    // Widgets without a UISprite take their size from a UITexture instead.
                    UITexture s = Component_.GetComponent<UITexture>();
                    Width_ = s.width;
                    Height_ = s.height;
                }
                
                WindowName_ = "BattlePanel";
                if (id >= 2201 && id <= 2221)
                {
                    obj.MoveBoardFrameToScreen(Component_);
                }
                // Checked after the sprite sizing, so 2224 ends up 200 by 200 whichever component
                // supplied the size.
                if (ComponentID_ == 2224)
                {
                    Width_ = 200;
                    Height_ = 200;
                }
            }
        }
        else if (id > 3000 && id < 4000)//困难选择界面
        {
            DifficultySelectPanel obj = GameObject.FindObjectOfType<DifficultySelectPanel>();
            // When this panel is absent, Component_ and the size keep their earlier values, while
            // the window name is still updated.
            if (obj != null)
            {
                Component_ = obj.GetGuideComponentByID(id);
                UISprite sp = Component_.GetComponent<UISprite>();
                Width_ = sp.width;
                Height_ = sp.height;
            }
            WindowName_ = "DifficultySelectPanel"; 
        }
        else if (id > 4000 && id < 5000)//任务界面
        {
            TaskPanel obj = GameObject.FindObjectOfType<TaskPanel>();
            if (obj != null)
            {
                Component_ = obj.GetGuideComponentByID(id);
                UISprite sp = Component_.GetComponent<UISprite>();
                Width_ = sp.width;
                Height_ = sp.height;
            }
            WindowName_ = "TaskPanel"; 
        }
        else if (id > 5000 && id < 6000)//商店界面
        {
            ShopPanel obj = GameObject.FindObjectOfType<ShopPanel>();
            if (obj != null)
            {
                Component_ = obj.GetGuideComponentByID(id);
                UISprite sp = Component_.GetComponent<UISprite>();
                Width_ = sp.width;
                Height_ = sp.height;
            }
            WindowName_ = "ShopPanel";
            // Only IDs 5002 through 5009 are scrolled into view, and only when the shop panel
            // exists.
            if (obj != null && id >= 5002 && id <= 5009)
            {
                obj.MoveItemeToScreen(ComponentID_);
            }
        }
        else if (id > 6000 && id < 7000)//购买界面
        {
            PurchasePanel obj = GameObject.FindObjectOfType<PurchasePanel>();
            if (obj != null)
            {
                Component_ = obj.GetGuideComponentByID(id);
                UISprite sp = Component_.GetComponent<UISprite>();
                Width_ = sp.width;
                Height_ = sp.height;
            }
            WindowName_ = "PurchasePanel";
        }
        // Raising the window comes before mask setup, and both rely on the fields set above.
        ChangeWindowToTop();
        InitMaskOffsetVec();
    }
    private void InitMaskOffsetVec()
    {
        // The offset below is computed from the scale and from the widget's position relative to
        // HomeUI.
        Vector3 uiRootVec = GetUIRootPos();
        MaskScaleVec_ = Vector2.one;
        if (ComponentID_ > 1000 && ComponentID_ < 2000)//首页
        {
            if ((ComponentID_ >= 1001 && ComponentID_ <= 1005) || ComponentID_ == 1008)
            {
                MaskScaleVec_ = new Vector2(0.2f, 0.65f);
            }
        }
        else if (ComponentID_ > 2000 && ComponentID_ < 3000)//战场界面
        {
            if (ComponentID_ == 2222)
            {
                MaskScaleVec_ = new Vector2(0.2f, 0.2f);
            }
            else if (ComponentID_ == 2223)
            {
                MaskScaleVec_ = new Vector2(0.2f, 0.7f);
            }
            else if (ComponentID_ == 2224)
            {
                MaskScaleVec_ = new Vector2(0.8f, 0.8f);
            }
            else if (ComponentID_ == 2225)
            {
                MaskScaleVec_ = new Vector2(0.3f, 0.3f);
            }
            else if (ComponentID_ > 2000 && ComponentID_ <= 2196 && ComponentID_ != 2062)
            {
                MaskScaleVec_ = new Vector2(0.3f, 0.3f);
            }
        }
        else if (ComponentID_ > 4000 && ComponentID_ < 5000)//任务界面
        {
            if (ComponentID_ == 4001)
            {
                MaskScaleVec_ = new Vector2(0.4f, 1f);
            }
        }
        else if (ComponentID_ > 5000 && ComponentID_ < 6000)//商店界面
        {
            if (ComponentID_ == 5001)
            {
                MaskScaleVec_ = new Vector2(0.6f, 0.9f);
            }
            else if (ComponentID_ == 5010)
            {
                MaskScaleVec_ = new Vector2(0.5f, 1f);
            }
        }
        // Adding half the divisor maps a position from -320..320 onto 0..1 before scaling. For
        // example, x = 320 with scale 0.2 gives 0.5 - 0.2 * 640 / 640 = 0.3, and x = 0 with scale
        // 1 gives 0.
        float x = 0.5f - (MaskScaleVec_.x * (uiRootVec.x + 320) / 640f);
        float y = 0.5f - (MaskScaleVec_.y * (uiRootVec.y + 568) / 1136f);
        MaskOffsetVec_ = new Vector2(x, y);
    }

    private Vector3 GetUIRootPos()
    {
        GameObject parentGameobject = Component_.transform.parent.gameObject;
        Vector3 localVec = Component_.transform.localPosition;
        // For IDs 2001 to 2196 the position shifts by half the sprite size, and for 5001 by half
        // the width only. Both use integer division, so a width of 101 adds 50.
        if (ComponentID_ > 2000 && ComponentID_ <= 2196)
        {
            UISprite sp = Component_.GetComponent<UISprite>();
            localVec = localVec + new Vector3(sp.width / 2, sp.height / 2, 0);
        }
        else if (ComponentID_ == 5001)
        {
            UISprite sp = Component_.GetComponent<UISprite>();
            localVec = localVec + new Vector3(sp.width / 2, 0, 0);
        }
        // Sums local positions up the parent chain until it reaches an object named HomeUI, giving
        // a position in HomeUI's local frame. If HomeUI is not found within 100 levels, zero is
        // returned.
        for (int i = 0; i < 100; i++)
        {
            if (parentGameobject.name == "HomeUI")
            {
                return localVec;
            }
            localVec += parentGameobject.transform.localPosition;
            parentGameobject = parentGameobject.transform.parent.gameObject;
        }
        return Vector3.zero;
    }
    public Vector2 GetMaskOffsetVec()
    {
        return MaskOffsetVec_;
    }
    public Vector2 GetMaskScaleVec()
    {
        return MaskScaleVec_;
    }
    public Vector3 GetFingerPos()
    {
        // The finger sits 30 to the right of and 10 above the widget's local position, converted
        // to world space in the parent's frame.
        Vector3 localPos = Component_.transform.localPosition + new Vector3(30, 10, 0);
        Vector3 fingerPos = LocalPosToWordPos(Component_.transform.parent, localPos);
        return fingerPos;
    }
    public Vector3 GetArrowPosByDirection(GuideArrowDirection direction, float arrowWidth, float arrowHeight)
    {
        if (Component_ == null)
        {
            GameLog.LogError("未找到目标组件");
            return Vector3.zero;
        }
        Vector3 pos = Component_.transform.localPosition;
        // Places the arrow beside the widget on the side opposite its direction name, with a gap
        // of 10. Horizontal cases use half of arrowHeight and vertical cases half of arrowWidth.
        // For example, Left with Width_ 100 and arrowHeight 40 moves x by 50 + 20 + 10 = 80.
        switch (direction)
        {
            case GuideArrowDirection.Left:
                pos = new Vector3(pos.x + Width_ / 2 + arrowHeight / 2 + 10, pos.y, 0);
                break;
            case GuideArrowDirection.Right:
                pos = new Vector3(pos.x - Width_ / 2 - arrowHeight / 2 - 10, pos.y, 0);
                break;
            case GuideArrowDirection.Up:
                pos = new Vector3(pos.x, pos.y - Height_ / 2 - arrowWidth / 2 - 10, 0);
                break;
            case GuideArrowDirection.Down:
                pos = new Vector3(pos.x, pos.y + Height_ / 2 + arrowWidth / 2 + 10, 0);
                break;
        }
        // For 5001 the arrow shifts right by half the sprite width, matching the shift in
        // GetUIRootPos and GetCorlliderWorldPos.
        if (ComponentID_ == 5001)
        {
            pos = pos + new Vector3(Component_.GetComponent<UISprite>().width / 2, 0, 0);
        }
        pos = LocalPosToWordPos(Component_.transform.parent, pos);
        return pos;
    }
    public void ChangeWindowToTop()
    {
        UIManager.ChangeUIToTop(WindowName_);
        GameObject goTop = UIManager.GetTopUIGo();
        // Expects a GuideMask in the scene. Its panel is placed 5 depth levels above the topmost
        // window unless the mask itself is on top.
        GameObject goMask = GameObject.FindObjectOfType<GuideMask>().gameObject;
        if (goTop != null && goTop.name != goMask.name)
        {
            goMask.GetComponent<UIPanel>().depth = goTop.GetComponent<UIPanel>().depth + 5;
        }
    }


    public Vector3 GetCorlliderWorldPos()
    {
        Vector3 pos = LocalPosToWordPos(Component_.transform.parent, Component_.transform.localPosition);
        // For 5001 this reports the point half a sprite width to the right, as the arrow and mask
        // code do.
        if (ComponentID_ == 5001)
        {
            pos = LocalPosToWordPos(Component_.transform.parent, Component_.transform.localPosition + new Vector3(Component_.GetComponent<UISprite>().width / 2, 0, 0));
        }
        
        return pos;
    }
    private Vector3 LocalPosToWordPos(Transform parent, Vector3 localpos)
    {
        // A throwaway child under parent lets Unity apply the parent's full transform, and it is
        // destroyed at once so no object is left behind.
        GameObject go = new GameObject();
        go.transform.parent = parent;
        go.transform.localPosition = localpos;
        Vector3 pos =  go.transform.position;
        GameObject.DestroyImmediate(go);
        return pos;
    }

    /// <summary>
    /// Returns the size chosen during init, fixed overrides included, rather than the widget's
    /// current size.
    /// </summary>
    public int GetColliderWidth()
    {
        return Width_;
    }
    public int GetColliderHeight()
    {
        return Height_;
    }



    public void OnClickComponent()
    {
        // Uses the same ID ranges as init, and only the battle panel also receives the widget
        // itself. IDs outside every range are ignored.
        if (ComponentID_ > 1000 && ComponentID_ < 2000)//首页
        {
            UIHomeManager obj = UIManager.Current.GetComponent<UIHomeManager>();
            obj.OnClickComponentEvent(ComponentID_);
        }
        else if (ComponentID_ > 2000 && ComponentID_ < 3000)//战场界面
        {
            BattlePanel obj = GameObject.FindObjectOfType<BattlePanel>();
            obj.OnClickComponentEvent(ComponentID_, Component_);
        }
        else if (ComponentID_ > 3000 && ComponentID_ < 4000)//困难选择界面
        {
            DifficultySelectPanel obj = GameObject.FindObjectOfType<DifficultySelectPanel>();
            obj.OnClickComponentEvent(ComponentID_);

        }
        
        else if (ComponentID_ > 4000 && ComponentID_ < 5000)//任务界面
        {
            TaskPanel obj = GameObject.FindObjectOfType<TaskPanel>();
            obj.OnClickComponentEvent(ComponentID_);
        }
        else if (ComponentID_ > 5000 && ComponentID_ < 6000)//商店界面
        {
            ShopPanel obj = GameObject.FindObjectOfType<ShopPanel>();
            obj.OnClickComponentEvent(ComponentID_);
        }
        else if (ComponentID_ > 6000 && ComponentID_ < 7000)//购买界面
        {
            PurchasePanel obj = GameObject.FindObjectOfType<PurchasePanel>();
            obj.OnClickComponentEvent(ComponentID_);
        }
    
    }
}
