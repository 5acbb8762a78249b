/*
 * Opens and closes UI windows under the UI root and keeps a static record of what is shown.
 * Ordinary first- and second-level windows go into ShowWindows in opening order, so the last
 * entries are the top. Opening a first window clears the whole list. Each second window records
 * the window it covered in PreWindow, so closing it can restore that window. Tips, guide and story
 * windows are single reused objects kept outside the list. Windows are found by GameObject name,
 * which CreateUI sets to the class name, and most opens and closes end by asking UIPanelManager to
 * refresh depths.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Threading;
/// <summary>
/// UIManager:控制所有UI界面的显示和关闭。
/// </summary>

public class UIManager : MonoBehaviour
{
    // Current instance
    public static UIManager Current { get; protected set; }
    /// <summary>
    /// Taken from this object's child named Camera. UIGlobal uses it to map UI positions to the
    /// effect camera.
    /// </summary>
    public Camera UICamera { get; protected set; }
    public static UIPanelBehaviour BasePanel;

    // 所有显示的UI窗口列表
    protected List<GameObject> OpenedUIList = new List<GameObject>();
    protected List<List<GameObject>> HidedUIList = new List<List<GameObject>>();

    public static Mutex UIMutex_ = new Mutex();
    //Debug FPS标签
    protected UILabel FpsLabel_;

    // Use this for initialization.
    void Awake()
    {
        OnAwake();
    }

    //Called by Awake in derived classes.
    public void OnAwake()
    {
        //Create a reference to the current instance.
        Current = GameObject.Find("UI Root").GetComponent<UIManager>();
        // Current is whatever UIManager sits on the object named UI Root, which need not be this
        // instance. UICamera, however, comes from this object's own child.
        UICamera = transform.FindChild("Camera").GetComponent<Camera>();
    }

    //Called by Update in derived classes.
    public void OnUpdate()
    {
    }

    // Update is called once per frame.
    void Update()
    {
        OnUpdate();
    }

    /// <summary>
    /// 供Lua调用。传递的参数是ui窗口的类型(NGUI窗口类型)
    /// </summary>
    public static void OnShowWindow<T>(UIWindowShowMode type, params object[] args) where T : UIPanelBehaviour
    {
        if (!Current)
        {
            return;
        }

        // The type name serves as the prefab name and also as the window name used for lookup when
        // closing.
        string uiName = typeof(T).Name;
        switch (type)
        {
            // Both first-window modes open the same way. The mode is stored on the panel and only
            // matters when the window closes.
            case UIWindowShowMode.DoNothing_FirstWindow:
                ShowFirstWindow<T>(type, uiName, args);
                break;
            case UIWindowShowMode.HideOther_FirstWindow:
                ShowFirstWindow<T>(type, uiName, args);
                break;
            case UIWindowShowMode.DoNothing_SecondWindow:
                ShowSecondWindow<T>(type, uiName, args);
                break;
            case UIWindowShowMode.Guide:
                ShowGuideWindow<T>(type, uiName, args);
                break;
            case UIWindowShowMode.Story:
                ShowStoryWindow<T>(type, uiName, args);
                break;
            case UIWindowShowMode.HideOther_SecondWindow:
                // With no second window open, the first window is hidden instead. A destroyed
                // window also tests false here, because Unity treats destroyed objects as null.
                // ShowSecondWindow then stores the hidden window as PreWindow, and closing
                // reactivates it.
                if (!CurSecondWindow)
                {
                    CurSecondWindow = CurFirstWindow;
                }
                CurSecondWindow.SetActive(false);
                ShowSecondWindow<T>(type, uiName, args);
                break;
            case UIWindowShowMode.Tips:
                ShowTips<T>(type, uiName, args);
                break;
        }
    }

    /// <summary>
    /// Single reused instances for the tips, guide and story windows. They are not added to
    /// ShowWindows, so list queries such as GetTopUIName ignore them.
    /// </summary>
    private static GameObject TipsGo = null;
    private static GameObject GuideWindowObj = null;
    private static GameObject StoryWindowObj = null;
    /// <summary>
    /// CurFirstWindow is the first window of the current stack. CurSecondWindow is the most
    /// recently opened second window, and it chains back through each panel's PreWindow.
    /// </summary>
    private static GameObject CurFirstWindow = null;
    private static GameObject CurSecondWindow = null;
    /// <summary>
    /// Shown panels in opening order, with the last entry on top. Entries can become null when
    /// their objects are destroyed, so every reader checks for null.
    /// </summary>
    private static List<UIPanelBehaviour> ShowWindows = new List<UIPanelBehaviour>();
    //显示一级窗口
    private static void ShowFirstWindow<T>(UIWindowShowMode type, string uiName, params object[] args)
    {
        // Every listed window, including the old first window, is destroyed before the new one is
        // created, so a first window always starts a fresh stack.
        DeletingAllWindows();
        CurFirstWindow = AddWindowByName<T>(uiName);
        UIPanelBehaviour HomeUIBase = CurFirstWindow.GetComponent<UIPanelBehaviour>();
        HomeUIBase.ShowType = type;
        HomeUIBase.Show(args);
        ShowWindows.Add(HomeUIBase);
        UIPanelManager.Instance.SetAllActivedWindowDepth();
        UIPanelManager.Instance.SetHomeUIBottomBarDepth(uiName);
    }

    //显示二级窗口
    private static void ShowSecondWindow<T>(UIWindowShowMode type, string uiName, params object[] args)
    {
        GameObject window = AddWindowByName<T>(uiName);
        UIPanelBehaviour widgetBase = window.GetComponent<UIPanelBehaviour>();
        widgetBase.ShowType = type;
        widgetBase.FirstWindow = CurFirstWindow; // 记录当前界面前一个界面
        widgetBase.PreWindow = CurSecondWindow; // 记录当前界面前一个界面
        // This becomes the PreWindow of the next second window. Closing this window restores the
        // previous value.
        CurSecondWindow = window;

        widgetBase.Show(args);
        ShowWindows.Add(widgetBase);
        UIPanelManager.Instance.SetAllActivedWindowDepth();
        UIPanelManager.Instance.SetHomeUIBottomBarDepth(uiName);
    }

    //显示新手引导界面
    private static void ShowGuideWindow<T>(UIWindowShowMode type, string uiName, params object[] args)
    {
        if (null == GuideWindowObj)
        {
            // Created on first use and only reactivated afterwards. Closing just deactivates it,
            // so the panel keeps its state between showings.
            GuideWindowObj = AddWindowByName<T>(uiName);
        }
        GuideWindowObj.SetActive(true);
        UIPanelBehaviour widgetBase = GuideWindowObj.GetComponent<UIPanelBehaviour>();
        widgetBase.ShowType = type;

        widgetBase.Show(args);
    }

    //显示剧情界面
    private static void ShowStoryWindow<T>(UIWindowShowMode type, string uiName, params object[] args)
    {
        if (null == StoryWindowObj)
        {
            StoryWindowObj = AddWindowByName<T>(uiName);
        }
        StoryWindowObj.SetActive(true);
        UIPanelBehaviour widgetBase = StoryWindowObj.GetComponent<UIPanelBehaviour>();
        widgetBase.ShowType = type;

        widgetBase.Show(args);
    }

    //显示Tips等提示(用于文字显示)
    private static void ShowTips<T>(UIWindowShowMode type, string uiName, params object[] args)
    {
        if (!TipsGo)
        {
            // Unlike guide and story, tips are destroyed on close, so the next show builds a new
            // object. While it exists, repeated calls reuse it and call Show again.
            TipsGo = AddWindowByName<T>(uiName);
        }
        
        UIPanelBehaviour widgetBase = TipsGo.GetComponent<UIPanelBehaviour>();
        widgetBase.Show(args);

        // The layer is reapplied after Show, so anything Show creates also moves to the Tips
        // layer.
        sjUtility.SetLayerRecursively(TipsGo, "Tips");
    }

    private static GameObject AddWindowByName<T>(string uiName)
    {
        GameObject window = UIGlobal.CreateUI(uiName, Current.gameObject);
        if (!window)
        {
            GameLog.LogError("CreateUI failed: " + uiName);
            return null;
        }
        UIWidget widget = window.GetComponent<UIWidget>();
        if (widget)
        {
            // The widget's absolute anchor offsets are read and then reapplied with the UI root as
            // the anchor target. The window keeps its margins but is now positioned relative to
            // the root.
            widget.enabled = false;
            int left = widget.leftAnchor.absolute;
            int right = widget.rightAnchor.absolute;
            int top = widget.topAnchor.absolute;
            int bottom = widget.bottomAnchor.absolute;
            widget.enabled = true;
            widget.SetAnchor(Current.gameObject, left, bottom, right, top);
        }
        // The prefab does not carry the panel script. T is attached here, and callers then find it
        // through GetComponent<UIPanelBehaviour>.
        window.AddComponent(typeof(T));
        return window;
    }

    /// 关闭界面
    public static void OnCloseWindow<T>(params object[] args) where T : UIPanelBehaviour
    {
        string uiName = typeof(T).Name;

        // Lookup is by name, so when several windows share a name, the most recently opened one is
        // closed.
        UIPanelBehaviour widgetBase = GetClosingWindow(uiName);
        if (!widgetBase)
        {
            GameLog.Log("Don't Find Window:" + uiName);
            return;
        }

        switch (widgetBase.ShowType)
        {
            case UIWindowShowMode.HideOther_FirstWindow:
            case UIWindowShowMode.DoNothing_FirstWindow:
                 widgetBase.CloseWindow();
                 break;
            case UIWindowShowMode.DoNothing_SecondWindow:
                 // Steps the second-window chain back by one before closing.
                 CurSecondWindow = widgetBase.PreWindow;
                 widgetBase.CloseWindow();
                 break;
            case UIWindowShowMode.Guide:
                if (GuideWindowObj != null)
                {
                    GuideWindowObj.SetActive(false);
                }
                break;
            case UIWindowShowMode.Story:
                if (StoryWindowObj != null)
                {
                    StoryWindowObj.SetActive(false);
                }
                break;
            case UIWindowShowMode.HideOther_SecondWindow:
                // Reactivates the window that was hidden when this one opened, whether first or
                // second level, and makes it current again.
                widgetBase.PreWindow.SetActive(true);
				CurSecondWindow = widgetBase.PreWindow;
                widgetBase.CloseWindow();
                break;
            case UIWindowShowMode.Tips:
                if (TipsGo != null)
                {
                    // After this immediate destroy, TipsGo tests as null in the check below.
                    DestroyImmediate(TipsGo);
                }
                break;
        }

        // Depth refresh is skipped only when closing TipsPanel while no differently named tips
        // object exists. After closing tips, TipsGo is null, so closing TipsPanel leaves the
        // bottom bar alone. Closing any other name refreshes it for the topmost active window.
        if (uiName != "TipsPanel" || (TipsGo != null && TipsGo.name != uiName))
        {
            UIPanelManager.Instance.SetHomeUIBottomBarDepth(GetTopUIName());
        }
    }

    /// <summary>
    /// 窗口队列里查找要关闭的窗口
    /// </summary>
    /// <param name="uiName">窗口名称</param>
    /// <returns></returns>
    public static UIPanelBehaviour GetClosingWindow(string uiName)
    {
        // Scans the list from the top, then checks the tips, guide and story objects. Returns null
        // if nothing matches.
        for (int i = ShowWindows.Count - 1; i >= 0; i--)
        {
            if (ShowWindows[i] != null && ShowWindows[i].name == uiName)
            {
                return ShowWindows[i];
            }
        }

        if (TipsGo != null && TipsGo.name == uiName)
        {
            return TipsGo.GetComponent<UIPanelBehaviour>();
        }

        if (GuideWindowObj != null && GuideWindowObj.name == uiName)
        {
            return GuideWindowObj.GetComponent<UIPanelBehaviour>();
        }

        if (StoryWindowObj != null && StoryWindowObj.name == uiName)
        {
            return StoryWindowObj.GetComponent<UIPanelBehaviour>();
        }

        return null;
    }

    /// <summary>
    /// 清楚上个场景的UI
    /// </summary>
    public static void DeletingAllWindows()
    {
        for (int i = 0; i < ShowWindows.Count; i++)
        {
            if (ShowWindows[i] != null)
            {
                // Destroys immediately, so the objects are gone before any new window is created.
                // Guide, story and tips objects are not touched.
                DestroyImmediate(ShowWindows[i].gameObject);
            }
        }
        ShowWindows.Clear();
    }

    /// <summary>
    /// 清除队列中所有的界面
    /// </summary>
    public static void DeletingAllWindowsExcept(string exceptUIName)
    {
        // Keeps every entry with the excepted name, in its original order, and drops nulls.
        // Everything else is destroyed.
        List<UIPanelBehaviour> tempList = new List<UIPanelBehaviour>();
        for (int i = 0; i < ShowWindows.Count; i++)
        {
            if (ShowWindows[i] != null)
            {
                if (ShowWindows[i].name != exceptUIName)
                {
                    DestroyImmediate(ShowWindows[i].gameObject);
                }
                else
                {
                    tempList.Add(ShowWindows[i]);
                }
            }
        }
        ShowWindows.Clear();
        ShowWindows.InsertRange(0, tempList);
    }

    /// <summary>
    /// 获取当前正在显示的窗口队列
    /// </summary>
    /// <returns></returns>
    public static List<UIPanelBehaviour> GetShownWindowList()
    {
        for (int i = 0; i < ShowWindows.Count; i++)
        {
            // After each removal the scan restarts from 0 (i is set to -1 and then incremented),
            // so runs of nulls are all removed. The live list itself is returned, so changes made
            // by callers affect the manager.
            if (ShowWindows[i] == null)
			{
				ShowWindows.RemoveAt(i);
				i = -1;
			}
        }

        return ShowWindows;
    }

    /// <summary>
    /// 获取当前正在显示的窗口队列显示的最后一个窗口名称,如果为空字符，代表只显示主界面
    /// </summary>
    /// <returns></returns>
    public static string GetTopUIName()
    {
        // Only active windows count, so a window hidden by HideOther_SecondWindow is passed over.
        // An empty string means no listed window is visible.
        for (int i = ShowWindows.Count - 1; i >= 0; --i)
        {
            if (ShowWindows[i] != null && ShowWindows[i].gameObject.activeSelf)
            {
                return ShowWindows[i].name;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// 获取当前正在显示的窗口队列显示的最后一个窗口名称之外的名称.如果为空字符，代表最上层界面即为"HomeUI"
    /// </summary>
    /// <returns></returns>
    public static string GetTopUINameExcept(string exceptUIName)
    {
        for (int i = ShowWindows.Count - 1; i >= 0; --i)
        {
            // Unlike GetTopUIName, this does not check whether the window is active.
            if (ShowWindows[i] != null && ShowWindows[i].name != exceptUIName)
            {
                return ShowWindows[i].name;
            }
        }

        return "HomeUI";
    }

    /// <summary>
    /// 获取当前正在显示的窗口队列显示最上层的窗口
    /// </summary>
    /// <returns></returns>
    public static GameObject GetTopUIGo()
    {
        for (int i = ShowWindows.Count - 1; i >= 0; --i)
        {
            if (ShowWindows[i] != null && ShowWindows[i].gameObject != null && ShowWindows[i].gameObject.activeSelf)
            {
                return ShowWindows[i].gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// 判断指定UI是否在当前正在显示的窗口队列里
    /// </summary>
    /// <param name="uiName"></param>
    /// <returns></returns>
    public static bool IsInShownList(string uiName)
    {
        for (int i = 0; i < ShowWindows.Count; i++)
        {
            if (ShowWindows[i] != null && ShowWindows[i].name == uiName)
            {
                return true;
            }
        }
        
        return false;
    }

    /// <summary>
    /// 通过ui名字获取其对象
    /// </summary>
    /// <param name="uiName"></param>
    /// <returns></returns>
    public static GameObject GetUIGoByName(string uiName)
    {
        for (int i = 0; i < ShowWindows.Count; i++)
        {
            if (ShowWindows[i] != null && ShowWindows[i].name == uiName && ShowWindows[i].gameObject != null)
            {
                return ShowWindows[i].gameObject;
            }
        }

        return null;
    }

    /// Called by Lua. 打开指定名字的面板
    public static void ShowWindowByUIName(string uiName, UIWindowShowMode type, params object[] args)
    {
        if (!Current)
        {
            return;
        }

        switch (type)
        {
            case UIWindowShowMode.DoNothing_SecondWindow:
                // Only DoNothing_SecondWindow is handled. Any other mode opens nothing.
                ShowSecondWindow(uiName, type, args);
                break;
        }
    }

    //显示第二界面
    private static void ShowSecondWindow(string uiName, UIWindowShowMode type, params object[] args)
    {
        GameObject window = AddWindowByName(uiName);
        UIPanelBehaviour widgetBase = window.GetComponent<UIPanelBehaviour>();
        widgetBase.ShowType = type;
        widgetBase.FirstWindow = CurFirstWindow;
        widgetBase.PreWindow = CurSecondWindow;
        CurSecondWindow = window;

        widgetBase.Show(args);
        ShowWindows.Add(widgetBase);
        UIPanelManager.Instance.SetAllActivedWindowDepth();
        UIPanelManager.Instance.SetHomeUIBottomBarDepth(uiName);
    }

    private static GameObject AddWindowByName(string uiName)
    {
        GameObject window = UIGlobal.CreateUI(uiName, Current.gameObject);
        if (!window)
        {
            GameLog.LogError("CreateUI failed: " + uiName);
            return null;
        }
        UIWidget widget = window.GetComponent<UIWidget>();
        if (widget)
        {
            widget.enabled = false;
            int left = widget.leftAnchor.absolute;
            int right = widget.rightAnchor.absolute;
            int top = widget.topAnchor.absolute;
            int bottom = widget.bottomAnchor.absolute;
            widget.enabled = true;
            widget.SetAnchor(Current.gameObject, left, bottom, right, top);
        }
        // The class is resolved from uiName with Type.GetType. A prefab and a panel class with the
        // same name are both needed for GetComponent to find the panel.
        window.AddComponent(System.Type.GetType(uiName));
        return window;
    }

    /// 关闭界面
    public static void OnCloseWindow(string uiName, params object[] args)
    {
        UIPanelBehaviour widgetBase = GetClosingWindow(uiName);
        if (!widgetBase)
        {
            GameLog.Log("Don't Find Window:" + uiName);
            return;
        }

        switch (widgetBase.ShowType)
        {
            case UIWindowShowMode.HideOther_FirstWindow:
            case UIWindowShowMode.DoNothing_FirstWindow:
                widgetBase.CloseWindow();
                break;
            case UIWindowShowMode.DoNothing_SecondWindow:
                CurSecondWindow = widgetBase.PreWindow;
                widgetBase.CloseWindow();
                break;
            case UIWindowShowMode.Guide:
                if (GuideWindowObj != null)
                {
                    GuideWindowObj.SetActive(false);
                }
                break;
            case UIWindowShowMode.Story:
                if (StoryWindowObj != null)
                {
                    StoryWindowObj.SetActive(false);
                }
                break;
            case UIWindowShowMode.HideOther_SecondWindow:
                widgetBase.PreWindow.SetActive(true);
                CurSecondWindow = widgetBase.PreWindow;
                widgetBase.CloseWindow();
                break;
            case UIWindowShowMode.Tips:
                if (TipsGo != null)
                {
                    DestroyImmediate(TipsGo);
                }
                break;
        }

        if (uiName != "TipsPanel" || ( TipsGo != null && TipsGo.name != uiName))
        {
            UIPanelManager.Instance.SetHomeUIBottomBarDepth(GetTopUIName());
        }
    }

    public static void ChangeUIToTop(string uiName)
    {
        // An empty name or "0" means there is no target, and the call is ignored.
        if (string.IsNullOrEmpty(uiName) || uiName == "0")
        {
            return;
        }

        if (uiName == "HomeUI")
        {
            // For HomeUI, every listed window except GuideMask is destroyed and removed. i steps
            // back after each removal so the entry that moves into the same index is not skipped.
            for (int i = 0; i < ShowWindows.Count; ++i)
            {
                if (ShowWindows[i] == null)
                {
                    continue;
                }
                if (ShowWindows[i].name != "GuideMask")
                {
                    DestroyImmediate(ShowWindows[i].gameObject);
                    ShowWindows.RemoveAt(i);
                    --i;
                }
            }
        }
        else if (IsInShownList(uiName))
        {
            GameObject uiGo = GetUIGoByName(uiName);
            if (uiGo == null)
            {
                Debug.LogError("箭头指向的界面为空 OnCloseWindow");
                // If the target object is gone, the guide mask is closed instead.
                OnCloseWindow<GuideMask>();
                return;
            }
            // Walks down from the top and closes each active window until the target is reached.
            // Inactive windows above the target stay in place. For a list A, B, C with target A, C
            // is closed and then B.
            for (int i = ShowWindows.Count - 1; i >= 0; --i)
            {
                if (ShowWindows[i] == null)
                {
                    continue;
                }
                if (ShowWindows[i].name == uiName)
                {
                    break;
                }
                if (ShowWindows[i].gameObject.activeSelf)
                {
                    OnCloseWindow(ShowWindows[i].name);
                }
            }
        }
        else
        {
            // A target that is not in the list is opened as a new second window by name.
            ShowWindowByUIName(uiName,UIWindowShowMode.DoNothing_SecondWindow);
        }
    }

}
