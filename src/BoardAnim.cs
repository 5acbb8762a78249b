/*
 * Moves and enlarges a board object in one timed animation, then passes the object to a
 * caller-supplied handler. Awake attaches the tween components once, PlayAnim configures and
 * starts them, and the finish event routes to AnimFinishedCallBack.
 */
using UnityEngine;

/// <summary>
/// 牌局动画
/// </summary>
public class BoardAnim : MonoBehaviour {

	private UIPlayTween PlayTween_;
	private TweenPosition TweenPos_;
    private TweenScale TweenScale_;
    private System.Action<GameObject> FinishHanfler_;
    //动画组，主要是为了在执行动画的时候锁住ui
    private int Group_;

	// Use this for initialization
	void Awake () 
	{
		PlayTween_ = gameObject.AddComponent<UIPlayTween>();
		TweenPos_ = gameObject.AddComponent<TweenPosition>();
        TweenScale_ = gameObject.AddComponent<TweenScale>();
        // The delegate is bound by method name, so renaming AnimFinishedCallBack stops the finish
        // handler from running.
        EventDelegate ed = new EventDelegate(this, "AnimFinishedCallBack");
        PlayTween_.onFinished.Add(ed);
	}

    public void PlayAnim(Vector3 from,Vector3 to,System.Action<GameObject> finishedHandler)
    {
        TweenPos_.worldSpace = true;
        TweenPos_.from = from;
        TweenPos_.to = to;
        TweenPos_.duration = 0.3f;
        TweenPos_.method = UITweener.Method.EaseInOut;
        TweenPos_.delay = 0f;

        TweenScale_.from = new Vector3(1,1,1);
        TweenScale_.to = new Vector3(1.2f,1.2f,1);
        TweenScale_.duration = 0.3f;

        // All three share Group_, so the play component drives both tweens together.
        TweenPos_.tweenGroup = Group_;
        PlayTween_.tweenGroup = Group_;
        TweenScale_.tweenGroup = Group_;
        //播放
        PlayTween_.Play(true);
        // Each call replaces the previous handler, so only the latest one runs on finish.
        FinishHanfler_ = finishedHandler;
    }

    public void AnimFinishedCallBack()
    {
        if(FinishHanfler_ != null)
        {
            // Scale is reset to 1 only when a handler is set, undoing the 1.2 enlargement.
            gameObject.transform.localScale = new Vector3(1,1,1);
            FinishHanfler_(gameObject);
        }
    }
}
