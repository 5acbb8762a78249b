using UnityEngine;
using System.Collections;

/// <summary>
/// Asks the player to confirm a surrender. The confirmation is handed to BattlePanel through the
/// "BattlePanel.Surrender" event; BattlePanel also closes this dialog when the server reports a
/// surrender by either side.
/// </summary>
public class SurrenderPanel : UIPanelBehaviour
{
    private GameObject CenterAnchor_;
    private GameObject Btn_Ok;
    private GameObject Btn_Cancel;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        GameObject background = CenterAnchor_.transform.FindChild("Background").gameObject;
        Btn_Ok = background.transform.FindChild("Btn_Ok").gameObject;
        Btn_Cancel = background.transform.FindChild("Btn_Cancel").gameObject;

        UIEventListener.Get(Btn_Ok).onClick = OnClickBtnOk;
        UIEventListener.Get(Btn_Cancel).onClick = OnClickBtnCancel;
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
    }

    protected override void OnReShow()
    {
    }

    protected override void OnClose()
    {
    }

    protected override void OnRegEvent()
    {
    }

    protected override void OnUnregEvent()
    {
    }

    private void OnClickBtnOk(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        // Closed here in every mode: a PvE surrender gets no server status to close it.
        UIManager.OnCloseWindow<SurrenderPanel>();
        dordetec.EventDispatcher.TriggerEvent("BattlePanel.Surrender");
    }

    private void OnClickBtnCancel(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        UIManager.OnCloseWindow<SurrenderPanel>();
    }
}
