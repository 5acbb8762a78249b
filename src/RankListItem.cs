/*
 * Renders one row of the PvP ranking list, and also serves as the pinned copy of the player's own
 * row under the list. UpdateUI fills a list row from its arguments (mode, rank record, pinned row
 * position) and adds particle effects to qualifying rows. Each frame, Update shows or hides those
 * effects by the row's height in the view. For the player's own row, Update also fires
 * RankPanel.ShowSelfItem so the panel can toggle the pinned copy. The panel fills the pinned copy
 * through UpdateSelfUI instead.
 */
using UnityEngine;

public class RankListItem : sjScrollViewListItem
{
    private UISprite RankIcon_;
    private UILabel RankValue_;
    private UILabel Name_;
    private UILabel HighestScore_;
    private UILabel RankPoints_;
    private GameObject FirstTag_;
    private UISprite Frame_;

    /// <summary>
    /// Effects created by UpdateUI; both stay null for rows that don't qualify. They are destroyed
    /// at the start of the next UpdateUI so repeated calls never stack a second set.
    /// </summary>
    private GameObject RankEffect_;
    private GameObject RankFrameEffect_;

    private int Rank_;
    private string OID_;
    private bool IsSelfListItem_;
    /// <summary>
    /// World position of the pinned self row, compared each frame with this row's world y.
    /// </summary>
    private Vector3 BottomSelfPos_;
    private pb.PvpBattleMode BattleMode_;

	private void Awake ()
	{
        RankIcon_ = transform.FindChild("RankPanel/Rank").GetComponent<UISprite>();
        RankValue_ = transform.FindChild("RankPanel/Rank/Value").GetComponent<UILabel>();
        HighestScore_ = transform.FindChild("HighestScore/Value").GetComponent<UILabel>();
        Name_ = transform.FindChild("Name/Text").GetComponent<UILabel>();
        RankPoints_ = transform.FindChild("RankPoints/Value").GetComponent<UILabel>();
        Frame_ = this.gameObject.GetComponent<UISprite>();
        FirstTag_ = transform.FindChild("FirstTag").gameObject;
	}

    public override void UpdateUI(params object[] args)
    {
        // Only RankEffect_ is checked because both effects are always created together; Unity's
        // overloaded null check also treats an already destroyed effect as null.
        if (RankEffect_ != null)
        {
            GameObject.DestroyImmediate(RankEffect_);
            GameObject.DestroyImmediate(RankFrameEffect_);
        }
            
        // Arguments come in a fixed order: battle mode, rank record, pinned row position, matching
        // what RankPanel passes to ScrollView_.Add.
        BattleMode_ = (pb.PvpBattleMode)((int)args[0]);
        pb.PvpRankInfo rankInfo = (pb.PvpRankInfo)args[1];
        BottomSelfPos_ = (Vector3)args[2];

        UpdateRankIcon(rankInfo.CurRank);
        // Ranks 1 to 3 are shown by icon alone, so their number is blanked; rank 4 shows "4".
        RankValue_.text = rankInfo.CurRank <= 3 ? string.Empty : rankInfo.CurRank.ToString();
        Name_.text = rankInfo.Name.ToString();
        HighestScore_.text = rankInfo.HighestScore.ToString();
        RankPoints_.text = rankInfo.RankPoints.ToString();
        // The player's own row is green on all four labels; every other row is white.
        Name_.color = rankInfo.OID != Player.Instance.GetOID() ? new Color(1, 1, 1) : new Color(0, 1, 0);
        RankValue_.color = Name_.color;
        HighestScore_.color = Name_.color;
        RankPoints_.color = Name_.color;
        Rank_ = rankInfo.CurRank;
        OID_ = rankInfo.OID;
        IsSelfListItem_ = rankInfo.OID == Player.Instance.GetOID();

        // Effects go to ranks 1-3 in senior mode and to the player's own row in any mode.
        if ((BattleMode_ == pb.PvpBattleMode.Mode_1v1_Senior &&
			rankInfo.CurRank <= 3)
            || IsSelfListItem_)
        {
            RankEffect_ = UIGlobal.AddUIEffect(RankIcon_.gameObject, "SE_RankList01");
            RankFrameEffect_ = UIGlobal.AddUIEffect(this.gameObject, "SE_RankList02");
        }
    }

