using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Daily sign-in calendar: one SigninListItem per day of Player.SignMgr, signed by clicking the day
/// that waits. args[0] is true on the first opening since the last sign-in (UIHomeManager), which
/// moves the list to that day.
/// </summary>
public class SigninPanel : UIPanelBehaviour
{
    private GameObject CenterAnchor_;
    private GameObject Btn_Close;
    private GameObject ListContainer_;
    private sjScrollView ScrollView_;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        GameObject background = CenterAnchor_.transform.FindChild("Background").gameObject;
        Btn_Close = background.transform.FindChild("Btn_Close").gameObject;
        ListContainer_ = background.transform.FindChild("ListContainer").gameObject;

        // One day per row, laid out like the task list.
        ScrollView_ = UIGlobal.CreateNew<sjScrollView>(ListContainer_);
        ScrollView_.InitVScrollView_ColumnNum(1);
        ScrollView_.InitBorder(5, 5, 0, 0);
        ScrollView_.InitVSpace(20);
        ScrollView_.AdjustSize();

        UIEventListener.Get(Btn_Close).onClick = OnClickBtnClose;

        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_SigninPanel, Btn_Close);
    }

    protected override void OnUpdate()
    {
    }

    protected override IEnumerator OnStart()
    {
        yield break;
    }

    protected override void OnBeginDestroy()
    {
    }

    protected override void OnShow(params object[] args)
    {
        ProcUpdateUI();

        // A guide step opens this panel by name with no argument.
        if (args.Length > 0 && (bool)args[0])
        {
            List<SigninData> list = Player.Instance.SignMgr.GetSignList();
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].GetState() == e_SignState.Wait)
                {
                    ScrollView_.LocationByDataIndex(i);
                    break;
                }
            }
        }
    }

    protected override void OnReShow()
    {
    }

    protected override void OnClose()
    {
    }

    protected override void OnRegEvent()
    {
        dordetec.EventDispatcher.AddEventListener("SigninPanel.ProcSignin", ProcSignin);
        dordetec.EventDispatcher.AddEventListener("SigninPanel.ProcUpdateUI", ProcUpdateUI);
    }

    protected override void OnUnregEvent()
    {
        dordetec.EventDispatcher.RemoveEventListener("SigninPanel.ProcSignin", ProcSignin);
        dordetec.EventDispatcher.RemoveEventListener("SigninPanel.ProcUpdateUI", ProcUpdateUI);
    }

    /// <summary>
    /// The sign-in reply: the rows are refilled in place, so the signed day shows its new state
    /// and the list keeps its scroll position.
    /// </summary>
    private void ProcSignin()
    {
        ScrollView_.ResetForUpdateCurListData();
        AddSignList();
        ScrollView_.UpdateCurListItemData();
    }

    /// <summary>
    /// A new calendar (opening, or the server's day reset): the list is rebuilt from the start.
    /// </summary>
    private void ProcUpdateUI()
    {
        ScrollView_.Reset();
        AddSignList();
    }

    private void AddSignList()
    {
        List<SigninData> list = Player.Instance.SignMgr.GetSignList();
        for (int i = 0; i < list.Count; ++i)
        {
            ScrollView_.Add<SigninListItem>(list[i], null, null, null, null);
        }
    }

    private void OnClickBtnClose(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        UIManager.OnCloseWindow<SigninPanel>();
    }
}
