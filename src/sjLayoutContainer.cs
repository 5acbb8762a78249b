/*
 * Wraps the UIWidget on its own GameObject. Resizing, pivot changes and positioning all act on
 * that widget, and a pivot change also moves it back to the local origin.
 */
using UnityEngine;

public class sjLayoutContainer : Layout {

    private UIWidget Container_ = null;

    void Awake() {
        this.Container_ = this.gameObject.GetComponent<UIWidget>();
    }

    /// <summary>
    /// Container_ is assigned in Awake, so this works only after Awake has run.
    /// </summary>
    public void Resize(int width, int height) {
        Container_.width = width;
        Container_.height = height;
    }

    public override void UpdateAlignment(UIWidget.Pivot pivot) {
        Container_.pivot = pivot;
        Container_.transform.localPosition = new Vector3(0, 0, 0);
    }

    public override void UpdatePosition(Vector3 pos) {
        Container_.transform.localPosition = pos;
    }
}