    private void UpdateRankIcon(int rank)
    {
        // Only in senior mode do ranks 1-3 get their own frame sprites and the rank 1 tag. Any
        // other rank, including 0 or negative, falls to the default sprites.
        switch (rank)
        {
            case 1:
                FirstTag_.SetActive(BattleMode_ == pb.PvpBattleMode.Mode_1v1_Senior);
                Frame_.spriteName = BattleMode_ != pb.PvpBattleMode.Mode_1v1_Senior ? "frame_paihangtiaomu" : "frame_paihangtiaomu1";
                RankIcon_.spriteName = BattleMode_ != pb.PvpBattleMode.Mode_1v1_Senior ? "icon_chuji_paiming1" : "icon_huangguan_jin";
                break;
            case 2:
                FirstTag_.SetActive(false);
                Frame_.spriteName = BattleMode_ != pb.PvpBattleMode.Mode_1v1_Senior ? "frame_paihangtiaomu" : "frame_paihangtiaomu2";
                RankIcon_.spriteName = BattleMode_ != pb.PvpBattleMode.Mode_1v1_Senior ? "icon_chuji_paiming2" : "icon_huangguan_yin";
                break;
            case 3:
                FirstTag_.SetActive(false);
                Frame_.spriteName = BattleMode_ != pb.PvpBattleMode.Mode_1v1_Senior ? "frame_paihangtiaomu" : "frame_paihangtiaomu3";
                RankIcon_.spriteName = BattleMode_ != pb.PvpBattleMode.Mode_1v1_Senior ? "icon_chuji_paiming3" : "icon_huangguan_tong";
                break;
            default:
                FirstTag_.SetActive(false);
                Frame_.spriteName = "frame_paihangtiaomu";
                RankIcon_.spriteName = "icon_paiming";
                break;
        }
        // Resizes the icon to the sprite just assigned.
        RankIcon_.MakePixelPerfect();
    }

    private void Update()
    {
        // Row height is the parent's local y plus the row's own. Outside the band from -383 to 268
        // both effects are hidden whatever the rank.
        if(transform.parent.localPosition.y + transform.localPosition.y > 268f ||
            transform.parent.localPosition.y + transform.localPosition.y < -383f ) {

            ShowEffect(RankEffect_, false);
            ShowEffect(RankFrameEffect_, false);
        }else {
            bool isSelf = OID_ == Player.Instance.GetOID();
            // ShowEffect skips null effects, so this only affects rows that got effects in
            // UpdateUI.
            if (Rank_ <= 3 || isSelf) {
                ShowEffect(RankEffect_, true);
                ShowEffect(RankFrameEffect_, true);
            } else {
                ShowEffect(RankEffect_, false);
                ShowEffect(RankFrameEffect_, false);
            }
        }

        // Runs every frame for the player's row only. At or above the pinned position, the pinned
        // copy is hidden; below it, the pinned copy is shown.
        if (OID_ == Player.Instance.GetOID())
        {
            if (transform.position.y >= BottomSelfPos_.y)
            {
                dordetec.EventDispatcher.TriggerEvent("RankPanel.ShowSelfItem", false);
            }
            else
            {
                dordetec.EventDispatcher.TriggerEvent("RankPanel.ShowSelfItem", true);
            }
        }
    }

    /// <summary>
    /// The name comes from Player, not the record. A null record means the player is absent from
    /// the list: the icon is hidden and the score cells are emptied.
    /// </summary>
    public void UpdateSelfUI(pb.PvpRankInfo selfRankInfo)
    {
        FirstTag_.SetActive(false);
        Name_.text = Player.Instance.GetName();
        Frame_.spriteName = "frame_paihangtiaomu";
        if (selfRankInfo == null)
        {
            RankIcon_.enabled = false;
            RankValue_.text = "未上榜";
            HighestScore_.text = string.Empty;
            RankPoints_.text = string.Empty;
        }
        else
        {
            RankIcon_.enabled = true;
            RankValue_.text = selfRankInfo.CurRank.ToString();
            HighestScore_.text = selfRankInfo.HighestScore.ToString();      
            RankPoints_.text = selfRankInfo.RankPoints.ToString();
        }
        Name_.color = new Color(0, 1, 0);
        RankValue_.color = Name_.color;
        HighestScore_.color = Name_.color;
        RankPoints_.color = Name_.color;
    }

    private void ShowEffect(GameObject go, bool isShow)
    {
        if (go != null)
            go.SetActive(isShow);
    }
}
