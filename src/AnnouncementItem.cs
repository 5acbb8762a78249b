/*
 * Builds one announcement entry whose height follows its content. Awake caches the title, time,
 * description and bottom-line widgets, attaches a RichTextProcessing to the time and description
 * containers, and empties their labels. UpdateUI sets the title, runs both rich-text layouts as
 * coroutines and waits for them, then starts ResetHeight, which sums the four section heights into
 * the root widget. GetHeight reads that root height, so it only reflects new content after
 * UpdateUI has finished.
 */
using System.Collections;
using UnityEngine;

public class AnnouncementItem : MonoBehaviour
{
	#region for ui
	// container
	private UIWidget TitleContainer_;
	private UILabel Title_;

	// 活动详情
	private UIWidget TimeContainer_;
	private RichTextProcessing Time_;
	private UILabel TimeTip_;

	private RichTextProcessing Desc_;
	private UILabel DescTip_;

	private UIWidget Container_;
	private UIWidget BottomLine_;

	// Use this for initialization
	void Awake()
	{
		TitleContainer_ = transform.FindChild("TitleContainer").GetComponent<UIWidget>();
		Title_ = transform.FindChild("TitleContainer/Text").GetComponent<UILabel>();

		// 活动详情
		TimeContainer_ = transform.FindChild("TimeContainer").GetComponent<UIWidget>();
		Time_ = TimeContainer_.gameObject.AddComponent<RichTextProcessing>();
		// TimeTip_ is the UILabel on the same object that Time_ was just added to.
		TimeTip_ = transform.FindChild("TimeContainer").GetComponent<UILabel>();
		TimeTip_.text = string.Empty;

		GameObject go = transform.FindChild("DescContainer").gameObject;
		Desc_ = go.AddComponent<RichTextProcessing>();
		DescTip_ = go.GetComponent<UILabel>();
		DescTip_.text = string.Empty;

		Container_ = transform.GetComponent<UIWidget>();
		BottomLine_ = transform.FindChild("BottomLine").GetComponent<UIWidget>();
	}

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	public IEnumerator UpdateUI(AnnouncementData data)
	{
		Title_.text = data.GetName();

		string strTime = data.GetActivityTime();
		// Each StartCoroutine runs until its first yield before returning, so both layouts are
		// awaited before ResetHeight reads their heights.
		Coroutine timeCo = StartCoroutine(Time_.ShowStr(strTime, false));
		Coroutine descCo = StartCoroutine(Desc_.ShowStr(data.GetContent(), false));
		yield return timeCo;
		yield return descCo;
		StartCoroutine(ResetHeight());
		yield break;
	}

	public IEnumerator ResetHeight()
	{
		int nTitleHeight = TitleContainer_.height;
		int nTimeHeight = Time_.GetHeight();
		int nDescHeight = Desc_.GetHeight();
		int nBottomBottomBGHeight = BottomLine_.height;

		// The four section heights are summed, e.g. 40 + 30 + 120 + 10 = 200.
		Container_.height = nTitleHeight + nTimeHeight + nDescHeight + nBottomBottomBGHeight;

		yield break;
	}

	public int GetHeight()
	{
		// Adds 20 to the root height, so a 200-high entry reports 220.
		return Container_.height + 20;
	}
	#endregion
}
