/*
 * Pools radio buttons under one container and reuses them across rebuilds. ResetBtnStatus hides or
 * shows the whole pool and rewinds the cursor; AddBtn then fills slots in order, creating buttons
 * only when the pool runs out. xOffset and CurIndex_ carry over between AddBtn calls, so a rebuild
 * should begin with ResetBtnStatus. Buttons are matched by LogicType for check state, text and tip
 * updates.
 */
using UnityEngine;
using System.Collections.Generic;

public class sjRadioBtnGroup : MonoBehaviour {
	UIWidget Container_;
	float xOffset;
	float yOffset;
	List<sjRadioBtn> BtnList_ = new List<sjRadioBtn>();
	/// <summary>
	/// Index of the next pooled slot that AddBtn will fill.
	/// </summary>
	int CurIndex_;
	// Use this for initialization
	void Awake () {
		Container_ = gameObject.GetComponent<UIWidget>();
		Container_.pivot = UIWidget.Pivot.TopLeft;
	}
	
	/// <summary>
	/// Rewinds placement so the next new AddBtn reuses slot 0. LogicType values are kept, so a
	/// later AddBtn with a matching key returns the old button as it was.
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
	
	public sjRadioBtn AddBtn(string text, int logicType, UIEventListener.VoidDelegate click)
	{
		// A button that already holds this logicType is shown again and returned, with no new
		// text, position or handler.
		int i = 0;
		for (i = 0; i < BtnList_.Count; i++) 
		{
			if(BtnList_[i].LogicType == logicType)
			{
				BtnList_[i].gameObject.SetActive(true);
				// Moving the cursor past a matched slot keeps the next new entry from taking that
				// slot.
				CurIndex_ = Mathf.Max(CurIndex_, i + 1);
				return BtnList_[i];
			}
		}
		
		sjRadioBtn btn = GetTabBtnObj(CurIndex_);
		btn.gameObject.SetActive(true);
		btn.SetText(text);
		btn.LogicType = logicType;
		btn.gameObject.transform.localPosition = new Vector3(xOffset, yOffset, 0);
		// Each new button is placed after the previous one's width plus a 20-unit gap.
		xOffset += btn.GetWidth()+20;
		btn.SetOnClickEvent(click);
		CurIndex_++;
		return btn;
	}
	
	/// <summary>
	/// Repacks only the active buttons at a fixed 130-unit step and ignores their widths, so the
	/// third visible button lands at x 260.
	/// </summary>
	public void AdjustSize()
	{
		xOffset 			        = 0;
		yOffset 			        = 0;
		int index 			        = 0;
		for (int i = 0; i < BtnList_.Count; i++) {
			sjRadioBtn btn 		    = BtnList_[i];
			if(btn.gameObject.activeSelf == false)
				continue;
			btn.gameObject.transform.localPosition = new Vector3(xOffset + index * 130, yOffset, 0);
			index++;
		}
	}
	
	/// <summary>
	/// Returns the pooled button at nIndex, or appends a new one at the end of the list. The new
	/// button sits at nIndex only when nIndex equals the current count.
	/// </summary>
	public sjRadioBtn GetTabBtnObj(int nIndex)
	{
		if(nIndex < BtnList_.Count)
		{
			return BtnList_[nIndex];
		}
		
		sjRadioBtn btn = UIGlobal.CreateNew<sjRadioBtn>(gameObject);
		
		BtnList_.Add(btn);
		
		return btn;
	}
	
	/// <summary>
	/// Checks every button whose LogicType matches and unchecks all the others.
	/// </summary>
	public void UpdateTabBtnState(int logicType)
	{
		for (int i=0;i<BtnList_.Count;i++)
		{
			sjRadioBtn btn = BtnList_[i];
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
	
	public List<sjRadioBtn> GetBtnList()
	{
		return BtnList_;
	}

	/// <summary>
	/// Only the first matching button is updated.
	/// </summary>
	public void UpdateRadioBtnText(int logicType,string text)
	{
		for (int i=0;i<BtnList_.Count;i++)
		{
			if(BtnList_[i].LogicType == logicType)
			{
				BtnList_[i].SetText(text);
				break;
			}
		}
	}
	
	public void UpdateTipsStatus(int logicType,bool bTip)
	{
		for (int i=0;i<BtnList_.Count;i++)
		{
			sjRadioBtn btn = BtnList_[i];
			if(btn.LogicType == logicType)
			{
				btn.ShowTipState(bTip);
				break;
			}
		}
	}
}
