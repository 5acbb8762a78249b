/*
 * Lets the player pick a quantity of one commodity and buy it with in-game money. OnAwake caches
 * the widgets under Center_Anchor/BG, creates an ItemIcon and wires the four buttons. OnShow then
 * reads the CommodityData from args[0] and fills in the count, the total cost and the icon. Add
 * and Sub change BuyingNum_ and recompute the total from the unit price. Purchase checks that
 * total against the player's money, then sends the request and closes the panel.
 */
using UnityEngine;
using pb;
using System.Collections;

public class PurchasePanel : UIPanelBehaviour 
{	
	GameObject CenterAnchor_;
	GameObject UITweenContainer_;
	GameObject ItemIconContainer_;
	ItemIcon ItemIcon_;
	GameObject BtnAdd_;
	GameObject BtnSub_;
	UILabel BuyingCount_;
	UILabel SumCost_;
	GameObject BtnOk_;

	
	GameObject BtnClose_;
	
	/// <summary>
	/// Only OnShow sets this field, and every click handler dereferences it, so they rely on OnShow
	/// having run first.
	/// </summary>
	CommodityData Data_;
	/// <summary>
	/// Starts at 1, and Sub never takes it below 1. OnShow does not reset it, so showing the panel
	/// again displays whatever value the field already holds.
	/// </summary>
	int BuyingNum_ = 1;
	
	protected override void OnAwake()
	{
		CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
		UITweenContainer_ = CenterAnchor_.transform.FindChild("BG").gameObject;

		ItemIconContainer_ = UITweenContainer_.transform.FindChild("ItemIconContainer").gameObject;
		ItemIcon_ = UIGlobal.CreateNew<ItemIcon>(ItemIconContainer_);

		BtnAdd_ = UITweenContainer_.transform.FindChild("PurchaseNum/Add").gameObject;
		BtnSub_ = UITweenContainer_.transform.FindChild("PurchaseNum/Sub").gameObject;
		BuyingCount_ = UITweenContainer_.transform.FindChild("PurchaseNum/Value").GetComponent<UILabel>();

		SumCost_ = UITweenContainer_.transform.FindChild("Cost/GoldIcon/Value").GetComponent<UILabel>();

		BtnOk_ = UITweenContainer_.transform.FindChild("Btn_Ok").gameObject;
		BtnClose_ = UITweenContainer_.transform.FindChild("Btn_Close").gameObject;

		UIEventListener.Get(BtnAdd_).onClick = OnClickAdd;
		UIEventListener.Get(BtnSub_).onClick = OnClickSub;
		UIEventListener.Get(BtnOk_).onClick = OnClickPurchase;
		UIEventListener.Get(BtnClose_).onClick = OnClickBtnClose;

		// Registers the close button as this panel's guide target.
		GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_PurchasePanel, BtnClose_);
	}

	void OnClickAdd(GameObject go)
	{
		UIGlobal.PlayUISound("SFX_Button01");

		this.BuyingNum_ ++;
		this.BuyingCount_.text = this.BuyingNum_.ToString();

		// The total is count times unit price; a price of 50 with a count of 3 shows 150.
		this.SumCost_.text = (this.BuyingNum_ * Data_.GetPrice ()).ToString ();
	}

	void OnClickSub(GameObject go)
	{
		UIGlobal.PlayUISound("SFX_Button01");

		// At 1 the click only plays the sound, which keeps the quantity at one or more.
		if (this.BuyingNum_ == 1)
			return;
		
		this.BuyingNum_ --;
		this.BuyingCount_.text = this.BuyingNum_.ToString();
		
		this.SumCost_.text = (BuyingNum_ * Data_.GetPrice ()).ToString ();
	}

	void OnClickPurchase(GameObject go)
	{
		UIGlobal.PlayUISound("SFX_Button01");

		//计算花费是否超过玩家钱数
		int cost = BuyingNum_ * Data_.GetPrice();
		// With a price of 50 and 3 units the cost is 150. If the player holds 120, a tip appears
		// and the panel stays open with nothing sent.
		if(cost > Player.Instance.GetMoney())
		{
			Tips.Text(EnvVariablesMgr.Instance.GetGameString(1048));
			return;
		}
		
		// Sends the commodity id and quantity. No money is deducted locally here.
		Player.Instance.SendMsg_C2GSPurchaseItem(Data_.GetID(),this.BuyingNum_);

		UIManager.OnCloseWindow<PurchasePanel>();
	}

	void OnClickBtnClose(GameObject go)
	{
		UIGlobal.PlayUISound("SFX_Button01");

		UIManager.OnCloseWindow<PurchasePanel>();
	}
	
	protected override void OnUpdate()
	{
	}
	
	protected override IEnumerator OnStart()
	{
		yield break;
	}

	/// <summary>
	/// Starts the BG container at 0.8 scale and 200 units up, then tweens its scale and local
	/// position back to one and zero over one second.
	/// </summary>
	void PlayUIOpenTween()
	{
		UITweenContainer_.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		UITweenContainer_.transform.localPosition = new Vector3(0,200,0);

		iTween.ScaleTo(UITweenContainer_,iTween.Hash("scale",Vector3.one,"time",1f,"easytype",iTween.EaseType.easeInOutQuad));
		iTween.MoveTo(UITweenContainer_,iTween.Hash("position",Vector3.zero,"time",1f,"islocal",true,"easytype",iTween.EaseType.easeInOutQuad));
	}
	
	protected override void OnBeginDestroy()
	{
	}
	
	protected override void OnShow(params object[] args)
	{
		// args[0] must be a CommodityData. A missing or different argument throws before anything
		// is shown.
		Data_ = (CommodityData)args[0];

		this.BuyingCount_.text = BuyingNum_.ToString();
		this.SumCost_.text = (Data_.GetPrice () * BuyingNum_).ToString ();

		ItemType itemType = DataConfigMgr.Instance.GetItemType(Data_.GetItemTypeID());
		// If the item type is missing from the config table, an error is logged and the icon keeps
		// whatever it showed before.
		if(itemType != null)
		{
			int itemCount = Player.Instance.ItemDataMgr.GetItemCount(Data_.GetItemTypeID());
			ItemIcon_.UpdateCommonUI(itemType.Icon,itemCount);
		}
		else
		{
			GameLog.LogError("道具["+Data_.GetItemTypeID()+"]在Itemtype表中不存在");
		}
	}

	/// <summary>
	/// 引导时获取引导组件
	/// </summary>
	/// <returns>The guide component by I.</returns>
	/// <param name="id">Identifier.</param>
	public GameObject GetGuideComponentByID(int id)
	{
		// Only id 6001 maps to a widget, the OK button; every other id returns null.
		if(id==6001)
		{
			return this.BtnOk_;
		}
		return null;
	}
	
	public void OnClickComponentEvent(int id)
	{
		if(id == 6001)
		{
			Debug.LogError("购买");
			// Goes through the same purchase path as a real click, including the money check.
			OnClickPurchase(this.BtnOk_);
		}
	}
	
	protected override void OnReShow()
	{
	}

	protected override void OnClose()
	{
	}
	
	protected override void OnRegEvent()
	{
	}
	
	protected override void OnUnregEvent()
	{
	}
}
