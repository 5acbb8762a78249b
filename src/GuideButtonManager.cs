/*
 * Registers a fixed table of guide-button types, each pairing the UI screen a button sits on with
 * the screen that should appear after it, and keeps a list of button GameObjects for each type.
 * GuideButtonManager.Instance builds the table in its constructor. Callers then feed GameObjects
 * in through AddBtn and later pull one back with Query(...).GetAvailbleBtn, which skips destroyed
 * entries and entries whose UIWidget is not visible. Screen names come from GuideButton.GetUIName,
 * so the string comparison in QueryToHomeUIBtn can only match screens that its switch covers.
 * Registering a type again through Add replaces its GuideButton and discards any buttons collected
 * for it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 每一个引导按钮
/// </summary>
public class GuideButton
{
    #region 成员

    //引导按钮类型
    private e_GuideButtonType ButtonType_;

    //当前UI类型
    private e_GuideUIType CurUIType_;

    //需要进入下一个UI类型
    private e_GuideUIType NeedShowNextUIType_;

    /// <summary>
    /// Candidate button objects for this type, kept in insertion order. AddBtn keeps the list free
    /// of duplicates, and GetAvailbleBtn may take entries out of it.
    /// </summary>
    private List<GameObject> AvailbleBtnList_ = new List<GameObject>();

    #endregion 成员

    #region 方法

    /// <summary>
    /// The three type values are fixed for the object's life; only the button list changes
    /// afterwards.
    /// </summary>
    public GuideButton(e_GuideButtonType type, e_GuideUIType curUIType, e_GuideUIType nextUIType)
    {
        ButtonType_ = type;
        CurUIType_ = curUIType;
        NeedShowNextUIType_ = nextUIType;
    }

    /// <summary>
    /// 添加引导按钮对象
    /// </summary>
    /// <param name="go"></param>
    public void AddBtn(GameObject go)
    {
        // A linear scan using Unity's == on GameObject, so adding the same object twice leaves a
        // single entry.
        bool bExist = false;
        for (int i = 0; i < AvailbleBtnList_.Count; i++)
        {
            if (AvailbleBtnList_[i] == go)
            {
                bExist = true;
                break;
            }
        }
        if (!bExist)
        {
            AvailbleBtnList_.Add(go);
        }
    }

    /// <summary>
    /// 得到需要即将出现的下一个界面名称
    /// </summary>
    public string GetNeedNextShowUIName()
    {
        return GetUIName(NeedShowNextUIType_);
    }

    public e_GuideUIType GetNeedShowNextUIType()
    {
        return NeedShowNextUIType_;
    }

    /// <summary>
    /// 得到当前界面名称
    /// </summary>
    /// <returns></returns>
    public string GetCurUIName()
    {
        return GetUIName(CurUIType_);
    }

    public e_GuideUIType GetCurUIType()
    {
        return CurUIType_;
    }

    public e_GuideButtonType GetButtonType()
    {
        return ButtonType_;
    }

    /// <summary>
    /// 得到可用的引导按钮对象
    /// </summary>
    /// <param name="bRemove">是否移除</param>
    /// <returns></returns>
    public GameObject GetAvailbleBtn(bool bRemove)
    {
        // Returns the first entry in list order that passes the checks, or null if none does or
        // the list is empty. go is reset to null for every rejected entry, so a rejected object is
        // never returned after the loop ends.
        GameObject go = null;
        for (int i = 0; i < AvailbleBtnList_.Count; i++)
        {
            // An entry is only considered when go is non-null and the current UI is not HomeUI.
            // Unity's null check also treats a destroyed object as null. Otherwise the line after
            // the if clears go and the scan moves on, so with CurUIType_ set to HomeUI the method
            // returns null.
            go = AvailbleBtnList_[i];

            //UI控件不存在、不可见都算无效控件
            if (go != null && (CurUIType_ != e_GuideUIType.HomeUI))
            {
                // An object without a UIWidget is accepted as it is; only a widget that exists and
                // reports isVisible as false rejects the entry.
                UIWidget widget = go.GetComponent<UIWidget>();
                if (widget != null && !widget.isVisible)
                {
                    go = null;
                    continue;
                }
                // Removing inside the loop is safe here because the loop breaks right after, so
                // shifted indices are never read. With bRemove true, repeated calls hand out
                // different objects: for a list [A, B] with both visible, the calls return A, then
                // B, then null.
                if (bRemove)
                {
                    AvailbleBtnList_.Remove(go);
                }
                break;
            }
            go = null;
        }
        return go;
    }

    /// <summary>
    /// 是否有可用的引导按钮对象
    /// </summary>
    public bool HasAvailbleBtn()
    {
        // Counts every stored entry, including invisible or destroyed ones, so true here does not
        // promise that GetAvailbleBtn will return an object.
        return AvailbleBtnList_.Count != 0;
    }

    /// <summary>
    /// Drops every collected object but keeps the button type and the screen mapping.
    /// </summary>
    public void ClearBtnList()
    {
        AvailbleBtnList_.Clear();
    }

    /// <summary>
    /// 通过界面类型，得到界面的名称
    /// </summary>
    /// <param name="uiType"></param>
    /// <returns></returns>
    private string GetUIName(e_GuideUIType uiType)
    {
        // Maps each handled screen type to text identical to its enum member name; any type
        // without a case returns string.Empty.
        string sUIName = string.Empty;
        switch (uiType)
        {
            case e_GuideUIType.HomeUI:
                {
                    sUIName = "HomeUI";
                    break;
                }
            case e_GuideUIType.PvpSelectPanel:
                {
                    sUIName = "PvpSelectPanel";
                    break;
                }
            case e_GuideUIType.DifficultySelectPanel:
                {
                    sUIName = "DifficultySelectPanel";
                    break;
                }
            case e_GuideUIType.PveStagePanel:
                {
                    sUIName = "PveStagePanel";
                    break;
                }
            case e_GuideUIType.PvpPracticePanel:
                {
                    sUIName = "PvpPracticePanel";
                    break;
                }
            case e_GuideUIType.HelpPanel:
                {
                    sUIName = "HelpPanel";
                    break;
                }
            case e_GuideUIType.ShopPanel:
                {
                    sUIName = "ShopPanel";
                    break;
                }
            case e_GuideUIType.RankPanel:
                {
                    sUIName = "RankPanel";
                    break;
                }
            case e_GuideUIType.TaskPanel:
                {
                    sUIName = "TaskPanel";
                    break;
                }
            case e_GuideUIType.StatusTipPanel:
                {
                    sUIName = "StatusTipPanel";
                    break;
                }
            case e_GuideUIType.BattlePanel:
                {
                    sUIName = "BattlePanel";
                    break;
                }
            case e_GuideUIType.GrowLevTipPanel:
                {
                    sUIName = "GrowLevTipPanel";
                    break;
                }
            case e_GuideUIType.MailPanel:
                {
                    sUIName = "MailPanel";
                    break;
                }
            case e_GuideUIType.MailReadPanel:
                {
                    sUIName = "MailReadPanel";
                    break;
                }
            case e_GuideUIType.PurchasePanel:
                {
                    sUIName = "PurchasePanel";
                    break;
                }
            case e_GuideUIType.PveAccountPanel:
                {
                    sUIName = "PveAccountPanel";
                    break;
                }
            case e_GuideUIType.PvpAccountPanel:
                {
                    sUIName = "PvpAccountPanel";
                    break;
                }
            case e_GuideUIType.PvpPracticeAccountPanel:
                {
                    sUIName = "PvpPracticeAccountPanel";
                    break;
                }
            case e_GuideUIType.ScoreDetailPanel:
                {
                    sUIName = "ScoreDetailPanel";
                    break;
                }
            case e_GuideUIType.SettingPanel:
                {
                    sUIName = "SettingPanel";
                    break;
                }
            case e_GuideUIType.SigninPanel:
                {
                    sUIName = "SigninPanel";
                    break;
                }
        }
        return sUIName;
    }
    #endregion 方法
}

/// <summary>
/// 管理所有引导按钮
/// </summary>
public class GuideButtonManager
{
    #region 成员
    /// <summary>
    /// Holds one GuideButton per button type; because keys are unique, a later Add for the same
    /// type overwrites the earlier entry.
    /// </summary>
    private Dictionary<e_GuideButtonType, GuideButton> MapData_ = new Dictionary<e_GuideButtonType, GuideButton>();

    /// <summary>
    /// A shared instance created when the class is first used, so the table below exists before any
    /// AddBtn call made through it.
    /// </summary>
    public static readonly GuideButtonManager Instance = new GuideButtonManager();
    #endregion 成员

    #region 构造
    /// <summary>
    /// Each Add call reads as: button type, the screen the button sits on, and the screen that
    /// should follow a press. For example, HomeUI_Shop sits on HomeUI and leads to ShopPanel.
    /// </summary>
    public GuideButtonManager()
    {
        Add(e_GuideButtonType.HomeUI_BattleListItem_PvpQuickBattle, e_GuideUIType.HomeUI, e_GuideUIType.PvpSelectPanel);
        Add(e_GuideButtonType.HomeUI_BattleListItem_PveSim, e_GuideUIType.HomeUI, e_GuideUIType.DifficultySelectPanel);
        Add(e_GuideButtonType.HomeUI_BattleListItem_PveStage, e_GuideUIType.HomeUI, e_GuideUIType.PveStagePanel);
        Add(e_GuideButtonType.HomeUI_BattleListItem_PvpPractice, e_GuideUIType.HomeUI, e_GuideUIType.PvpPracticePanel);
        Add(e_GuideButtonType.HomeUI_Shop, e_GuideUIType.HomeUI, e_GuideUIType.ShopPanel);
        Add(e_GuideButtonType.HomeUI_Rank, e_GuideUIType.HomeUI, e_GuideUIType.RankPanel);
        Add(e_GuideButtonType.HomeUI_Task, e_GuideUIType.HomeUI, e_GuideUIType.TaskPanel);

        // Both PVP tier choices lead to the same status tip screen, so the next screen alone
        // cannot tell them apart; GetButtonType can.
        Add(e_GuideButtonType.PvpSelectPanel_Primary, e_GuideUIType.PvpSelectPanel, e_GuideUIType.StatusTipPanel);
        Add(e_GuideButtonType.PvpSelectPanel_Senior, e_GuideUIType.PvpSelectPanel, e_GuideUIType.StatusTipPanel);

        Add(e_GuideButtonType.DifficultySelectPanel_Easy, e_GuideUIType.DifficultySelectPanel, e_GuideUIType.BattlePanel);
        Add(e_GuideButtonType.DifficultySelectPanel_Middle, e_GuideUIType.DifficultySelectPanel, e_GuideUIType.BattlePanel);
        Add(e_GuideButtonType.DifficultySelectPanel_Hard, e_GuideUIType.DifficultySelectPanel, e_GuideUIType.BattlePanel);

        Add(e_GuideButtonType.PveStagePanel_StageItem, e_GuideUIType.PveStagePanel, e_GuideUIType.BattlePanel);

        Add(e_GuideButtonType.PvpPracticePanel_StartPractice, e_GuideUIType.PvpPracticePanel, e_GuideUIType.BattlePanel);

        Add(e_GuideButtonType.PveAccountPanel_Quit, e_GuideUIType.PveAccountPanel, e_GuideUIType.HomeUI);

        Add(e_GuideButtonType.PvpAccountPanel_Quit, e_GuideUIType.PvpAccountPanel, e_GuideUIType.HomeUI);

        Add(e_GuideButtonType.PvpPracticeAccountPanel_Quit, e_GuideUIType.PvpPracticeAccountPanel, e_GuideUIType.HomeUI);

        // This group registers one return-to-home button per screen, and QueryToHomeUIBtn searches
        // these by the name of the current screen.
        Add(e_GuideButtonType.ToHomeUI_HelpPanel, e_GuideUIType.HelpPanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_ShopPanel, e_GuideUIType.ShopPanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_RankPanel, e_GuideUIType.RankPanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_TaskPanel, e_GuideUIType.TaskPanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_PvpSelectPanel_, e_GuideUIType.PvpSelectPanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_DifficultySelectPanel, e_GuideUIType.DifficultySelectPanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_PveStagePanel, e_GuideUIType.PveStagePanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_PvpPracticePanel, e_GuideUIType.PvpPracticePanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_PvpPracticeAccountPanel, e_GuideUIType.PvpPracticeAccountPanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_GrowLevTipPanel, e_GuideUIType.GrowLevTipPanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_BattlePanel, e_GuideUIType.BattlePanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_MailPanel, e_GuideUIType.MailPanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_MailReadPanel, e_GuideUIType.MailReadPanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_PurchasePanel, e_GuideUIType.PurchasePanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_PveAccountPanel, e_GuideUIType.PveAccountPanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_RankDetailPanel, e_GuideUIType.PveAccountPanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_ScoreDetailPanel, e_GuideUIType.ScoreDetailPanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_SettingPanel, e_GuideUIType.SettingPanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_SharePanel, e_GuideUIType.SharePanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_SigninPanel, e_GuideUIType.SigninPanel, e_GuideUIType.HomeUI);
        Add(e_GuideButtonType.ToHomeUI_StatusTipPanel, e_GuideUIType.StatusTipPanel, e_GuideUIType.HomeUI);

        // Both battle entries start on BattlePanel and differ only in the result screen they lead
        // to.
        Add(e_GuideButtonType.PveBattlePanel_, e_GuideUIType.BattlePanel, e_GuideUIType.PveAccountPanel);

        Add(e_GuideButtonType.PvpBattlePanel_, e_GuideUIType.BattlePanel, e_GuideUIType.PvpAccountPanel);

        // These two entries lead back to their own screen, so a press stays on the same panel.
        Add(e_GuideButtonType.TaskPanel_TabAchievement, e_GuideUIType.TaskPanel, e_GuideUIType.TaskPanel);

        Add(e_GuideButtonType.ShopPanel_TabMoney, e_GuideUIType.ShopPanel, e_GuideUIType.ShopPanel);
    }
    #endregion 构造

    #region 方法
    /// <summary>
    /// 添加引导按钮
    /// </summary>
    public void Add(e_GuideButtonType btnType, e_GuideUIType curUIType, e_GuideUIType nextUIType)
    {
        // Replacing the entry rather than keeping it means a duplicate registration also loses the
        // old button list.
        if (MapData_.ContainsKey(btnType))
        {
            MapData_[btnType] = new GuideButton(btnType, curUIType, nextUIType);
        }
        else
        {
            MapData_.Add(btnType, new GuideButton(btnType, curUIType, nextUIType));
        }
    }

    /// <summary>
    /// 往引导按钮添加可用的Btn
    /// </summary>
    public void AddBtn(e_GuideButtonType btnType, GameObject go)
    {
        // Objects can only be attached to types registered in the constructor or by Add; for any
        // other type nothing is stored and an error is logged.
        if (MapData_.ContainsKey(btnType))
        {
            MapData_[btnType].AddBtn(go);
        }
        else
        {
            GameLog.LogError("引导按钮[" + btnType + "]更新失误,逻辑错误,未初始化！！！");
        }
    }

    /// <summary>
    /// 查询引导按钮
    /// </summary>
    public GuideButton Query(e_GuideButtonType btnType)
    {
        // Returns null for an unregistered type, so callers must check the result before calling
        // methods on it.
        if (MapData_.ContainsKey(btnType))
        {
            return MapData_[btnType];
        }
        return null;
    }

    /// <summary>
    /// 当前UI查询到HomeUI的引导按钮
    /// </summary>
    public GuideButton QueryToHomeUIBtn(string curUIName)
    {
        // Walks the list in its fixed order and returns the first registered button whose current
        // screen name equals curUIName, or null. For example, "ShopPanel" reaches
        // ToHomeUI_ShopPanel, second in the list, and returns it; a name that no entry produces
        // returns null.
        List<e_GuideButtonType> btnList = GetToHomeUIButtonList();
        for (int i = 0; i < btnList.Count; ++i)
        {
            GuideButton button = Query(btnList[i]);
            if (button != null && button.GetCurUIName() == curUIName)
            {
                return button;
            }
        }
        return null;
    }

    /// <summary>
    /// 到HomeUI的引导按钮列表
    /// </summary>
    /// <returns></returns>
    public List<e_GuideButtonType> GetToHomeUIButtonList()
    {
        // A new list is built on every call, so a caller may modify the result without affecting
        // later calls. Its order decides which entry QueryToHomeUIBtn returns first.
        List<e_GuideButtonType> btnList = new List<e_GuideButtonType>();
        btnList.Add(e_GuideButtonType.ToHomeUI_HelpPanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_ShopPanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_RankPanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_TaskPanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_PvpSelectPanel_);
        btnList.Add(e_GuideButtonType.ToHomeUI_DifficultySelectPanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_PveStagePanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_PvpPracticePanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_PvpPracticeAccountPanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_GrowLevTipPanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_BattlePanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_MailPanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_MailReadPanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_PurchasePanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_PveAccountPanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_RankDetailPanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_ScoreDetailPanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_SettingPanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_SharePanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_GrowLevTipPanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_SigninPanel);
        btnList.Add(e_GuideButtonType.ToHomeUI_StatusTipPanel);
        return btnList;
    }

    /// <summary>
    /// 是否在去HomeUI的列表中
    /// </summary>
    public bool IsInToHomeUIButtonList(e_GuideButtonType btnType)
    {
        // A linear search over a freshly built list. It returns true only for types in that list,
        // whether or not they were registered with Add.
        List<e_GuideButtonType> btnList = GetToHomeUIButtonList();
        for (int i = 0; i < btnList.Count; ++i)
        {
            e_GuideButtonType type = btnList[i];
            if (type == btnType)
            {
                return true;
            }
        }
        return false;
    }
    #endregion 方法
}
