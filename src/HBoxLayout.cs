/*
 * Lays children out left to right in a single row. Each child is placed at the running xOffset_ as
 * it is added, and the container widens to fit it. The row is as tall as its tallest child.
 * UpdateAlignment recomputes the starting offset for a new pivot and re-places every child in
 * order.
 */
using UnityEngine;

public class HBoxLayout : Layout
{
	void Awake()
	{
		Parent_ 					= gameObject.GetComponent<UIWidget>();
		if(null == Parent_)
		{
			Parent_					= gameObject.AddComponent<UIWidget>();
			Parent_.pivot 			= UIWidget.Pivot.TopLeft;	
		}
		LayoutContainer_ 			= UIGlobal.CreateNew<sjLayoutContainer>(gameObject);
		LayoutContainer_.UpdateAlignment(UIWidget.Pivot.TopLeft);
		GameObjectName_ 			= "HBoxLayout";
		LayoutContainer_.gameObject.name = "HBoxLayout";
	}
	
	/// <summary>
	/// xOffset_ holds the next child's x. After a child is placed, xOffset_ moves past its width
	/// and Width_ is set, and only then is HSpace_ added. Example: from 0, widths 40 and 60 with an
	/// HSpace_ of 10 give x positions 0 and 50 and a Width_ of 110.
	/// </summary>
	public override void AddLayout (Layout layout)
	{
		ChildLayoutList_.Add(layout);
		layout.UpdatePosition(new Vector3(xOffset_, yOffset_, 0));
		
		xOffset_ 					+= layout.GetWidth();
		if(layout.GetHeight() > Height_)
		{
			Height_ 				= layout.GetHeight();
		}
		Width_ 						= xOffset_;
		LayoutContainer_.Resize(Width_, Height_);
		
		xOffset_ 					+= HSpace_;
	}
	
	/// <summary>
	/// Children are placed starting from the offsets that ReCalOffset leaves in xOffset_ and
	/// yOffset_, each one advancing x by its width plus HSpace_. Width_ and Height_ are not
	/// recomputed.
	/// </summary>
	public override void UpdateAlignment(UIWidget.Pivot pivot)
	{
		ReCalOffset(pivot);
		Parent_.pivot 				= pivot;
		LayoutContainer_.UpdateAlignment(pivot);
		for (int i = 0; i < ChildLayoutList_.Count; i++) {
			Layout layout 			= ChildLayoutList_[i];
			layout.UpdatePosition(new Vector3(xOffset_, yOffset_, 0));
			xOffset_ 				+= layout.GetWidth();
			xOffset_ 				+= HSpace_;
		}
	}
	
	/// <summary>
	/// Moves every child to the same local y, keeping each child's x as read back through
	/// GetPosition.
	/// </summary>
	public void AdjustPosition_Y(float y)
	{
		for (int i = 0; i < ChildLayoutList_.Count; i++) {
			Layout layout 			= ChildLayoutList_[i];
			Vector3 pos 			= layout.GetPosition();
			pos.y					= y;
			layout.UpdatePosition(pos);
		}
	}
	
	public override Vector3 GetPosition ()
	{
		return LayoutContainer_.gameObject.transform.localPosition;
	}
}
