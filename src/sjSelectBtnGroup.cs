/*
 * Builds a row of select indicators in an HBoxLayout added to this object and marks at most one of
 * them as selected.
 */
using UnityEngine;
using System.Collections.Generic;

public class sjSelectBtnGroup : MonoBehaviour {
	UIWidget Container_;
	private List<sjSelectBtn> BtnList_ = new List<sjSelectBtn>(); 
	HBoxLayout Layout_;
	// Use this for initialization
	void Awake () {
		Container_ = gameObject.GetComponent<UIWidget>();
		Layout_ = gameObject.AddComponent<HBoxLayout>();
	}
	
	/// <summary>
	/// Rebuilds the row. The list and layout are reset, nBtnNum indicators are created unselected
	/// and appended left to right, and the row is then realigned to the Right pivot. Indicator
	/// objects from earlier calls are not destroyed here.
	/// </summary>
	public void UpdateNum(int nBtnNum)
	{
		BtnList_.Clear();
		Layout_.Reset();
		for (int i = 0; i < nBtnNum; i++) {
			sjSelectBtn btnObj = UIGlobal.CreateNew<sjSelectBtn>(Container_.gameObject);
			btnObj.SetSelectState(false);
			Layout_.AddLayout(btnObj);
			BtnList_.Add(btnObj);
		}
		Layout_.UpdateAlignment(UIWidget.Pivot.Right);
	}
	
	/// <summary>
	/// An index outside 0 to count-1 leaves every indicator unselected.
	/// </summary>
	public void SetSelect(int nSelIndex)
	{
		for (int i = 0; i < BtnList_.Count; i++) {
			if(i == nSelIndex)
			{
				BtnList_[i].SetSelectState(true);
			}
			else
			{
				BtnList_[i].SetSelectState(false);
			}
		}
	}
}
