using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using dordetec;

/// <summary>
/// Role creation in the "CreateRole" scene, which LoginPanel loads when the gate asks for a new
/// role: the role cards of the RoleType table (RoleSelectRow rows of RoleSelectItem cards), a name
/// field filled with a random name from the server, and the confirm button, which logs in to the
/// game server as a new role.
/// </summary>
public class CreateRolePanel : UIPanelBehaviour
{
    // RoleSelectRow places three cards side by side.
    private const int RoleCountPerRow = 3;

    private GameObject CenterAnchor_;
    private UIInput NameInput_;
    private GameObject Btn_RandomName;
    private GameObject Btn_Ok;
    private GameObject RoleListContainer_;
    private sjScrollView RoleScrollView_;
    private pb.RoleType SelRoleType_ = null;
    private bool HasRequestedName_ = false;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        GameObject background = CenterAnchor_.transform.FindChild("Background").gameObject;
        NameInput_ = background.transform.FindChild("NameInput").GetComponent<UIInput>();
        Btn_RandomName = background.transform.FindChild("Btn_RandomName").gameObject;
        Btn_Ok = background.transform.FindChild("Btn_Ok").gameObject;
        RoleListContainer_ = background.transform.FindChild("RoleListContainer").gameObject;

        RoleScrollView_ = UIGlobal.CreateNew<sjScrollView>(RoleListContainer_);
        RoleScrollView_.InitVScrollView_ColumnNum(1);
        RoleScrollView_.AdjustSize();

        UIEventListener.Get(Btn_RandomName).onClick = OnClickBtnRandomName;
        UIEventListener.Get(Btn_Ok).onClick = OnClickBtnOk;
    }

    /// <summary>
    /// The game server connection opens while this scene loads, so the first random name is asked
    /// for once it is up.
    /// </summary>
    protected override void OnUpdate()
    {
        if (!HasRequestedName_ && GameLogic.Instance.IsConnectGameServer())
        {
            HasRequestedName_ = true;
            Player.Instance.SendMsg_RequestName();
        }
    }

    /// <summary>
    /// The panel is part of the scene rather than opened by UIManager, so it fills itself here.
    /// The first role is selected to begin with.
    /// </summary>
    protected override IEnumerator OnStart()
    {
        List<pb.RoleType> roleList = DataConfigMgr.Instance.GetRoleTypeList();
        if (roleList.Count > 0)
        {
            SelRoleType_ = roleList[0];
        }
        UpdateRoleList(true);
        yield break;
    }

    protected override void OnBeginDestroy()
    {
    }

    protected override void OnShow(params object[] args)
    {
    }

    protected override void OnReShow()
    {
    }

    protected override void OnClose()
    {
    }

    protected override void OnRegEvent()
    {
        EventDispatcher.AddEventListener<pb.RoleType>("CreateRolePanel.ProcSelectRoleType", ProcSelectRoleType);
        EventDispatcher.AddEventListener<string>("CreateRolePanel.ProcUpdateRequestName", ProcUpdateRequestName);
        EventDispatcher.AddEventListener<string>("CreateRolePanel.CreateFailed", ProcCreateFailed);
    }

    protected override void OnUnregEvent()
    {
        EventDispatcher.RemoveEventListener<pb.RoleType>("CreateRolePanel.ProcSelectRoleType", ProcSelectRoleType);
        EventDispatcher.RemoveEventListener<string>("CreateRolePanel.ProcUpdateRequestName", ProcUpdateRequestName);
        EventDispatcher.RemoveEventListener<string>("CreateRolePanel.CreateFailed", ProcCreateFailed);
    }

    /// <summary>
    /// One row per three roles; a reset rebuilds the rows, otherwise they are refilled in place to
    /// move the selection frame.
    /// </summary>
    private void UpdateRoleList(bool bReset)
    {
        if (bReset)
        {
            RoleScrollView_.Reset();
        }
        else
        {
            RoleScrollView_.ResetForUpdateCurListData();
        }

        List<pb.RoleType> roleList = DataConfigMgr.Instance.GetRoleTypeList();
        int selectID = (SelRoleType_ != null ? SelRoleType_.ID : 0);
        for (int i = 0; i < roleList.Count; i += RoleCountPerRow)
        {
            List<pb.RoleType> rowList = roleList.GetRange(i, Mathf.Min(RoleCountPerRow, roleList.Count - i));
            RoleScrollView_.Add<RoleSelectRow>(rowList, selectID, null, null, null);
        }

        if (!bReset)
        {
            RoleScrollView_.UpdateCurListItemData();
        }
    }

    private void ProcSelectRoleType(pb.RoleType roleType)
    {
        SelRoleType_ = roleType;
        UpdateRoleList(false);
    }

    private void ProcUpdateRequestName(string name)
    {
        NameInput_.value = name;
    }

    private void ProcCreateFailed(string tips)
    {
        Tips.Text(tips);
    }

    private void OnClickBtnRandomName(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        Player.Instance.SendMsg_RequestName();
    }

    /// <summary>
    /// The server answers with GS2CCreateUserRet: a used name comes back as CreateFailed, success
    /// goes on to the "Game" scene.
    /// </summary>
    private void OnClickBtnOk(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        if (SelRoleType_ == null)
        {
            return;
        }
        Player.Instance.SendMsg_C2GSLogin(true, SelRoleType_.HeadIcon, SelRoleType_.Faction, NameInput_.value);
    }
}
