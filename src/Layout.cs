/*
 * Base for a tree of layout components that stack and align their children. The first call that
 * needs it creates a container object from UIGlobal.CreateNew, pins it to a top-left pivot and
 * names it GameObjectName_. The container is then the parent for new labels and components.
 * AddText creates a label and passes it to AddLayout, which is empty here, so a subclass must
 * override it to place, record and size children. Width_, Height_ and the running offsets xOffset_
 * and yOffset_ are shared between AddLayout, UpdateAlignment and ReCalOffset.
 */
using UnityEngine;
using System.Collections.Generic;

public class Layout : MonoBehaviour {
    protected UIWidget Parent_ = null;
    protected sjLayoutContainer LayoutContainer_ = null;
    protected string GameObjectName_;
    protected int Width_ = 0;
    protected int Height_ = 0;
    protected int xOffset_ = 0;
    protected int yOffset_ = 0;
    protected int HSpace_ = 10;
    protected int VSpace_ = 10;

    /// <summary>
    /// Children in the order they were added. Clear and UpdateAlignment walk this list.
    /// </summary>
    protected List<Layout> ChildLayoutList_ = new List<Layout>();

    public virtual int GetWidth() {
        return Width_;
    }

    public virtual int GetHeight() {
        return Height_;
    }

    public void SetHSpace(int hSpace) {
        this.HSpace_ = hSpace;
    }

    public void SetVSpace(int vSpace) {
        this.VSpace_ = vSpace;
    }

    /// <summary>
    /// Adds a new component of type T to the container's GameObject, not to this one, so repeated
    /// calls stack several components on that one object. The result is not put into
    /// ChildLayoutList_.
    /// </summary>
    public T CreateLayout<T>() where T : Component {

        if (LayoutContainer_ == null) {
            LayoutContainer_ = UIGlobal.CreateNew<sjLayoutContainer>(this.gameObject);
            LayoutContainer_.UpdateAlignment(UIWidget.Pivot.TopLeft);
            LayoutContainer_.gameObject.name = GameObjectName_;
        }

        var go = LayoutContainer_.gameObject;

        T Script = go.AddComponent<T>();
        return Script;
    }

    public virtual void UpdatePosition(Vector3 pos) {
        if (LayoutContainer_ != null) {
            LayoutContainer_.gameObject.transform.localPosition = pos;
        }
    }

    public virtual Vector3 GetPosition() {
        return LayoutContainer_.gameObject.transform.localPosition;
    }

    /// <summary>
    /// Zeroes the size and offsets, sets Parent_ to a top-left pivot and then destroys all
    /// children. Parent_ must already be set, as VBoxLayout.Awake does.
    /// </summary>
    public virtual void Reset() {
        this.xOffset_ = 0;
        this.yOffset_ = 0;
        this.Width_ = 0;
        this.Height_ = 0;
        Parent_.pivot = UIWidget.Pivot.TopLeft;

        Clear();
    }

    /// <summary>
    /// Clears each child's own children before destroying it immediately, so the whole subtree goes
    /// depth first. Destroyed entries compare equal to null in Unity, and the null check skips
    /// them.
    /// </summary>
    public virtual void Clear() {
        for (int i = 0; i < ChildLayoutList_.Count; i++) {
            var layout = ChildLayoutList_[i];
            if (layout != null) {
                layout.Clear();
                DestroyImmediate(layout.gameObject);
            }
        }
        ChildLayoutList_.Clear();
    }

    public Layout AddText(string text, int fontSize, Color color) {
        if (null == LayoutContainer_) {
            LayoutContainer_ = UIGlobal.CreateNew<sjLayoutContainer>(this.gameObject);
            LayoutContainer_.UpdateAlignment(UIWidget.Pivot.TopLeft);
            LayoutContainer_.gameObject.name = GameObjectName_;
        }

        var script = UIGlobal.CreateNew<sjLabel>(LayoutContainer_.gameObject);
        script.UpdateUI(text, fontSize, color);
        AddLayout(script);
        return script;
    }

