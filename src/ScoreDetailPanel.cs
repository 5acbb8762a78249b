/*
 * Finds its four value labels and the close button under Center_Anchor/Background once, in
 * OnAwake. OnShow then fills the labels from the score data passed as its first argument, and the
 * close button shuts the window through UIManager. The total label is summed from the three parts,
 * not read from the data. The close button is also registered with GuideButtonManager under
 * ToHomeUI_ScoreDetailPanel.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Breaks a result row's score into its parts; OnShow expects the row's pb.BattleScoresData, and a
/// row without score data shows zeros.
/// </summary>
public class ScoreDetailPanel : UIPanelBehaviour
{
    private GameObject CenterAnchor_;
    private GameObject Btn_Close;

    private UILabel BaseScores_;
    private UILabel ObstructRivalScores_;
    private UILabel AdditionalRewardScores_;
    private UILabel TotalScores_;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        GameObject background = CenterAnchor_.transform.FindChild("Background").gameObject;
        Btn_Close = background.transform.FindChild("Btn_Close").gameObject;

        // Paths are relative to Background; if a child is missing, FindChild returns null and
        // OnAwake throws here.
        BaseScores_ = background.transform.FindChild("BaseScores/Value").GetComponent<UILabel>();
        ObstructRivalScores_ = background.transform.FindChild("ObstructRivalScores/Value").GetComponent<UILabel>();
        AdditionalRewardScores_ = background.transform.FindChild("AdditionalRewardScores/Value").GetComponent<UILabel>();
        TotalScores_ = background.transform.FindChild("TotalScores/Value").GetComponent<UILabel>();

        // Assignment replaces any click handler already on the button rather than adding to it.
        UIEventListener.Get(Btn_Close).onClick = OnClickBtnClose;

        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_ScoreDetailPanel, Btn_Close);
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
        // args must hold at least one element. A null cast succeeds and is replaced below, but an
        // object of another type throws InvalidCastException.
        pb.BattleScoresData data = (pb.BattleScoresData)args[0];
        if (data == null)
        {
            data = new pb.BattleScoresData();
        }

        BaseScores_.text = data.BaseScores.ToString();
        ObstructRivalScores_.text = data.ObstructRivalScores.ToString();
        AdditionalRewardScores_.text = data.AdditionalRewardScores.ToString();
        // The same sum as the score shown on the result row.
        TotalScores_.text = (data.BaseScores + data.ObstructRivalScores + data.AdditionalRewardScores).ToString();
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

    private void OnClickBtnClose(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        UIManager.OnCloseWindow<ScoreDetailPanel>();
    }
}
