/*
 * Plays a combined slide and grow-in animation on its GameObject and then calls the caller back.
 * Awake attaches a UIPlayTween, a TweenPosition and a TweenScale and hooks AnimFinishedCallBack to
 * the play tween's finish event; PlayAnim configures both tweens and starts them together through
 * their shared tween group.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// 控制滑动/缩放动画。
/// </summary>
public class UIAnim : MonoBehaviour
{
    private UIPlayTween PlayTween_ = null;
    private TweenPosition TweenPos_ = null;
    private TweenScale TweenScale_ = null;
    private Action<GameObject> FinishHanfler_ = null;
    private int Group_ = 0;

    private void Awake()
    {
        PlayTween_ = gameObject.AddComponent<UIPlayTween>();
        TweenPos_ = gameObject.AddComponent<TweenPosition>();
        TweenScale_ = gameObject.AddComponent<TweenScale>();

        // The callback is bound by method name, so renaming AnimFinishedCallBack breaks it without
        // a compile error.
        EventDelegate eDelegate = new EventDelegate(this, "AnimFinishedCallBack");
        PlayTween_.onFinished.Add(eDelegate);
    }

    /// <summary>
    /// 播放动画。
    /// </summary>
    /// <param name="from">起始位置。</param>
    /// <param name="to">目标位置。</param>
    /// <param name="finishedHandler">动画完成时，触发的代理。</param>
    public void PlayAnim(Vector3 from, Vector3 to, Action<GameObject> finishedHandler)
    {
        #region Position
        {
            // 位置，相对于NGUI界面层的坐标。
            TweenPos_.worldSpace = false;
            TweenPos_.from = from;
            TweenPos_.to = to;
            TweenPos_.duration = 0.6f;
            TweenPos_.method = UITweener.Method.EaseInOut;
            TweenPos_.delay = 0.0f;
        }
        #endregion

        #region Scale
        {
            // 缩放。
            TweenScale_.from = new Vector3(0.8f, 0.8f, 1.0f);
            // Scale grows from 80 percent to full size over the same 0.6 seconds as the slide.
            TweenScale_.to = new Vector3(1.0f, 1.0f, 1.0f);
            TweenScale_.duration = 0.6f;
        }
        #endregion

        // All three share Group_, which stays 0, so the play tween drives both tweens as one
        // group.
        TweenPos_.tweenGroup = Group_;
        PlayTween_.tweenGroup = Group_;
        TweenScale_.tweenGroup = Group_;
        PlayTween_.Play(true);

        // Each PlayAnim call replaces the previous handler, so only the latest one fires on the
        // next finish.
        FinishHanfler_ = finishedHandler;
    }

    public void AnimFinishedCallBack()
    {
        // Without a handler nothing happens, including the scale reset.
        if (null != FinishHanfler_)
        {
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);     //解决当初始化动画未播放，直接播放另外一组动画时的问题。
            FinishHanfler_(gameObject);
        }
    }
}
