/*
 * One row of the shop list. It shows an icon with the owned count, a description and a price for
 * the CommodityData passed to UpdateUI. The buy button branches on commodity type: Item rows open
 * PurchasePanel with the same data, and Gem rows start a real-money payment through the SDK chosen
 * in SDKManager. Awake must run before UpdateUI, because UpdateUI writes to the widgets Awake
 * caches.
 */
using UnityEngine;
using pb;

public class ShopListItem : sjScrollViewListItem 
{
	GameObject ItemIconContainer_;

	ItemIcon ItemIcon_;
	UILabel Desc_;
	
	UILabel Cost_;
	UISprite CostBG_;
	GameObject BtnBuy_;

	CommodityData Data_;

	void Awake()
	{
		ItemIconContainer_ = transform.FindChild("ItemIconContainer").gameObject;
		ItemIcon_ = UIGlobal.CreateNew<ItemIcon>(ItemIconContainer_);

		Desc_ = transform.FindChild("Desc").GetComponent<UILabel>();

		Cost_ = transform.FindChild("CostDi/CostGold/Value").GetComponent<UILabel>();
		CostBG_ = transform.FindChild("CostDi/CostGold").GetComponent<UISprite>();
		BtnBuy_ = transform.FindChild("BuyButton").gameObject;

		UIEventListener.Get(BtnBuy_).onClick = OnClickBuy;
	}

	public void OnClickBuy(GameObject go)
	{
		UIGlobal.PlayUISound("SFX_Button01");

		// Types other than Item and Gem match neither branch, so the click only plays a sound.
		if(Data_.GetCommodityType() == e_CommodityType.Item)
		{
			//弹出购买面板
			UIManager.OnShowWindow<PurchasePanel>(UIWindowShowMode.DoNothing_SecondWindow,Data_);
		}
		else if(Data_.GetCommodityType() == e_CommodityType.Gem)
		{
			//直接购买
			BuyRMBItem(Data_.GetItemTypeID(),Data_.GetProductID());
		}

	}

	public override void UpdateUI (params object[] args)
	{
		Data_ = (CommodityData)args[0];

		//道具
		if(Data_.GetCommodityType() == e_CommodityType.Item)
		{
			// Item rows show the price on the icon_jinbi sprite; Gem rows use icon_jinbi01.
			CostBG_.spriteName = "icon_jinbi";
			
			ItemType itemtype = DataConfigMgr.Instance.GetItemType(Data_.GetItemTypeID());
			if(itemtype != null)
			{
				int itemCount = Player.Instance.ItemDataMgr.GetItemCount(Data_.GetItemTypeID());
				
				ItemIcon_.UpdateCommonUI(itemtype.Icon,itemCount);
				
				Desc_.text = itemtype.Des;
			}
			else
			{
				// With no config entry, the icon is left unchanged and the description falls back
				// to the commodity name.
				GameLog.LogError("道具["+Data_.GetItemTypeID()+"]在Itemtype表中不存在");
				
				Desc_.text = Data_.GetName();
			}
		}
		//钻石
		else if(Data_.GetCommodityType() == e_CommodityType.Gem)
		{
			//人民币
			int itemCount = Player.Instance.ItemDataMgr.GetItemCount(Data_.GetItemTypeID());
			// Gem rows take their icon from the commodity itself, so the icon is set even when the
			// item type table has no entry.
			ItemIcon_.UpdateCommonUI(Data_.GetIcon(),itemCount);
			
			CostBG_.spriteName = "icon_jinbi01";
			
			ItemType itemtype = DataConfigMgr.Instance.GetItemType(Data_.GetItemTypeID());
			if(itemtype != null)
			{
				Desc_.text = itemtype.Des;
			}
			else
			{
				Desc_.text = Data_.GetName();
			}
		}
		// Runs for every type, so the price is shown even when neither branch matched.
		Cost_.text =Data_.GetPrice().ToString();
	}

	//购买RMB道具
	public void BuyRMBItem(int itemtypeID,string productID)
	{
		//IOSAPPLE
		if(SDKManager.Instance.SDK == SDKManager.e_SDK.IOS_APPLE)
		{
			// Apple purchases are handed to IOSBuyer with only the item type id and the product
			// id.
			BuyIOSRMBItem(itemtypeID,productID);
		}
		else if (SDKManager.Instance.SDK == SDKManager.e_SDK.ANDR_UC)
		{
			//UC
			float amount = Data_.GetPrice();
			int payway = 0;
			string roleId = Player.Instance.GetOID();
			string roleName = Player.Instance.GetName();
			string grade = Player.Instance.GetLev().ToString();
			ServerInfo defaultServer = LoginManager.Instance.GetDefaultServer();
			// The notify URL uses the default server's address and
			// RuntimeSetting.UCPayNotifyUrlPort. It falls back to a fixed local host when
			// LoginManager returns no default server.
			string addr = "127.0.0.1";
			if(defaultServer!=null)
				addr = defaultServer.Addr;
			string notifyUrl = "http://"+addr+":"+RuntimeSetting.UCPayNotifyUrlPort+"/UCPay";
			string productId = Data_.GetProductID();
			GameLog.Log("Buy ===>>"+"[amount]"+amount+"  [roleid]"+roleId+"  [roleName]"+roleName+"  [grade]"+grade+"  [notifyUrl]"+notifyUrl);
			UCGameSdk.pay(false,amount,payway,roleId,roleName,grade,productId,notifyUrl);
		}

		// Shown for every SDK value, including any that neither branch above handles.
		UIManager.OnShowWindow<WaitingPanel>(UIWindowShowMode.DoNothing_SecondWindow);
	}

	//购买IOS
	public void BuyIOSRMBItem(int itemtypeID,string productID)
	{
        IOSBuyer.Instance.BuyItem(itemtypeID,productID);
	}

	void Start()
	{
	}

	void Update()
	{
	}

	public GameObject GetPurchaseBtn()
	{
		// Returns the Background child of the buy button. ShopPanel passes that child's parent,
		// the button itself, back into OnClickBuy.
		return this.BtnBuy_.transform.FindChild("Background").gameObject;
	}
}
