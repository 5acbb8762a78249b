/*
 * Pools tab buttons under a left-pivoted container. ResetBtnStatus rewinds the cursor, and AddBtn
 * fills pooled slots or creates new ones, placing new tabs 163 units apart. AdjustSize can later
 * repack the visible tabs. Tabs are matched by LogicType for check state and tip updates.
 */
using UnityEngine;
using System.Collections.Generic;

public class sjTabBtnGroup : MonoBehaviour {
	UIWidget Container_;
	float xOffset;
	float yOffset;
	List<sjTabBtn> BtnList_ = new List<sjTabBtn>();
	int CurIndex_;
	// Use this for initialization
	void Awake () {
		Container_ = gameObject.GetComponent<UIWidget>();
		Container_.pivot = UIWidget.Pivot.Left;
	}
	
	/// <summary>
	/// Rewinds placement so the next new AddBtn reuses slot 0. LogicType values are kept, so a
	/// later AddBtn with the same key returns that tab without new text, position or handler.
	/// </summary>
	public void ResetBtnStatus(bool bActive)
	{
		for (int i=0;i<BtnList_.Count;i++)
		{
			BtnList_[i].gameObject.SetActive(bActive);
		}
		xOffset 			= 0;
		yOffset 			= 0;
		CurIndex_ 			= 0;
	}
	
	/// <summary>
	/// A tab that already has this logicType is shown again and returned, and CurIndex_ moves past
	/// it. Otherwise the pooled tab at CurIndex_ is reused or a new one is created.
	/// </summary>
	public sjTabBtn AddBtn(string text, int logicType, UIEventListener.VoidDelegate click)
	{
		int i = 0;
		for (i = 0; i < BtnList_.Count; i++) 
		{
			if(BtnList_[i].LogicType == logicType)
			{
				BtnList_[i].gameObject.SetActive(true);
				CurIndex_ = Mathf.Max(CurIndex_, i + 1);
				return BtnList_[i];
			}
		}
		
		sjTabBtn btn 											= GetTabBtnObj(CurIndex_);
		btn.gameObject.SetActive(true);
		btn.SetText(text);
		btn.SetLabelSize();
		btn.LogicType = logicType;
		btn.gameObject.transform.localPosition 	= new Vector3(xOffset, yOffset, 0);
		// Uses a fixed 163-unit step; tab widths are not read.
		xOffset += 163;
		btn.ShowTipState(false);
		// This assignment replaces any handler left from an earlier use of this pooled tab.
		UIEventListener.Get(btn.gameObject).onClick = click;
		CurIndex_++;
		return btn;
	}
	
	/// <summary>
	/// Repacks the active tabs at a 130-unit step, narrower than AddBtn's 163, so the third visible
	/// tab moves to x 260.
	/// </summary>
	public void AdjustSize()
	{
		xOffset 			                    = 0;
		yOffset 			                    = 0;
		int index 			                    = 0;
		for (int i = 0; i < BtnList_.Count; i++) {
			sjTabBtn btn 						= BtnList_[i];
			if(btn.gameObject.activeSelf == false)
				continue;
			btn.gameObject.transform.localPosition = new Vector3(xOffset + index * 130, yOffset, 0);
			index++;
		}
	}
	
	/// <summary>
	/// Returns the pooled tab at nIndex, or appends a new one with its tip cleared.
	/// </summary>
	public sjTabBtn GetTabBtnObj(int nIndex)
	{
		if(nIndex < BtnList_.Count)
		{
			return BtnList_[nIndex];
		}
		
		sjTabBtn btn = UIGlobal.CreateNew<sjTabBtn>(gameObject);
		btn.ShowTipState(false);
		BtnList_.Add(btn);
		
		return btn;
	}
	
	/// <summary>
	/// Checks exactly the tabs whose LogicType matches and unchecks all the others.
	/// </summary>
	public void UpdateTabBtnState(int logicType)
	{
		for (int i=0;i<BtnList_.Count;i++)
		{
			sjTabBtn btn = BtnList_[i];
			if(btn.LogicType == logicType)
			{
				btn.SetCheckState(true);
			}
			else
			{
				btn.SetCheckState(false);
			}
		}
	}
	
	public void UpdateTipState(int logicType,bool bTip)
	{
		for (int i=0;i<BtnList_.Count;i++)
		{
			sjTabBtn btn = BtnList_[i];
			if(btn.LogicType == logicType)
			{
				btn.ShowTipState(bTip);
				break;
			}
		}
	}
	
	public List<sjTabBtn> GetBtnList()
	{
		return BtnList_;
	}
}
