/*
 * Floating item that shows an item icon beside a text, created by TipsPanel.PlayTextWithIcon under
 * TagPos. Its tween's finish callback, Dispose, destroys the item at once and asks the panel to
 * close.
 */
using UnityEngine;

/// <summary>
/// 提示信息界面的滚动文字类
/// </summary>
public class TipsTextWithIcon : MonoBehaviour
{
    private UILabel InfoLb_;
    private string Text_;
    private ItemIcon ItemIcon_;

    void Awake()
    {
        InfoLb_ = transform.FindChild("LbInfo").GetComponent<UILabel>();
        // ItemIcon is added here, so the template itself must not already carry one.
        ItemIcon_ = transform.FindChild("ItemIcon").gameObject.AddComponent<ItemIcon>();
        Text_ = string.Empty;
    }

    public void PlayText(ItemData item, string text)
    {
        Text_ = text;
        ItemIcon_.UpdateUI(item, true);
        InfoLb_.text = Text_;

        int iconSize = 64;
        // Half of the 64-unit icon gives a 32-unit right shift for the label.
        int icon2LabelDistance = iconSize / 2;
        InfoLb_.transform.localPosition = new Vector3(icon2LabelDistance, 0, 0);

        UIPlayTween uiAnim = gameObject.GetComponent<UIPlayTween>();
        EventDelegate cb = new EventDelegate(this, "Dispose");
        uiAnim.onFinished.Add(cb);
        uiAnim.Play(true);
    }

    /// <summary>
    /// TryToClose closes the panel only once no other tip is showing.
    /// </summary>
    public void Dispose()
    {
        DestroyImmediate(gameObject);

        TipsPanel.Instance.TryToClose();
    }
}
