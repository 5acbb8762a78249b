/*
 * Stacks child layouts downward from the top. Each child sits at the running offset, yOffset_
 * drops by the child's height plus VSpace_, and the container is resized to the widest child
 * (capped by MaxWidth_ when it is nonzero) and the stacked height.
 */
using UnityEngine;

public class VBoxLayout : Layout {
    private int MaxWidth_ = 0;

    // Use this for initialization
    void Awake() {
        Parent_ = this.gameObject.GetComponent<UIWidget>();

        if (null == Parent_) {
            Parent_ = this.gameObject.AddComponent<UIWidget>();
            Parent_.pivot = UIWidget.Pivot.TopLeft;
        }

        LayoutContainer_ = UIGlobal.CreateNew<sjLayoutContainer>(this.gameObject);
        LayoutContainer_.UpdateAlignment(UIWidget.Pivot.TopLeft);
        GameObjectName_ = "VBoxLayout";
        LayoutContainer_.gameObject.name = "VBoxLayout";
    }

    /// <summary>
    /// Height_ is taken before the spacing is subtracted, so there is no trailing gap. For example,
    /// heights 30 and 20 with VSpace_ 10 place the children at y 0 and y -40 and give a Height_ of
    /// 60.
    /// </summary>
    public override void AddLayout(Layout layout) {
        ChildLayoutList_.Add(layout);
        layout.UpdatePosition(new Vector3(xOffset_, yOffset_, 0));
        yOffset_ -= layout.GetHeight();

        if (layout.GetWidth() > Width_) {
            Width_ = layout.GetWidth();
        }

        if (MaxWidth_ != 0) {
            if (Width_ > MaxWidth_) {
                Width_ = MaxWidth_;
            }
        }

        Height_ = -yOffset_;
        LayoutContainer_.Resize(Width_, Height_);
        yOffset_ -= VSpace_;
    }

    /// <summary>
    /// ReCalOffset resets the offsets for the new pivot from the current size, and then the
    /// children are restacked from there in list order.
    /// </summary>
    public override void UpdateAlignment(UIWidget.Pivot pivot) {
        ReCalOffset(pivot);
        Parent_.pivot = pivot;

        LayoutContainer_.UpdateAlignment(pivot);
        for (int i = 0; i < ChildLayoutList_.Count; i++) {
     
            var obj = ChildLayoutList_[i];
            obj.UpdatePosition(new Vector3(xOffset_, yOffset_, 0));
            yOffset_ -= obj.GetHeight();
            yOffset_ -= VSpace_;
        }
    }

    public override Vector3 GetPosition() {
        return LayoutContainer_.gameObject.transform.localPosition;
    }

    public void SetMaxWidth(int nMaxWidth) {
        Parent_.width = nMaxWidth;
        Width_ = nMaxWidth;
        MaxWidth_ = nMaxWidth;
        // Finds the active sjLabel components on this object and all its descendants, not only the
        // direct children.
        sjLabel[] label_list = transform.GetComponentsInChildren<sjLabel>();
        for (int i = 0; i < label_list.Length; i++) {
            label_list[i].SetMaxWidth(nMaxWidth);
        }
    }

    /// <summary>
    /// Adds up the text height of each child with VSpace_ between them, without a trailing gap.
    /// With no children it returns -VSpace_.
    /// </summary>
    public int GetTextVBoxLayoutHeight() {
        int nTextHeight = 0;
        for (int i = 0; i < ChildLayoutList_.Count; i++) {
            sjLabel labelText = ChildLayoutList_[i] as sjLabel;
            nTextHeight += labelText.GetTextHeight();
            nTextHeight += VSpace_;
        }

        nTextHeight -= VSpace_;
        return nTextHeight;
    }
}
