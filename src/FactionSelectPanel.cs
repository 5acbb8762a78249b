/*
 * Faction chooser for PvP. OnShow takes the PvP battle mode as its first argument and creates one
 * FactionSelectItem per faction under the container. Each item gets the mode, so the item itself
 * sends the choice and closes this panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using dordetec;
using pb;

public class FactionSelectPanel : UIPanelBehaviour
{
    GameObject CenterAnchor_;
    GameObject Btn_Close;
    GameObject FactionContainer_;
    pb.PvpBattleMode CurPvpBattleMode_ = pb.PvpBattleMode.Mode_1v1_Primary;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        Btn_Close = CenterAnchor_.transform.FindChild("Background/Btn_Close").gameObject;
        FactionContainer_ = CenterAnchor_.transform.FindChild("Background/FactionContainer").gameObject;

        UIEventListener.Get(Btn_Close).onClick = OnClickBtnClose;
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
        // args[0] is required here; showing the panel without it throws.
        CurPvpBattleMode_ = (pb.PvpBattleMode)args[0];

        // List order sets row order: Air at the top, Earth at the bottom.
        List<e_Faction> factions = new List<e_Faction>();
        factions.Add(e_Faction.Air);
        factions.Add(e_Faction.Fire);
        factions.Add(e_Faction.Water);
        factions.Add(e_Faction.Earth);

        // Items stack downward from y -60 in steps of 90, so the four rows sit at -60, -150, -240
        // and -330, with x fixed at 50.
        float startX = 50.0f;
        float startY = -60.0f;
        float gapY = 90.0f;

        for (int i = 0; i < factions.Count; ++i)
        {
            e_Faction faction = factions[i];

            FactionSelectItem item = UIGlobal.CreateNew<FactionSelectItem>(FactionContainer_);
            item.transform.localPosition = new Vector3(startX, startY, 0);
            startY -= gapY;

            item.UpdateUI(faction, CurPvpBattleMode_);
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
    }

    protected override void OnUnregEvent()
    {
    }

    /// <summary>
    /// Closing without a pick sends no status.
    /// </summary>
    void OnClickBtnClose(GameObject go)
    {
        UIManager.OnCloseWindow<FactionSelectPanel>();
    }
}
