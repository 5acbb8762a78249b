/*
 * Floating text item that TipsPanel.PlayTextAnim creates under TagPos. PlayText fills the label
 * and plays the object's UIPlayTween. When the tween finishes it calls Dispose, which waits 0.1 s,
 * destroys the item and asks the panel to close.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 提示信息界面的滚动文字类
/// </summary>
public class TipsTextItem : MonoBehaviour
{
    private UILabel InfoLb_;
    private string Text_;

    void Awake()
    {
        InfoLb_ = transform.Find("LbInfo").GetComponent<UILabel>();
        Text_ = string.Empty;
    }

    public void PlayText(string text)
    {
        Text_ = text;
        InfoLb_.text = Text_;
        UIPlayTween uiAnim = gameObject.GetComponent<UIPlayTween>();
        EventDelegate cb = new EventDelegate(this, "Dispose");
        uiAnim.onFinished.Add(cb);
        uiAnim.Play(true);
    }

    public void Dispose()
    {
        StartCoroutine(DelayDestroy());
    }

    public IEnumerator DelayDestroy()
    {
        yield return new WaitForSeconds(0.1f);
        // The item is destroyed immediately, so TryToClose no longer counts it.
        DestroyImmediate(gameObject);

        TipsPanel.Instance.TryToClose();
    }
}
