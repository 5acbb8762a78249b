/*
 * Keeps UI panel depths ordered so that a newly shown window's panels draw above the others. Show
 * collects the UIPanel components on a GameObject and its descendants, sorts them by depth, and
 * renumbers them consecutively above the highest active registered panel outside that set. It then
 * registers them in MapPanel_, and Remove unregisters them. StaysOnTop and SetHomeUIBottomBarDepth
 * instead renumber panels against the last window in UIManager.GetShownWindowList.
 * SetAllActivedWindowDepth renumbers every shown window from a fixed base.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class UIPanelComparer : IComparer<UIPanel> 
{  
    public int Compare (UIPanel data1, UIPanel data2)
    {  
        return data1.depth.CompareTo(data2.depth);  
    }  
}

public class UIPanelManager 
{
	GameObject TopPlayerInfoItem_;
	public static UIPanelManager Instance = new UIPanelManager();
	/// <summary>
	/// Only the keys are read here; the stored depth is the value at registration.
	/// </summary>
	private Dictionary<UIPanel, int> MapPanel_ = new Dictionary<UIPanel, int>();
	public void SetTopInfoItem(GameObject go)
	{
		TopPlayerInfoItem_ = go;
	}
    string[] CoverBottomBarUI = { "xBattlePanel", "BattlePanel", "OpeningComicPanel", "OfflineEncounterPanel" ,
        "AnnouncementPanel", "StoryTopPanel", "StoryBottomPanel" , "AnnouncementPanel" , "PVERewardPanel" };
	public void AddPanel(List<UIPanel> panelList)
	{
		for (int i = 0; i < panelList.Count; i++)
		{
			AddPanel(panelList[i]);
		}
	}
	
	public void AddPanel(UIPanel panel)
	{
		// Duplicates are ignored, so showing a window again keeps its first entry.
		if (!MapPanel_.ContainsKey(panel))
		{
			MapPanel_.Add(panel, panel.depth);
		}
	}
	
	public bool IsInCurList(UIPanel panel, List<UIPanel> panelList)
	{
		for (int i = 0; i < panelList.Count; i++)
		{
			if (panel == panelList[i])
			{
				return true;
			}
		}
		return false;
	}
	
	public int GetCurMaxDepth(List<UIPanel> panelList, List<UIPanel> curList)
	{
		// Starting at 1 makes the result at least 1 when no other panel qualifies; registered
		// active depths 3 and 7 give 7.
		int ndepth = 1;
		for (int i = 0; i < panelList.Count; i++)
		{
			UIPanel panel = panelList[i];
			// Skipping the window's own panels stops their old depths from pushing it higher on
			// every Show.
			if (IsInCurList(panel, curList))
			{
				continue;
			}
			// Unity's overloaded equality also treats destroyed panels still in the map as null.
			if (null == panel)
			{
				continue;
			}
			if (!panel.gameObject.activeSelf)
			{
				continue;
			}
			ndepth = panel.depth <= ndepth ? ndepth : panel.depth;
		}
		return ndepth;
	}
	
	public void UpdatePanelDepth(int nDepth, List<UIPanel> panelList, GameObject go)
	{
		for (int i = 0; i < panelList.Count; i++)
		{
			UIPanel panel = panelList[i];
			// Panel i gets nDepth + i + 1, so nDepth 7 and three panels give 8, 9 and 10.
			panel.depth = nDepth + i + 1;
		}
	}

    public bool IsCoverBar(string uiName)
    {
        for (int i = 0; i < CoverBottomBarUI.Length; i++)
        {
            if (uiName == CoverBottomBarUI[i])
            {
                return true;
            }
        }
        return false;
    }
	public List<UIPanel> GetPanels(GameObject go)
	{
		List<UIPanel> panelList = new List<UIPanel>();
		UIPanel panel = go.GetComponent<UIPanel>();
		if (panel != null)
		{
			panelList.Add(panel);
		}
		GetChildPanel(go, panelList);
		return panelList;
	}
	
	/// <summary>
	/// Depth-first walk that appends each child's panel before that child's descendants.
	/// </summary>
	void GetChildPanel(GameObject go, List<UIPanel> panelList)
	{
		int childCount = go.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			GameObject transitionGo = go.transform.GetChild(i).gameObject;
			UIPanel uiPanel = transitionGo.GetComponent<UIPanel>();
			if (uiPanel != null)
			{
				panelList.Add(uiPanel);
			}
			GetChildPanel(transitionGo, panelList);
		}
	}
	public List<UIPanel> Show(GameObject go)
	{
		List<UIPanel> panelList = GetPanels(go);
		// Sorting first keeps the panels' relative order through the renumbering.
		panelList.Sort(new UIPanelComparer());
		int ndepth = GetCurMaxDepth(new List<UIPanel>(MapPanel_.Keys), panelList);
		UpdatePanelDepth(ndepth, panelList, go);
		AddPanel(panelList);
		return panelList;
	}
	
	public void Remove(List<UIPanel> panelList)
	{
		for (int i = 0; i < panelList.Count; i++)
		{
			MapPanel_.Remove(panelList[i]);
		}
	}
	
	public int GetCurMaxDepth()
	{
		// The last entry in the shown list is taken as the topmost window; it yields 200 when none
		// is shown, and 0 if that window has no panels.
		List<UIPanelBehaviour> list = UIManager.GetShownWindowList();
		if (list.Count > 0)
		{
			GameObject go = list[list.Count - 1].gameObject;
			List<UIPanel> panelList = GetPanels(go);
			int depth = 0;
			for (int i = 0; i < panelList.Count; i++)
			{
				if (panelList[i].depth > depth)
				{
					depth = panelList[i].depth;
				}
			}
			return depth;
		}
		return 200;
	}
	
	public void StaysOnTop(GameObject go)
	{
		List<UIPanel> panelList = GetPanels(go);
		// Unlike Show, this does not register the panels.
		int ndepth = GetCurMaxDepth();
		UpdatePanelDepth(ndepth, panelList, go);
	}
	
	public void SetAllActivedWindowDepth()
	{
		List<UIPanelBehaviour> list = UIManager.GetShownWindowList();
		int beginDepth = 6;//6 limit for HomeUI
		// Depths keep counting across windows in list order, so windows with 2 and 3 panels get
		// 6–7 and 8–10.
		for (int i = 0; i < list.Count; i++)
		{
			List<UIPanel> panelList = GetPanels(list[i].gameObject);
			panelList.Sort(new UIPanelComparer());
			for (int j = 0; j < panelList.Count; j++)
			{
				panelList[j].depth = beginDepth;
				beginDepth++;
			}
		}
	}
	
	public void ShowTopPlayerInfoItem(bool isShow)
	{
		// SetTopInfoItem must have been called first, or this dereferences null.
		TopPlayerInfoItem_.SetActive(isShow);
	}
    public void SetHomeUIBottomBarDepth(string uiName)
    {
        if (IsCoverBar(uiName))
        {
            int BottomBarDeepth = 1;
            int FuncCurMaxDepth = GetCurMaxDepth();
            int maxDepth = Mathf.Max(BottomBarDeepth, FuncCurMaxDepth);
            List<UIPanelBehaviour> list = UIManager.GetShownWindowList();
            if (list.Count > 0)
            {
                // The maximum came from these same panels, so depths 10 and 12 become 13 and 14,
                // in hierarchy order rather than sorted.
                GameObject go = list[list.Count - 1].gameObject;
                List<UIPanel> panelList = GetPanels(go);
                for (int i = 0; i < panelList.Count; i++)
                {
                    panelList[i].depth = maxDepth + i + 1;
                }
            }
        }
    }
}
