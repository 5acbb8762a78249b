/*
 * Draws one reward band row: its rank range, a highlight when the player's rank falls inside it,
 * and the rewards. The rewards are the money and up to two items from the mail config the band
 * points to. The band and the player's rank arrive as UpdateUI arguments. Reward contents are
 * looked up by mail ID, then by item ID.
 */
using UnityEngine;

public class RankRewardRuleDetailItem : sjScrollViewListItem
{
    private UISprite Frame_;
    private UILabel Name_;
    private UILabel MoneyLabel_;
    private UISprite ItemIcon1_;
    private UILabel ItemNum1_;
    private UISprite ItemIcon2_;
    private UILabel ItemNum2_;
    
	private void Awake ()
	{
        Frame_ = transform.FindChild("Frame").GetComponent<UISprite>();
        Name_ = transform.FindChild("Name").GetComponent<UILabel>();
        MoneyLabel_ = transform.FindChild("RewardContainer/Money/Value").GetComponent<UILabel>();
        ItemIcon1_ = transform.FindChild("RewardContainer/ItemIcon01/Icon").GetComponent<UISprite>();
        ItemNum1_ = transform.FindChild("RewardContainer/ItemIcon01/Count").GetComponent<UILabel>();
        ItemIcon2_ = transform.FindChild("RewardContainer/ItemIcon02/Icon").GetComponent<UISprite>();
        ItemNum2_ = transform.FindChild("RewardContainer/ItemIcon02/Count").GetComponent<UILabel>();
	}
	
	private void Start () {
	
	}

    public override void UpdateUI(params object[] args)
    {
        pb.PvpRankRewardType rankRewardType = (pb.PvpRankRewardType)args[0];
        // Rank 0, sent when the player is unranked, matches no band starting at 1 or above.
        int self_rank = (int)args[1];
        int start_rank = rankRewardType.StartRank;  // 起始排名
        int end_Rank = rankRewardType.EndRank;      // 截止排名
        // An end rank of 0 or less marks a single-rank band. Start 4, end 10 labels the range and
        // highlights ranks 4 through 10; start 1, end 0 labels rank 1 and highlights only rank 1.
        if (end_Rank > 0)
        {
            Name_.text = string.Format("第{0}-{1}名", start_rank, end_Rank);
            Frame_.spriteName = (self_rank >= start_rank && self_rank <= end_Rank) ? "frame_tiaomu_lv" : "frame_tiaomu_huang";
        }
        else
        {
            Name_.text = string.Format("第{0}名", start_rank);
            Frame_.spriteName = (self_rank == start_rank) ? "frame_tiaomu_lv" : "frame_tiaomu_huang";
        }
        // 排名奖励来自邮件
        pb.MailType mailType = DataConfigMgr.Instance.QueryMailTypeByID(rankRewardType.MailID);

        // If no mail config is found, all reward widgets keep whatever they last showed.
        if (mailType != null)
        {
            if (mailType.Money > 0)
            {
                MoneyLabel_.text = mailType.Money.ToString();
                // Toggles the value's parent object, hiding the money cell as a whole rather than
                // leaving an empty label.
                MoneyLabel_.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                MoneyLabel_.transform.parent.gameObject.SetActive(false);
            }

            // A zero count empties the item slot instead of hiding it. An item ID with no config
            // leaves the slot unchanged.
            if (mailType.ItemNum_1 > 0)
            {
                pb.ItemType itemType1 = DataConfigMgr.Instance.GetItemType(mailType.ItemID_1);
                if (itemType1 != null)
                {
                    ItemIcon1_.spriteName = itemType1.Icon;
                    ItemNum1_.text = mailType.ItemNum_1.ToString();
                }
            }
            else
            {
                ItemIcon1_.spriteName = string.Empty;
                ItemNum1_.text = string.Empty;
            }

            if (mailType.ItemNum_2 > 0)
            {
                pb.ItemType itemType2 = DataConfigMgr.Instance.GetItemType(mailType.ItemID_2);
                if (itemType2 != null)
                {
                    ItemIcon2_.spriteName = itemType2.Icon;
                    ItemNum2_.text = mailType.ItemNum_2.ToString();
                }
            }
            else
            {
                ItemIcon2_.spriteName = string.Empty;
                ItemNum2_.text = string.Empty;
            }
        }
    }

    private void Update () {

    }
}
