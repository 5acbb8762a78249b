/*
 * One clickable row in the faction list. UpdateUI stores the faction and PvP mode and sets the
 * label text, frame sprite and icon sprite for that faction. A click sends a waiting-for-battle
 * status with those stored values and then closes the faction panel.
 */
using UnityEngine;
using dordetec;
using pb;

public class FactionSelectItem : MonoBehaviour
{
    UILabel Text_;
    UISprite FactionFrame_;
    UISprite FactionIcon_;
    e_Faction Faction_;
    pb.PvpBattleMode CurPvpBattleMode_;

    void Awake()
    {
        Text_ = transform.FindChild("Text").GetComponent<UILabel>();
        FactionFrame_ = transform.FindChild("Faction").GetComponent<UISprite>();
        FactionIcon_ = transform.FindChild("Faction/Icon").GetComponent<UISprite>();

        // The whole row receives clicks, not a child of it.
        UIEventListener.Get(gameObject).onClick = OnClickFactionSelectItem;
    }

    public void UpdateUI(e_Faction faction, pb.PvpBattleMode battleMode)
    {
        Faction_ = faction;
        CurPvpBattleMode_ = battleMode;

        string textStr = string.Empty;
        string frameName = string.Empty;
        string iconName = string.Empty;
        // Any faction outside the four cases leaves all three strings empty, so the frame name
        // ends up as the suffix alone.
        switch (Faction_)
        { 
            case e_Faction.Air:
                {
                    textStr = "空气元素";
                    frameName = "green1";
                    iconName = "wind1";
                    break;
                }
            case e_Faction.Fire:
                {
                    textStr = "烈火元素";
                    frameName = "red1";
                    iconName = "fire1";
                    break;
                }
            case e_Faction.Water:
                {
                    textStr = "净水元素";
                    frameName = "blue1";
                    iconName = "water1";
                    break;
                }
            case e_Faction.Earth:
                {
                    textStr = "砂土元素";
                    frameName = "brown1";
                    iconName = "earth1";
                    break;
                }
        }

        // Every frame name gets the size suffix, e.g. Fire gives red1_33x33; the icon name is used
        // unchanged.
        frameName = frameName + "_33x33";

        Text_.text = textStr;
        FactionFrame_.spriteName = frameName;
        FactionIcon_.spriteName = iconName;
    }
    
    void OnClickFactionSelectItem(GameObject go)
    {
        // Relies on UpdateUI having run first; otherwise the default faction and mode are sent.
        Player.Instance.SendMsg_PvpBattleStatus(pb.PvpBattleStatus.WaitingForBattle, CurPvpBattleMode_, Faction_);
        UIManager.OnCloseWindow<FactionSelectPanel>();
    }

}
