/*
 * Drives one battle item slot in a horizontal strip of sibling slots. It shows the item's icon and
 * count, sends the use request, and then runs a cooldown mask. In Pvp and GuideWithItem modes it
 * also lights a "can use" effect from the current turn and from the item's position. Pressing any
 * slot lets the player drag the whole strip. Slots that leave the left edge wrap to the right, and
 * the reverse. On release, tweens snap the strip back into line. DragStatus_ then stays DragOver
 * until EnableChangeBtn runs, so presses made during the snap are ignored.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class BattleItemIcon : MonoBehaviour
{
    UILabel Name_;
    GameObject Container_;
    UISprite Icon_;
    UISprite Gaoliang_;
    GameObject Count_;
    UILabel CountValue_;
    ItemData Data_;
    GameObject BoomEffect_;
    UISprite CDMask_;
    /// <summary>
    /// Cooldown starts when ProcUseItem sends a request and ends in Update once the elapsed whole
    /// seconds exceed the item's CDTime.
    /// </summary>
    bool isCD = false;
    DateTime CDStartTime_;
    private GameObject CanUseEffect_;
    private BoxCollider BoxCollider_;
    /// <summary>
    /// Drag state for the strip. The slot that was pressed moves all of its siblings, so only that
    /// slot's fields change during a drag.
    /// </summary>
    private DragStatus DragStatus_;
    private Vector3 StartDragPos_;
    private DragDir DragDir_;
    private GameObject LastGo_;

    void Awake()
    {
        Name_ = transform.FindChild("Container/Name").GetComponent<UILabel>();
        Container_ = transform.FindChild("Container").gameObject;
        Icon_ = Container_.transform.FindChild("Icon").GetComponent<UISprite>();
        Gaoliang_ = transform.FindChild("gaoliang").GetComponent<UISprite>();
        Gaoliang_.gameObject.SetActive(false);
        Count_ = Container_.transform.FindChild("Count").gameObject;
        CountValue_ = Count_.transform.FindChild("Value").GetComponent<UILabel>();
        CDMask_ = transform.FindChild("CD").GetComponent<UISprite>();
        CDMask_.fillAmount = 0;
        // The effect is created once here and hidden at once. CheckItemCanUse toggles it later.
        CanUseEffect_ = UIGlobal.AddUIEffect(gameObject, "SE_ItemIcon");
        ShowCanUseEffect(false);
        BoxCollider_ = GetComponent<BoxCollider>();
        UIEventListener.Get(this.gameObject).onPress += OnPressItem;
    }

    public void UpdateUI(ItemData data)
    {
        Data_ = data;

        // A null item hides the count and icon. The name label is cleared in both branches.
        if (Data_ == null)
        {
            Count_.SetActive(false);
            Icon_.gameObject.SetActive(false);
            Name_.text = string.Empty;
        }
        else
        {
            if (Data_.GetTypeID() == 1 || Data_.GetTypeID() == 2)   //过期道具 无法使用  隐藏不可点击
            {
                // UpdateUI only ever disables the collider. Nothing in this method turns it back
                // on for a later item.
                BoxCollider_.enabled= false;
            }
            Count_.SetActive(true);
            CountValue_.text = Data_.GetCount().ToString();
            Icon_.gameObject.SetActive(true);
            Icon_.spriteName = Data_.GetIcon();
            Icon_.MakePixelPerfect();
            Name_.text = string.Empty;
        }
    }

    public void ShowCanUseEffect(bool isShow)
    {
        if (CanUseEffect_ != null)
        {
            CanUseEffect_.SetActive(isShow);
        }
    }

    public void ShowContainer(bool isShow)
    {
        Container_.SetActive(isShow);
    }

    public ItemData GetData()
    {
        return Data_;
    }

    public bool Boom()
    {
        if (null == Data_)
        {
            return false;
        }
        // The effect object is created once per slot and then reused.
        if (BoomEffect_ == null)
        {
            BoomEffect_ = UIGlobal.PlayUIEffect("SE_ChessboardBlast02", transform.position);
        }
        // Turning it off and then on again restarts the effect on every Boom.
        BoomEffect_.SetActive(false);
        BoomEffect_.SetActive(true);
        ShowContainer(true);
        return true;
    }

    public void SetGaoliangAlpha(float value)
    {
        Gaoliang_.color = new Color(1f, 1f, 1f, value);
    }

    public void ShowGaoliang(bool isShow)
    {
        Gaoliang_.gameObject.SetActive(isShow);
    }

    public void ProcUseItem(int freezonShapeId, bool isGuide)
    {
        if(null == Data_)
        {
            return;
        }
        // While cooldown runs, a localized tip is shown and no request is sent.
        if (isCD)
        {
            Tips.Text(EnvVariablesMgr.Instance.GetGameString(1120));
            return;
        }
        // Cooldown starts when the request is sent, whatever the reply turns out to be.
        CDStartTime_ = DateTime.Now;
        isCD = true;
        Player.Instance.SendMsg_C2GSUseItem(Data_.GetTypeID(), freezonShapeId, isGuide);
    }

    public void ClearCount()
    {
        Count_.SetActive(false);
        // A full mask plus a disabled collider leaves the slot looking and acting spent.
        CDMask_.fillAmount = 1;
        CDMask_.gameObject.SetActive(true);
        BoxCollider_.enabled = false;
    }

    private void CheckItemCanUse()
    {
        bool isShow = false;

        // In any other mode the effect is simply turned off.
        if (BattleActorManager.Instance.GetCurGameMode() == e_GameMode.Pvp || BattleActorManager.Instance.GetCurGameMode() == e_GameMode.GuideWithItem)
        {
            Vector3 parentPosOneParentHigh = transform.parent.parent.localPosition;//道具二级父级
            Vector3 parentPos = transform.parent.localPosition;//道具父级
            switch (Data_.GetItemType())
            {
                case e_ItemType.ITEMTYPE_TimeHalved:
                case e_ItemType.ITEMTYPE_ScreenJamming:
                case e_ItemType.ITEMTYPE_BoardFreeze:
                    isShow = BattleActorManager.Instance.GetCurTurn() != BattleActorManager.Instance.GetSelfCamp();
                    // The slot's x is added to its parent's x and grandparent's x. The effect is
                    // lit only when that sum is at least -137.
                    isShow &= (transform.localPosition.x + parentPosOneParentHigh.x + parentPos.x >= -137);
                    ShowCanUseEffect(isShow);
                    break;
                case e_ItemType.ITEMTYPE_ClearFreezeAndJamming:
                    // Lit only on the player's own turn, when some item type is flagged in use in
                    // BattleActorManager, and when the same position test passes.
                    if (BattleActorManager.Instance.GetCurTurn() == BattleActorManager.Instance.GetSelfCamp() 
                        && BattleActorManager.Instance.CanUseClearItem() && (transform.localPosition.x + parentPosOneParentHigh.x + parentPos.x >= -137))
                    {
                        ShowCanUseEffect(true);
                    }
                    else
                    {
                        ShowCanUseEffect(false);
                    }
                    break;

                case e_ItemType.ITEMTYPE_TimeFreeze:
                case e_ItemType.ITEMTYPE_Tips:
                    // These two item types light on the player's own turn; the three above light
                    // on the rival's turn.
                    isShow = BattleActorManager.Instance.GetCurTurn() == BattleActorManager.Instance.GetSelfCamp();
                    isShow &= (transform.localPosition.x + parentPosOneParentHigh.x + parentPos.x >= -137);
                    ShowCanUseEffect(isShow);
                    break;
            }
        }
        else
        {
            ShowCanUseEffect(false);
        }
    }

    // Update is called once per frame
    public void Update()
    {
        if (isCD)
        {
            if (Data_ != null && Data_.GetItemRef().CDTime > 0 )
            {
                // The total elapsed time is cut to whole seconds. Integer steps make the mask
                // shrink in whole-second jumps.
                float offtime = (int)(DateTime.Now - CDStartTime_).TotalSeconds;
                // For example, with a CDTime of 5 and 2.7 s elapsed, offtime is 2 and the fill is
                // 0.6.
                CDMask_.fillAmount = 1f - offtime / Data_.GetItemRef().CDTime;
                ShowCanUseEffect(false);
                // The test uses a strict greater-than. With a CDTime of 5, cooldown ends only once
                // 6 whole seconds have passed.
                if (offtime > Data_.GetItemRef().CDTime)
                {
                    isCD = false;
                }
            }
            else
            {
                // Items with no positive CDTime end cooldown on the next frame.
                isCD = false;
            }
        }
        else if(BattleActorManager.Instance.GetGameStart() && Data_ != null)
        {
            CheckItemCanUse();
        }
        // Dragging runs every frame, even while cooldown is running.
        DragMove();
    }

    /// <summary>
    /// 拖动
    /// </summary>
    private void DragMove()
    {
        if(DragStatus_ == DragStatus.StartDrag)
        {
            // The start point is re-sampled every frame. Off is therefore the movement since the
            // last frame, not since the press.
            float Off = (Input.mousePosition - StartDragPos_).x;
            StartDragPos_ = Input.mousePosition;

            // Only a move of more than 20 pixels within one frame shifts the strip, so slow drags
            // move nothing.
            if (Mathf.Abs(Off) > 20)
            {
                DragDir_ = Off > 0 ? DragDir.Right : DragDir.Left;
                for (int i = 0; i < this.transform.parent.childCount; i++)
                {
                    this.transform.parent.GetChild(i).localPosition += new Vector3(Off, 0);
                }
                for (int i = 0; i < this.transform.parent.childCount; i++) //物理复用
                {
                    // For example, slots at 0, 108, 216 and 324 dragged by -30 move to -30, 78,
                    // 186 and 294. The first slot then jumps to 294 + 108 = 402 and leaves a
                    // shrinking copy behind.
                    if (this.transform.parent.GetChild(i).localPosition.x < 0)
                    {
                        CopyItemForScaleAni(this.transform.parent.GetChild(i).GetComponent<BattleItemIcon>());
                        this.transform.parent.GetChild(i).localPosition = GetLastPos() + new Vector3(108, 0);
                    }
                    else if (this.transform.parent.GetChild(i).localPosition.x > this.transform.parent.childCount * 108)
                    {
                        this.transform.parent.GetChild(i).localPosition = GetFirstPos() - new Vector3(108, 0);
                    }
                }
            }
        }
        else if (DragStatus_ == DragStatus.DragFinish)
        {
            // DragOver blocks new presses until EnableChangeBtn resets the state to Idle.
            DragStatus_ = DragStatus.DragOver;
            if (DragDir_ == DragDir.Right)
            {
                // For example, if the leftmost slot sits at 30, every slot moves right by 78.
                float toFirst = 108 - GetFirstPos().x; //下个物品距离第一个物品的距离
                LastGo_ = null;
                for (int i = 0; i < this.transform.parent.childCount; i++)
                {
                    float time = 0.4f;
                    // The rightmost slot gets a short 0.1 s tween. LastMoveToFirst then moves it
                    // to position zero after 0.12 s.
                    if (this.transform.parent.GetChild(i).localPosition == GetLastPos())
                    {
                        LastGo_ = this.transform.parent.GetChild(i).gameObject;
                        time = 0.1f;
                    }
                    Vector3 endPos = this.transform.parent.GetChild(i).localPosition + new Vector3(toFirst, 0);
                    iTween.MoveTo(this.transform.parent.GetChild(i).gameObject, iTween.Hash("position", endPos, "islocal", true, "time", time, "easetype", iTween.EaseType.easeOutQuad));
                }
                if (LastGo_ != null)
                {
                    this.Invoke("LastMoveToFirst", 0.12f);
                }
            }
            else if (DragDir_ == DragDir.Left)
            {
                // Moves every slot left by the leftmost x, so the leftmost one ends at 0. For
                // example, a leftmost x of 50 shifts all slots 50 to the left.
                float StarPos = GetFirstPos().x;
                for (int i = 0; i < this.transform.parent.childCount; i++)
                {
                    Vector3 endPos = this.transform.parent.GetChild(i).localPosition - new Vector3(StarPos, 0);
                    iTween.MoveTo(this.transform.parent.GetChild(i).gameObject, iTween.Hash("position", endPos, "islocal", true, "time", 0.4f, "easetype", iTween.EaseType.easeOutQuad));
                }
                // 0.45 s lets the 0.4 s tweens finish before presses are accepted again.
                this.Invoke("EnableChangeBtn", 0.45f);
            }
            else
            {
                // A release with no drag over the 20-pixel step goes straight back to Idle.
                EnableChangeBtn();
            }
        }
    }

    /// <summary>
    /// 最后一个移动到第一个
    /// </summary>
    private void LastMoveToFirst()
    {
        // The slot grows from zero scale at position zero, so it looks like it enters from the
        // left.
        LastGo_.transform.localScale = Vector3.zero;
        LastGo_.transform.localPosition = Vector3.zero;
        iTween.ScaleTo(LastGo_, iTween.Hash("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.easeOutQuad));
        this.Invoke("EnableChangeBtn", 0.32f);
        // Both calls run after the 0.3 s scale ends, and CheckItemsPos may start the same move
        // again.
        this.Invoke("CheckItemsPos", 0.32f);
    }

    /// <summary>
    /// 检查物品是否得位置正确
    /// </summary>
    private void CheckItemsPos()
    {
        Vector3 LastPos = GetLastPos();
        // Repeats the move only while the rightmost slot sits at or beyond (childCount − 1) × 108
        // and the leftmost x is still above 0.
        if (LastPos.x >= (this.transform.parent.childCount - 1) * 108) //移动到最右侧时
        {
            if (GetFirstPos().x > 0)
            {
                LastMoveToFirst();
            }
        }
    }

    /// <summary>
    /// 使能换左右按钮
    /// </summary>
    private void EnableChangeBtn()
    {
        DragStatus_ = DragStatus.Idle;
        DragDir_ = DragDir.Idle;
    }

    /// <summary>
    /// 复制一个道具在外界形成缩放
    /// </summary>
    /// <param name="item"></param>
    private void CopyItemForScaleAni(BattleItemIcon item)
    {
        BattleItemIcon copyitem = UIGlobal.CreateNew<BattleItemIcon>(this.transform.parent.parent.gameObject);
        copyitem.name = "copyItem";
        copyitem.UpdateUI(item.GetData());
        // The copy is parented to the grandparent at x -137 and shrinks to nothing over 0.3 s.
        copyitem.transform.localPosition = new Vector3(-137, 0);
        iTween.ScaleTo(copyitem.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.3f, "easetype", iTween.EaseType.easeInOutQuad));
        StartCoroutine(DeleteCopy(copyitem));
    }
    private IEnumerator DeleteCopy(BattleItemIcon copyItem)
    {
        yield return new WaitForSeconds(0.3f);
        // Waits the same 0.3 s as the shrink tween before destroying the copy.
        DestroyImmediate(copyItem.gameObject);
    }

    /// <summary>
    /// 获取最右侧Item位置
    /// </summary>
    /// <returns></returns>
    private Vector3 GetLastPos()
    {
        // GetLastPos and GetFirstPos both return the full local position of the sibling with the
        // largest or smallest x. They start from child 0, so a parent with no children would
        // throw.
        Vector3 lastPos = this.transform.parent.GetChild(0).transform.localPosition;
        for (int i = 1; i < this.transform.parent.childCount; i++)
        {
            if (this.transform.parent.GetChild(i).transform.localPosition.x > lastPos.x)
            {
                lastPos = this.transform.parent.GetChild(i).transform.localPosition;
            }
        }
        return lastPos;
    }

    /// <summary>
    ///获取最左侧Item位置
    /// </summary>
    /// <returns></returns>
    private Vector3 GetFirstPos()
    {
        Vector3 first = this.transform.parent.GetChild(0).transform.localPosition;
        for (int i = 1; i < this.transform.parent.childCount; i++)
        {
            if (this.transform.parent.GetChild(i).transform.localPosition.x < first.x)
            {
                first = this.transform.parent.GetChild(i).transform.localPosition;
            }
        }
        return first;
    }

    public void DestroySelf()
    {
        DestroyImmediate(this.gameObject);
    }

    private void OnPressItem(GameObject go, bool isPress)
    {
        // Dragging is allowed only when the strip has four or more slots.
        if (this.transform.parent.childCount <= 3)
        {
            return;
        }
        if (DragStatus_ == DragStatus.DragOver)
        {
            return;
        }
        if (isPress)
        {
            DragStatus_ = DragStatus.StartDrag;
            StartDragPos_ = Input.mousePosition;
        }
        else
        {
            // Releasing hands control to DragMove on the next Update, which runs the snap-back.
            DragStatus_ = DragStatus.DragFinish;
        }
    }
}
