/*
 * Shows the player's daily tasks and achievements as two scroll lists placed side by side under
 * one grid. Only one list is in view at a time, and the grid slides to x 0 or -640 to pick the
 * tab. OnShow fills both lists from TaskMgr and moves to the tab given in args. Tab clicks slide
 * the grid and update CurTaskType_. A "TaskPanel.ProcUpdateTaskList" event refreshes the current
 * list in place. Every frame, OnUpdate shows a red-dot marker on a tab when any of its tasks is
 * complete but its reward has not been claimed.
 */
using System.Collections.Generic;
using pb;
using System.Collections;
using UnityEngine;
public class TaskPanel : UIPanelBehaviour
{   
    //中间锚点
    private GameObject CenterAnchor_ = null;
    //动画容器
    private GameObject UITweenContainer_ = null;
    //列表栅格
    private UIGrid ListGrid_ = null;
    //每日滚动条的容器
    private GameObject DailyListContainer_ = null;
    //每日滚动条
    private sjScrollView DailyScrollView_ = null;
    //成就滚动条的容器
    private GameObject AchiveListContainer_ = null;
    //成就滚动条
    private sjScrollView AchiveScrollView_ = null;    
    //当前任务類型
    private e_TaskType CurTaskType_ = e_TaskType.Daily;
    //按钮列表    
    private UIButton Btn_TaskDaily = null;
    private UIButton Btn_TaskAchievement = null;
    private GameObject Btn_Close = null;
    //提示
    private GameObject DailyTips_ = null;
    private GameObject AchivementTips_ = null;
	//----------------------------------------------------------------------
	protected override void OnAwake()
	{
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        UITweenContainer_ = CenterAnchor_.transform.FindChild("Background").gameObject;
        //按钮
        Btn_TaskDaily = UITweenContainer_.transform.FindChild("Btn_TaskDaily").GetComponent<UIButton>();
        DailyTips_ = Btn_TaskDaily.transform.FindChild("Tips").gameObject;
        Btn_TaskAchievement = UITweenContainer_.transform.FindChild("Btn_TaskAchievement").GetComponent<UIButton>();
        AchivementTips_ = Btn_TaskAchievement.transform.FindChild("Tips").gameObject;
        Btn_Close = UITweenContainer_.transform.FindChild("Btn_Close").gameObject;
        //列表GRID
        ListGrid_ = UITweenContainer_.transform.FindChild("ListGrid").GetComponent<UIGrid>();
        //每日与成就
        InitScrollView();
        //事件监听        
        UIEventListener.Get(Btn_TaskDaily.gameObject).onClick = OnClickBtnDaily;
        UIEventListener.Get(Btn_TaskAchievement.gameObject).onClick = OnClickBtnAchievement;
        //关闭按钮
        UIEventListener.Get(Btn_Close).onClick = OnClickBack;
    }
    //------------------------------------------------------------
    //初始化滚动条
    private void InitScrollView()
    {
        DailyListContainer_ = ListGrid_.transform.FindChild("DailyListContainer").gameObject;
        // Each container gets its own scroll view, so the two lists keep separate items and scroll
        // positions.
        DailyScrollView_ = UIGlobal.CreateNew<sjScrollView>(DailyListContainer_);
        SetScrollviewSize(DailyScrollView_);

        AchiveListContainer_ = ListGrid_.transform.FindChild("AchiveListContainer").gameObject;
        AchiveScrollView_ = UIGlobal.CreateNew<sjScrollView>(AchiveListContainer_);
        SetScrollviewSize(AchiveScrollView_);
    }
    //设置滚动条大小
    private void SetScrollviewSize(sjScrollView scrollview)
    {
        // One column with 5-unit side borders and 20 units between items; AdjustSize is called
        // last, after these settings.
        scrollview.InitVScrollView_ColumnNum(1);
        scrollview.InitBorder(5, 5, 0, 0);
        scrollview.InitVSpace(20);
        scrollview.AdjustSize();
    }
    //------------------------------------------------------------
    //返回
    private void OnClickBack(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        UIManager.OnCloseWindow<TaskPanel>();
    }
    //关闭窗口
    private void ClosePanel()
    {
        UIManager.OnCloseWindow<TaskPanel>();
    }
	//------------------------------------------------------------
	protected override void OnUpdate()
	{
        //更新提示
        UpdateRedPoint();
	}
    //更新小红点
    void UpdateRedPoint()
    {
        List<TaskData> list = Player.Instance.TaskMgr.GetDataList(e_TaskType.Daily);
        bool bTips_ = false;
        // Stops at the first task that is complete but not yet claimed; an empty list leaves the
        // marker hidden.
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].IsAccomplish() && !list[i].IsReceiveReward())
            {
                bTips_ = true;
                break;
            }
        }
        DailyTips_.gameObject.SetActive(bTips_);

        list = Player.Instance.TaskMgr.GetDataList(e_TaskType.Achievement);
        bTips_ = false;
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].IsAccomplish() && !list[i].IsReceiveReward())
            {
                bTips_ = true;
                break;
            }
        }
        AchivementTips_.gameObject.SetActive(bTips_);

    }
	//------------------------------------------------------------
	protected override IEnumerator OnStart()
	{
        yield break;
	}
    //按钮状态
    void UpdateBtnStatus(e_TaskType taskType)
    {
        switch (taskType)
        {
            case e_TaskType.Daily:
                {
                    // The selected tab gets the "_h" sprite and the other gets "_l".
                    Btn_TaskDaily.normalSprite = "icon_anniu_l_h";
                    Btn_TaskAchievement.normalSprite = "icon_anniu_l_l";
                }
                break;
            case e_TaskType.Achievement:
                {
                    Btn_TaskDaily.normalSprite = "icon_anniu_l_l";
                    Btn_TaskAchievement.normalSprite = "icon_anniu_l_h";
                }
                break;
        }
    }
    //------------------------------------------------------------
    void UpdateUI(e_TaskType taskType, bool bReset)
    {
        //更新按钮状态
        UpdateBtnStatus(CurTaskType_);

        //更新列表信息
        UpdateScrollViewList(taskType, bReset);

    }
    //更新滚动条信息
    void UpdateScrollViewList(e_TaskType taskType, bool bReset)
    {
        List<TaskData> listData = Player.Instance.TaskMgr.GetDataList(taskType);
        sjScrollView scrollView = GetScrollViewByShopType(taskType);
        // A reset clears the view and rebuilds it from the data. Otherwise the items are re-added
        // after ResetForUpdateCurListData and UpdateCurListItemData is called, which refreshes the
        // existing list instead of starting over.
        if (bReset)
        {
            scrollView.Reset();
            for (int i = 0; i < listData.Count; ++i)
            {
                TaskData data = listData[i];
                scrollView.Add<TaskListItem>(data, null, null, null, null);
            }
        }
        else
        {
            scrollView.ResetForUpdateCurListData();
            for (int i = 0; i < listData.Count; ++i)
            {
                TaskData data = listData[i];
                scrollView.Add<TaskListItem>(data, null, null, null, null);
            }
            scrollView.UpdateCurListItemData();
        }
    }
    private sjScrollView GetScrollViewByShopType(e_TaskType taskType)
    {
        // Any type other than Daily maps to the achievement view.
        return taskType == e_TaskType.Daily ? DailyScrollView_ : AchiveScrollView_;
    }
    //------------------------------------------------------------
    protected override void OnBeginDestroy()
	{
	}
	//------------------------------------------------------------
	protected override void OnShow(params object[] args)
	{
        // args[0] must be an e_TaskType.
        CurTaskType_ = (e_TaskType)args[0];
        //按钮状态          
        UpdateBtnStatus(CurTaskType_);
        //更新列表信息
        UpdateScrollViewList(e_TaskType.Daily, true);
        UpdateScrollViewList(e_TaskType.Achievement, true);
        ListGrid_.repositionNow = true;

        //跳转那个页面
        if (CurTaskType_ == e_TaskType.Achievement)
        {
            // Daily sits at x 0 and Achievement at x -640. SpringPanel animates the grid there,
            // keeping its y and z.
            float x = -640.0f;

            Vector3 srcPos = ListGrid_.transform.localPosition;
            SpringPanel.Begin(ListGrid_.gameObject, new Vector3(x, srcPos.y, srcPos.z), 13.0f);
        }
    }
	//------------------------------------------------------------
	protected override void OnReShow()
	{
	}
	//------------------------------------------------------------
	protected override void OnClose()
	{
	}
	//------------------------------------------------------------
	protected override void OnRegEvent()
	{
        dordetec.EventDispatcher.AddEventListener("TaskPanel.ProcUpdateTaskList", ProcUpdateTaskList);
    }
	//------------------------------------------------------------
	protected override void OnUnregEvent() 
	{
        dordetec.EventDispatcher.RemoveEventListener("TaskPanel.ProcUpdateTaskList", ProcUpdateTaskList);
	}
    //------------------------------------------------------------
    void ProcUpdateTaskList()
    {
        // Uses the non-reset path so existing items are updated rather than recreated.
        UpdateUI(CurTaskType_, false);
    }
    //------------------------------------------------------------
    #region Button
    //------------------------------
    private void OnClickBtnDaily(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        UpdateBtnStatus(e_TaskType.Daily);

        PlayTabClickTween(e_TaskType.Daily);
    }
    //------------------------------
    public void OnClickBtnAchievement(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01");
        UpdateBtnStatus(e_TaskType.Achievement);

        PlayTabClickTween(e_TaskType.Achievement);
    }
    //------------------------------
    void PlayTabClickTween(e_TaskType taskType)
    {
        // A click on the tab already shown does not move the grid, though its button sprites are
        // still set.
        if (CurTaskType_ != taskType)
        {
            // Same offsets as in OnShow: 0 for Daily, -640 for Achievement.
            float x = (taskType == e_TaskType.Daily ? 0 : -640);

            Vector3 srcPos = ListGrid_.transform.localPosition;
            SpringPanel.Begin(ListGrid_.gameObject, new Vector3(x, srcPos.y, srcPos.z), 13.0f);
            CurTaskType_ = taskType;
        }
    }
    //------------------------------    
    //获取引导组件
    public GameObject GetGuideComponentByID(int id)
    {
        // Only the achievement button is exposed to the guide; other ids return null.
        switch (id)
        {
            case (int)eGuideComponentID.TaskPanel_AchiveBtn:
                {
                    return Btn_TaskAchievement.gameObject;
                }
        }
        return null;
    }
    //点击组件事件
    public void OnClickComponentEvent(int id)
    {
        switch (id)
        {
            case (int)eGuideComponentID.TaskPanel_AchiveBtn:
                {                    
                    // Runs the same handler as a real click, including the sound and the slide.
                    OnClickBtnAchievement(Btn_TaskAchievement.gameObject);
                }
                break;
        }
    }
    #endregion
}
