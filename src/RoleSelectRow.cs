/*
 * Lays out one horizontal row of RoleSelectItem children for the role types passed in.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleSelectRow : sjScrollViewListItem {
	private List<RoleSelectItem> ItemList_ = new List<RoleSelectItem>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void ResetUI ()
	{
	}

	public override void UpdateUI (params object[] args)
	{
		//因为这里其实不知道是不是item的count发生了变化,所以先全部destroy掉,重新创建
		for(int i=0; i<ItemList_.Count; ++i)
		{
			DestroyImmediate(ItemList_[i].gameObject);
		}
		ItemList_.Clear();
		List<pb.RoleType> roleTypeList = (List<pb.RoleType>)args[0];
		// A null list leaves the row empty, because the old items are already destroyed.
		if(roleTypeList == null)	return;
		int selectID = (int)args[1];
		// Items sit 190 apart starting at -190, so three roles land at x = -190, 0 and 190.
		float curXPos = -190f;
		for(int i=0; i<roleTypeList.Count; ++i)
		{
			RoleSelectItem item = UIGlobal.CreateNew<RoleSelectItem>(gameObject);
			ItemList_.Add(item);
			item.transform.localPosition = new Vector3(curXPos,0f,0f);
			curXPos += 190f;
			item.UpdateUI(roleTypeList[i],selectID);
		}
	}
}
