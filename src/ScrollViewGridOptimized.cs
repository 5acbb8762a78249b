/*
 * Shows a list of DataCount entries with a pool of at most MaxItemCount_ item objects that are
 * reused while the panel scrolls. Awake finds the grid, panel, scroll view and optional center
 * object and picks the axis. Start, which runs after Awake, fixes the two reset thresholds from
 * the panel's position at that moment. InitDataCount fills the pool. After that, every clip move
 * of the panel calls CheckFront and then CheckBehind, and each of these moves at most one item to
 * the opposite end and calls OnShowNextCall(item, dataIndex) so the caller can refill it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ScrollViewGridOptimized : MonoBehaviour
{
	public GameObject ItemPrefab;
	public List<GameObject> ItemList;
	/// <summary>
	/// Called with an item and the data index it should now show, both when an item is created and
	/// when it is reused.
	/// </summary>
	public Action<GameObject, int> OnShowNextCall;

	private UIGrid Grid_;
	private UIPanel Panel_;
	private UIScrollView ScrollView_;
	private GameObject CenterOnChild_;

	private int ItemSpace_;
	//服务器数据的数量
	private int DataCount;

	//当前第一个节点的id
	private int FrontIndex_;
	//当前最后一个几点的Id
	private int BehindIndex_;
	//移出界面后，重置位置的位置信息
	private float ResetFrontPos_;
	private float ResetBehindPos_;
	//实际数量，实际item的数量少于设置的数量时，会以实际数量作为循环数量
	private int RealItemCount_;

	//需要显示的最大数量，比如上下左右可见2个位置，需要加8个，即为2*4+8=16个,需要精准计算
	//其他没在显示中的节点会自动回收
	//如果修改了最大数量，这里额外的数量就不用变了
	private int MaxItemCount_ = 12;
	//额外缓存数，这个跟显示数量有关系，以最小为准
	public int ExItemCountHalf = 1;

	//是否为竖版显示，false为横版
	private bool IsVertical_ = true;

	void Awake()
	{

		if (Grid_ == null)
		{
			Grid_ = transform.FindChild("Grid").GetComponent<UIGrid>();
		}

		// The spacing defaults to the cell height. It is replaced by the cell width below unless
		// the movement is Vertical.
		ItemSpace_ = (int)Grid_.cellHeight;

		//滑动范围
		if (Panel_ == null)
		{
			Panel_ = transform.GetComponent<UIPanel>();
		}
		if (Panel_ != null)
		{
			Panel_.onClipMove = OnPanelMove;

		}
		ScrollView_ = Panel_.transform.GetComponent<UIScrollView>();

		Transform centerTransform = Panel_.transform.FindChild("ScrollViewCenter");
		if (centerTransform != null)
		{
			CenterOnChild_ = centerTransform.gameObject;
		}

		// Every movement mode other than Vertical, including Unrestricted, is treated as
		// horizontal.
		if (ScrollView_.movement != UIScrollView.Movement.Vertical)
		{
			//不是垂直的就是横版
			IsVertical_ = false;
			ItemSpace_ = (int)Grid_.cellWidth;
		}

		ItemList = new List<GameObject>();
		RealItemCount_ = 0;

	}

	void Start()
	{
		//垂直情况下
		if (IsVertical_)
		{
			// Vertical example: panel y 0, view height 400, ItemSpace_ 100, ExItemCountHalf 1,
			// grid y 150 give a front threshold of 0+200+200-150 = 250 and a behind threshold of
			// -550.
			ResetFrontPos_ = Panel_.transform.localPosition.y + Panel_.GetViewSize().y / 2 + (1 + ExItemCountHalf) * ItemSpace_ - Grid_.transform.localPosition.y;
			ResetBehindPos_ = Panel_.transform.localPosition.y - Panel_.GetViewSize().y / 2 - (1 + ExItemCountHalf) * ItemSpace_ - Grid_.transform.localPosition.y;
		}
		else//水平情况下
		{
			ResetFrontPos_ = Panel_.transform.localPosition.x - Panel_.GetViewSize().x / 2 - (1 + ExItemCountHalf) * ItemSpace_ - Grid_.transform.localPosition.x;
			ResetBehindPos_ = Panel_.transform.localPosition.x + Panel_.GetViewSize().x / 2 + (1 + ExItemCountHalf) * ItemSpace_ - Grid_.transform.localPosition.x;
		}
	}

	/// <summary>
	/// Rebuilds the pool for a new count, creating min(MaxItemCount_, count) items. It does not
	/// destroy the existing objects; Reposition does that.
	/// </summary>
	public void InitDataCount(int count)
	{
		DataCount = count;
		ItemList.Clear();
		RealItemCount_ = 0;

		var showCount = Mathf.Min(MaxItemCount_, DataCount);
		for (int i = 0; i < showCount; i++)
		{
			InsertItem();
		}

		Grid_.Reposition();

		FrontIndex_ = 0;
		// This overrides the increments made by InsertItem, so the last shown index is the pool
		// size minus one.
		BehindIndex_ = RealItemCount_ - 1;

		//如果最大显示3个，但只有2个，中间那个就要隐藏，然后系统自动发信息，告知负责中间的那个脚本隐藏中间，这样上下会更明显一些
		UpdateCenterActive(RealItemCount_);
	}

	/// <summary>
	/// Only grows the pool, up to MaxItemCount_. A smaller count keeps the existing items and only
	/// changes the point where recycling stops.
	/// </summary>
	public void UpdateDataCount(int dataCount)
	{

		if (DataCount == dataCount)
		{
			return;
		}

		//只有小于的时候才需要插入
		if (dataCount > DataCount && RealItemCount_ < MaxItemCount_)
		{
			var insertCount = (Mathf.Min(dataCount, MaxItemCount_) - RealItemCount_);
			for (int i = 0; i < insertCount; i++)
			{
				InsertItem();
			}
		}

		DataCount = dataCount;

		Grid_.Reposition();

		//如果最大显示3个，但只有2个，中间那个就要隐藏，然后系统自动发信息，告知负责中间的那个脚本隐藏中间，这样上下会更明显一些
		UpdateCenterActive(Math.Min(DataCount, RealItemCount_));
	}

	private void UpdateCenterActive(int minCount)
	{

		var realCount = Mathf.Min(RealItemCount_, minCount);

		//如果小于，才打开，否则关闭
		if (CenterOnChild_ != null)
		{
			// With cellHeight 100 and panel height 400, the center object stays active for up to 5
			// items (500 < 600) and turns off at 6.
			CenterOnChild_.SetActive(realCount * Grid_.cellHeight < Panel_.height + 2 * Grid_.cellHeight);
		}
	}

	private void InsertItem()
	{

		var item = NGUITools.AddChild(Grid_.gameObject, ItemPrefab);
		item.transform.localPosition = Vector3.zero;
		ItemList.Add(item);

		if (OnShowNextCall != null)
		{
			// The index is read before the increment, so the first item gets data index 0.
			OnShowNextCall(item, RealItemCount_);
		}

		RealItemCount_ += 1;
		BehindIndex_ += 1;
	}

	void OnPanelMove(UIPanel panel)
	{
		if (MaxItemCount_ == 0)
		{
			return;
		}

		if (RealItemCount_ == 0)
		{
			return;
		}

		//只有需要数量大于总数的时候才不需要设置
		if (MaxItemCount_ > RealItemCount_)
		{
			return;
		}

		//不知道为什么panel.clipOffset.x 在拖动的情况下会有问题，下一次拖动的时候，还会回去
		//是跟拖动的时候x坐标变化有关系
		//这边只要判断纵坐标就可以了

		//从后面那往前，刚移到界面可见位置时
		CheckFront();

		//从前面往后，刚移到界面不可见位置时
		CheckBehind();
	}

	//从后面那往前，刚移到界面可见位置时
	private void CheckFront()
	{
		var elementTra = ItemList[FrontIndex_ % RealItemCount_].transform;
		float elementPos = 0;
		bool isInPosition = false;
		if (IsVertical_)
		{
			elementPos = elementTra.localPosition.y + Panel_.transform.localPosition.y;
			//元素在上面多移出移出界外
			if (elementPos > ResetFrontPos_)
			{
				isInPosition = true;
			}
		}
		else
		{
			elementPos = elementTra.localPosition.x + Panel_.transform.localPosition.x;
			//元素在下面多移出移出界外
			if (elementPos < ResetFrontPos_)
			{
				isInPosition = true;
			}
		}

		// The front item has passed the leading threshold. It moves one ItemSpace_ past the last
		// item (below it when vertical, to its right when horizontal) and takes data index
		// BehindIndex_ + 1. With Front 13 and Behind 24, slot 1 goes after slot 0 as index 25,
		// leaving Front 14 and Behind 25.
		if (isInPosition)
		{
			//不会再往前了，就返回
			if (BehindIndex_ >= DataCount - 1)
			{
				return;
			}

			var index = BehindIndex_ % RealItemCount_;
			if (IsVertical_)
			{
				var newVal = ItemList[index].transform.localPosition.y - ItemSpace_;
				elementTra.localPosition = new Vector3(elementTra.localPosition.x, newVal, elementTra.localPosition.z);
			}
			else
			{
				var newVal = ItemList[index].transform.localPosition.x + ItemSpace_;
				elementTra.localPosition = new Vector3(newVal, elementTra.localPosition.y, elementTra.localPosition.z);
			}

			if (OnShowNextCall != null)
			{
				OnShowNextCall(elementTra.gameObject, BehindIndex_ + 1);
			}

			FrontIndex_ += 1;
			BehindIndex_ += 1;
		}
	}

	//从前面往后，刚移到界面不可见位置时
	private void CheckBehind()
	{
		var elementTra = ItemList[BehindIndex_ % RealItemCount_].transform;
		float elementPos = 0;
		bool isOutPosition = false;

		if (IsVertical_)
		{
			elementPos = elementTra.localPosition.y + Panel_.transform.localPosition.y;

			//元素在后面多移出界面超出界外
			if (elementPos < ResetBehindPos_)
			{
				isOutPosition = true;
			}

		}
		else
		{
			elementPos = elementTra.localPosition.x + Panel_.transform.localPosition.x;
			//元素在后面多移出界面超出界外
			if (elementPos > ResetBehindPos_)
			{
				isOutPosition = true;
			}
		}

		if (isOutPosition)
		{
			//不会再往前了，就返回
			if (FrontIndex_ <= 0)
			{
				return;
			}

			var index = FrontIndex_ % RealItemCount_;
			if (IsVertical_)
			{
				var newVal = ItemList[index].transform.localPosition.y + ItemSpace_;
				elementTra.localPosition = new Vector3(elementTra.localPosition.x, newVal, elementTra.localPosition.z);
			}
			else
			{
				var newVal = ItemList[index].transform.localPosition.x - ItemSpace_;
				elementTra.localPosition = new Vector3(newVal, elementTra.localPosition.y, elementTra.localPosition.z);
			}

			if (OnShowNextCall != null)
			{
				OnShowNextCall(elementTra.gameObject, FrontIndex_ - 1);
			}

			BehindIndex_ -= 1;
			FrontIndex_ -= 1;
		}
	}

	/// <summary>
	/// Resets the scroll and destroys every item, leaving an empty pool. InitDataCount must run
	/// again to show anything. Destroy takes effect later in the frame, so SetActive(false) hides
	/// the items at once.
	/// </summary>
	public void Reposition()
	{
		ScrollView_.ResetPosition();
		Panel_.transform.localPosition = Vector3.zero;
		Panel_.clipOffset = Vector2.zero;

		//清空数据
		for (int i = 0; i < ItemList.Count; i++)
		{
			ItemList[i].SetActive(false);
			Destroy(ItemList[i]);
		}

		ItemList.Clear();
		RealItemCount_ = 0;

		FrontIndex_ = 0;
		BehindIndex_ = 0;

		Grid_.Reposition();
	}
}
