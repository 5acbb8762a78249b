/*
 * Shop window with two tabs, items and gold, each backed by its own sjScrollView of ShopListItem
 * rows inside one UIGrid. Both lists are filled in OnShow. Switching tabs only springs the grid
 * sideways to bring the chosen list into view, and CurShopType_ records which list is showing.
 * Dispatcher events refresh the current list or the gold label, or switch to the gold tab; they
 * are added in OnRegEvent and removed in OnUnregEvent. The guide system addresses the gold tab,
 * the first eight item rows and the back button by ids 5001 to 5010.
 */
using UnityEngine;
using System.Collections;

public class ShopPanel : UIPanelBehaviour 
{
	GameObject CenterAnchor_;
	GameObject BtnBack_;
	GameObject TweenContainer_;			//动画容器,从这个节点开始播放打开的飞入动画

	GameObject TabBtnContainer_;
	sjTabBtnGroup TabBtnGroup_;
	
	UILabel PlayerGoldCount_;			//玩家身上的钱

	UIGrid ListGrid_;					//2个列表的Grid,用于左右滑动
	GameObject ItemListContainer_;		//ScrollView的容器
	sjScrollView ItemScrollView_;		//ScrollView组件
	GameObject GoldListContainer_;
	sjScrollView GoldScrollView_;

	/// <summary>
	/// Records which list the grid is sprung to. Only OnShow and PlayTabClickTween assign it.
	/// </summary>
	ShopType CurShopType_;

	protected override void OnAwake()
	{
		CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
		BtnBack_ = CenterAnchor_.transform.FindChild("Btn_Close").gameObject;
		TweenContainer_ = CenterAnchor_.transform.FindChild("TweenContainer").gameObject;

		TabBtnContainer_ = TweenContainer_.transform.FindChild("TabBtnContainer").gameObject;
		TabBtnGroup_ = TabBtnContainer_.AddComponent<sjTabBtnGroup>();

		// Tab logic types are ShopType values cast to int, and OnClickTabBtn casts them back.
		TabBtnGroup_.AddBtn(EnvVariablesMgr.Instance.GetGameString(1053),(int)ShopType.Item,OnClickTabBtn);
		TabBtnGroup_.AddBtn(EnvVariablesMgr.Instance.GetGameString(1054),(int)ShopType.Gold,OnClickTabBtn);

		PlayerGoldCount_ = TweenContainer_.transform.FindChild("Gold/GoldDi/Value").GetComponent<UILabel>();

		ListGrid_ = TweenContainer_.transform.FindChild("ListGrid").GetComponent<UIGrid>();

		InitScrollView();
		
		UIEventListener.Get(BtnBack_).onClick = OnClickBack;

		GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_ShopPanel,BtnBack_);