    /// <summary>
    /// Same as the first overload, but the width limit is set before UpdateUI so that it already
    /// applies when the text is set.
    /// </summary>
    public Layout AddText(string text, int fontSize, Color color, int maxWidth) {
        if (null == LayoutContainer_) {
            LayoutContainer_ = UIGlobal.CreateNew<sjLayoutContainer>(this.gameObject);
            LayoutContainer_.UpdateAlignment(UIWidget.Pivot.TopLeft);
            LayoutContainer_.gameObject.name = GameObjectName_;
        }

        var script = UIGlobal.CreateNew<sjLabel>(LayoutContainer_.gameObject);
        script.SetMaxWidth(maxWidth);
        script.UpdateUI(text, fontSize, color);
        AddLayout(script);
        return script;
    }

    public Layout GetLayoutContainer() {
        if (null == LayoutContainer_) {
            LayoutContainer_ = UIGlobal.CreateNew<sjLayoutContainer>(this.gameObject);
            LayoutContainer_.UpdateAlignment(UIWidget.Pivot.TopLeft);
            LayoutContainer_.gameObject.name = GameObjectName_;
        }

        return LayoutContainer_;
    }

    public virtual void AddLayout(Layout layout) {

    }

    /// <summary>
    /// Grid-style variant that routes the label to AddLayout(nRow, nColumn, ...). The base version
    /// of that is empty, so here the label is created but not placed or recorded.
    /// </summary>
    public virtual Layout AddText(int nRow, int nColumn, string text, int fontSize, Color color) {
        if (null == LayoutContainer_) {
            LayoutContainer_ = UIGlobal.CreateNew<sjLayoutContainer>(this.gameObject);
            LayoutContainer_.UpdateAlignment(UIWidget.Pivot.TopLeft);
            LayoutContainer_.gameObject.name = GameObjectName_;
        }

        var script = UIGlobal.CreateNew<sjLabel>(LayoutContainer_.gameObject);
        script.UpdateUI(text, fontSize, color);
        AddLayout(nRow, nColumn, script);
        return script;
    }

    public virtual void AddLayout(int nRow, int nColumn, Layout layout) {
    }

    /// <summary>
    /// Forwards the pivot to every child. Unlike Clear, this assumes no entry is null.
    /// </summary>
    public virtual void UpdateAlignment(UIWidget.Pivot pivot) {
        for (int i = 0; i < ChildLayoutList_.Count; i++) {
            var obj = ChildLayoutList_[i];
            obj.UpdateAlignment(pivot);
        }

    }

    /// <summary>
    /// Turns a pivot into the starting offsets for stacking children, from the current Width_ and
    /// Height_. For example, with Width_ 200 and Height_ 80, Center gives xOffset_ -100 and
    /// yOffset_ 40. Integer division truncates, so a width of 201 also gives -100. A pivot outside
    /// these cases leaves both offsets unchanged.
    /// </summary>
    protected void ReCalOffset(UIWidget.Pivot pivot) {
        UIWidget.Pivot p = pivot;
        switch (p) {
            case UIWidget.Pivot.TopLeft:
                xOffset_ = 0;
                yOffset_ = 0;
                break;
            case UIWidget.Pivot.Top:
                xOffset_ = -Width_ / 2;
                yOffset_ = 0;
                break;
            case UIWidget.Pivot.TopRight:
                xOffset_ = -Width_;
                yOffset_ = 0;
                break;
            case UIWidget.Pivot.Left:
                xOffset_ = 0;
                yOffset_ = Height_ / 2;
                break;
            case UIWidget.Pivot.Center:
                xOffset_ = -Width_ / 2;
                yOffset_ = Height_ / 2;
                break;
            case UIWidget.Pivot.Right:
                xOffset_ = -Width_;
                yOffset_ = Height_ / 2;
                break;
            case UIWidget.Pivot.BottomLeft:
                xOffset_ = 0;
                yOffset_ = Height_;
                break;
            case UIWidget.Pivot.Bottom:
                xOffset_ = -Width_ / 2;
                yOffset_ = Height_;
                break;
            case UIWidget.Pivot.BottomRight:
                xOffset_ = 0 - Width_;
                yOffset_ = Height_;
                break;
        }
    }
}