		// The gold tab is also registered so the guide can point at it.
		sjTabBtn tab = this.TabBtnGroup_.GetTabBtnObj((int)ShopType.Gold);
		GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ShopPanel_TabMoney, tab.gameObject);

	}

	void InitScrollView()
	{
		ItemListContainer_ = ListGrid_.transform.FindChild("ItemListContainer").gameObject;
		ItemScrollView_ = UIGlobal.CreateNew<sjScrollView>(ItemListContainer_);
		SetScrollviewSize(ItemScrollView_);

		GoldListContainer_ = ListGrid_.transform.FindChild("GoldListContainer").gameObject;
		GoldScrollView_= UIGlobal.CreateNew<sjScrollView>(GoldListContainer_);
		SetScrollviewSize(GoldScrollView_);
	}

	void SetScrollviewSize(sjScrollView scrollview)
	{
		// Both lists share one layout: one column, a border of 20, 10, 0, 0, and 10 units between
		// rows. AdjustSize is called last.
		scrollview.InitVScrollView_ColumnNum(1);
		scrollview.InitBorder(20,10,0,0);
		scrollview.InitVSpace(10);
		
		scrollview.AdjustSize();
	}
	
	void OnClickBack(GameObject go)
	{	
		UIGlobal.PlayUISound("SFX_Button01");

		UIManager.OnCloseWindow<ShopPanel>();
	}

	void ClosePanel()
	{
		UIManager.OnCloseWindow<ShopPanel>();
	}
	
	protected override void OnUpdate()
	{
	}
	
	protected override IEnumerator OnStart()
	{
		yield break;
	}


	//点击导航页签
	public void OnClickTabBtn(GameObject go)
	{
		UIGlobal.PlayUISound("SFX_Button01");

		sjTabBtn btn = go.GetComponent<sjTabBtn>();
		if(btn != null)
		{
			// LogicType holds the int given to AddBtn, so it maps back to a ShopType.
			ShopType shopType = (ShopType)btn.LogicType;
			if(shopType != CurShopType_)	//现在的类型不是需要显示的类型,才会尝试播放动画
			{
				PlayTabClickTween(shopType);
				
				// The tween call above has already updated CurShopType_, so the highlight follows
				// the new tab.
				TabBtnGroup_.UpdateTabBtnState((int)shopType);
			}
		}
	}
	//点击标签后,播放动画
	void PlayTabClickTween(ShopType shopType)
	{
		if(CurShopType_ != shopType)	//现在的类型不是需要显示的类型,才会尝试播放动画
		{
			// Item keeps the grid at x 0. Any other type moves it to x -640 and keeps y and z,
			// bringing the second container into view.
			float xTo = (shopType==ShopType.Item) ? 0 : -640;

			Vector3 pos = ListGrid_.transform.localPosition;

			//抽出去
			SpringPanel.Begin(ListGrid_.gameObject,new Vector3(xTo,pos.y,pos.z),13);
			
			// Updated as soon as the spring starts, not when it settles, so a second click during
			// the motion is compared against the new type.
			CurShopType_ = shopType;
		}
	}

	//根据当前显示类型,更新UI
	void UpdateUI(ShopType shopType,bool bReset)
	{
		// Highlights CurShopType_, not the shopType being filled. Filling the gold list during
		// OnShow therefore leaves the item tab selected.
		TabBtnGroup_.UpdateTabBtnState((int)CurShopType_);

		//玩家身上的金钱
		UpdatePlayerGoldCount();

		//根据类型更新列表
		UpdateScrollViewList(shopType,bReset);
	}

	//玩家身上的金钱
	void UpdatePlayerGoldCount()
	{
		PlayerGoldCount_.text = Player.Instance.GetMoney().ToString();
	}

	//刷新商店列表
	void UpdateScrollViewList(ShopType shopType,bool bReset)
	{
		//从玩家身上获取相应数据
		var commodityDataList = Player.Instance.CommodityDataMgr.GetDataListByShopType(shopType);

		//获取相应ScrollView
		sjScrollView scrollView = GetScrollViewByShopType(shopType);
	
		//把数据传给ScrollView,让他管理
		if(bReset)
		{
			// A reset clears the list and re-adds one row for every entry in the current data.
			scrollView.Reset();
			for(int i=0;i < commodityDataList.Count ;i++)
			{
				scrollView.Add<ShopListItem>(commodityDataList[i]);
			}
		}
		else
		{
			// Without a reset, the list is prepared for an update and refilled from fresh data,
			// and then UpdateCurListItemData applies the new data. ProcUpdateItemList takes this
			// path.
			scrollView.ResetForUpdateCurListData();
			for(int i=0;i < commodityDataList.Count ;i++)
			{
				scrollView.Add<ShopListItem>(commodityDataList[i]);
			}
			scrollView.UpdateCurListItemData();
		}
	}

	sjScrollView GetScrollViewByShopType(ShopType shopType)
	{
		// Any type other than Item maps to the gold list.
		return shopType ==ShopType.Item?ItemScrollView_:GoldScrollView_;
	}
	
	protected override void OnBeginDestroy()
	{
	}
	
	protected override void OnShow(params object[] args)
	{	
		CurShopType_ = ShopType.Item;

		// Both lists are filled on every show, so either tab is ready without a rebuild.
		// CurShopType_ is set first so that neither call moves the highlight away from the item
		// tab.
		UpdateUI(ShopType.Item,true);
		UpdateUI(ShopType.Gold,true);

		// Flags the grid to reposition its two containers after they have been filled.
		this.ListGrid_.repositionNow = true;
	}
	void ChangeToGoldList()
	{
		// Presses the second tab button through the normal click path, so the same guard and tween
		// apply.
		this.OnClickTabBtn(this.TabBtnGroup_.GetBtnList()[1].gameObject);
	}
	protected override void OnReShow()
	{
	}

	protected override void OnClose()
	{
	}
	
	protected override void OnRegEvent()
	{
		//商店商品列表有更新,从新拉取数据刷新UI
		dordetec.EventDispatcher.AddEventListener("ShopPanel.ChangeToGoldList", ChangeToGoldList);
		dordetec.EventDispatcher.AddEventListener("ShopPanel.ProcUpdateItemList",ProcUpdateItemList);
		
		//金钱更新
		dordetec.EventDispatcher.AddEventListener("ShopPanel.ProcUpdateMoney",ProcUpdateMoney);
	}
	
	protected override void OnUnregEvent()
	{
		// Each name is removed with the same handler that OnRegEvent added it with.
		dordetec.EventDispatcher.RemoveEventListener("ShopPanel.ProcUpdateItemList",ProcUpdateItemList);
		dordetec.EventDispatcher.RemoveEventListener("ShopPanel.ProcUpdateMoney",ProcUpdateMoney);
		dordetec.EventDispatcher.RemoveEventListener("ShopPanel.ChangeToGoldList", ChangeToGoldList);
	}

	void ProcUpdateItemList()
	{
		//更新手机上的已购道具数量,和列表
		UpdateUI(CurShopType_,false);
	}

	void ProcUpdateMoney()
	{
		UpdatePlayerGoldCount();
	}
	/// <summary>
	/// 引导时获取引导组件
	/// </summary>
	/// <returns>The guide component by I.</returns>
	/// <param name="id">Identifier.</param>
	public GameObject GetGuideComponentByID(int id)
	{
		// Id 5001 returns the second tab button.
		if(id==5001)
		{
			return this.TabBtnGroup_.GetBtnList()[1].gameObject;
		}
		else if(id >=5002 && id <=5009)
		{
			// Ids 5002 to 5009 map to item-list rows 0 to 7; for example, 5005 is row 3. When no
			// row object comes back, the method returns null.
			GameObject go = this.ItemScrollView_.GetItemObjByIndex<ShopListItem>(id-5002);
			if(go != null)
			{
				ShopListItem item = go.GetComponent<ShopListItem>();
				return item.GetPurchaseBtn();
			}
			return null;
		}
		if(id==5010)
		{
			return this.BtnBack_;
		}
		return null;
	}
	
	public void OnClickComponentEvent(int id)
	{
		if(id == 5001)
		{
			// Uses the normal tab click, so nothing happens if the gold list is already showing.
			this.OnClickTabBtn(TabBtnGroup_.GetTabBtnObj((int)ShopType.Gold).gameObject);	
		}
		else if( id >= 5002 &&  id <= 5009)
		{
			GameObject go = this.ItemScrollView_.GetItemObjByIndex<ShopListItem>(id-5002);
			if(go != null)
			{
				ShopListItem item = go.GetComponent<ShopListItem>();
				// Passes the buy button itself, which is the parent of the guide target.
				item.OnClickBuy(item.GetPurchaseBtn().transform.parent.gameObject);	

			}
		}
		else if( id == 5010) 
		{
			OnClickBack(BtnBack_);
		}
	}
	public void MoveItemeToScreen(int id)
	{
		UIPanel panel  = this.ItemScrollView_.GetComponent<UIPanel>();
		// Ids 5006 to 5009 (rows 4 to 7) move the item panel up 609 units and shift its clip
		// region by -609, so those lower rows fall inside the visible area. Any other id puts both
		// back at 0.
		if(id >= 5006 && id <= 5009)
		{
			panel.transform.localPosition = new Vector3(0,609,0);
			panel.baseClipRegion = new Vector4(0,-609,panel.baseClipRegion.z,panel.baseClipRegion.w);

		}
		else
		{
			panel.transform.localPosition = new Vector3(0,0,0);
			panel.baseClipRegion = new Vector4(0,0,panel.baseClipRegion.z,panel.baseClipRegion.w);
		}

	}

}
