/*
 * Shows the result screen after a practice PvP run. OnShow takes a reward record as its first
 * argument and draws one to three rank letter sprites from its classify mode. It fills the money
 * and experience labels, rebuilds up to two reward item icons and picks a title sprite from
 * whether every match was won, then replays a title effect. Child objects are looked up once in
 * OnAwake, so the hierarchy paths there must match the prefab layout. The OK button closes both
 * BattlePanel and this panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class PvpPracticeAccountPanel : UIPanelBehaviour
{
	private GameObject CenterAnchor_;
	private GameObject TitleContainer_;
	private UISprite TitleSprite_;
	
	private UISprite RankValue1_;
	private UISprite RankValue2_;
	private UISprite RankValue3_;

    private UILabel RewardMoney_;
    private UILabel RewardExp_;

    private GameObject RewardItemContainer_;
    /// <summary>
    /// Reward items created by the last OnShow, kept so that the next OnShow can destroy them
    /// before building new ones.
    /// </summary>
    private List<RewardItem> ItemList_ = new List<RewardItem>();

    private GameObject Btn_OK;
    
    /// <summary>
    /// The effect instance attached to the title sprite, or null before the first show.
    /// </summary>
    private GameObject TitleEffect_;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;

        Background_ = CenterAnchor_.transform.FindChild("Background").gameObject;
        TitleContainer_ = Background_.transform.FindChild("TitleContainer").gameObject;
        TitleSprite_ = TitleContainer_.transform.FindChild("word").GetComponent<UISprite>();

        RankValue1_ = Background_.transform.FindChild("Rank/Value1").GetComponent<UISprite>();
        RankValue2_ = Background_.transform.FindChild("Rank/Value2").GetComponent<UISprite>();
        RankValue3_ = Background_.transform.FindChild("Rank/Value3").GetComponent<UISprite>();

        Btn_OK = CenterAnchor_.transform.FindChild("Background/Btn_OK").gameObject;

        RewardMoney_ = CenterAnchor_.transform.FindChild("Background/RewardContainer/RewardMoney/Value").GetComponent<UILabel>();
        RewardExp_ = CenterAnchor_.transform.FindChild("Background/RewardContainer/RewardExp/Value").GetComponent<UILabel>();

        RewardItemContainer_ = CenterAnchor_.transform.FindChild("Background/RewardContainer/RewardItemContainer").gameObject;


        UIEventListener.Get(Btn_OK).onClick = OnClickBtnOk;

        // The same OK button is registered under two guide button types, so either guide step can
        // point at it.
        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.PvpPracticeAccountPanel_Quit, Btn_OK);
        GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_PvpPracticeAccountPanel, Btn_OK);
        
    }

    private void OnClickBtnOk(GameObject go)
    {
        UIGlobal.PlayUISound("SFX_Button01", false);

        GameLog.Log("OnClickBtnOk");
        // After the click sound, a second sound is started with its looping flag set; then the
        // battle panel is closed before this one.
        UIGlobal.PlayUISound("Goal_Oriented_060_sec_mp3", true);

        UIManager.OnCloseWindow<BattlePanel>();
        UIManager.OnCloseWindow<PvpPracticeAccountPanel>();
    }
    

    void OnDisable()
    {
        // The title container is switched back on whenever the panel is disabled, so it is active
        // again the next time the panel shows.
        TitleContainer_.SetActive(true);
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
        // args[0] must be a pb.PvpActivityRewardType; a missing argument or another type makes
        // this cast throw before anything is drawn.
        pb.PvpActivityRewardType protoData = (pb.PvpActivityRewardType)args[0];

        e_ClassifyMode mode = (e_ClassifyMode)(protoData.ClassifyMode);

        // Each case sets the active state of the rank sprites it needs. SSS shows three "font_S"
        // sprites, SS shows two and S shows one, while A and B each show one sprite with their own
        // letter. A mode with no case leaves the sprites as the previous show left them.
        switch (mode)
        {
            case e_ClassifyMode.SSS:
                RankValue1_.gameObject.SetActive(true);
                RankValue2_.gameObject.SetActive(true);
                RankValue3_.gameObject.SetActive(true);
                RankValue1_.spriteName = "font_S";
                RankValue2_.spriteName = "font_S";
                RankValue3_.spriteName = "font_S";
                break;
            case e_ClassifyMode.SS:
                RankValue1_.gameObject.SetActive(true);
                RankValue2_.gameObject.SetActive(true);
                RankValue3_.gameObject.SetActive(false);
                RankValue1_.spriteName = "font_S";
                RankValue2_.spriteName = "font_S";
                break;
            case e_ClassifyMode.S:
                RankValue1_.gameObject.SetActive(true);
                RankValue2_.gameObject.SetActive(false);
                RankValue3_.gameObject.SetActive(false);
                RankValue1_.spriteName = "font_S";
                break;
            case e_ClassifyMode.A:
                RankValue1_.gameObject.SetActive(true);
                RankValue2_.gameObject.SetActive(false);
                RankValue3_.gameObject.SetActive(false);
                RankValue1_.spriteName = "font_A";
                break;
            case e_ClassifyMode.B:
                RankValue1_.gameObject.SetActive(true);
                RankValue2_.gameObject.SetActive(false);
                RankValue3_.gameObject.SetActive(false);
                RankValue1_.spriteName = "font_B";
                break;
        }

        RewardMoney_.text = protoData.RewardMoney.ToString();
        RewardExp_.text = protoData.RewardExp.ToString();
        

        // The previous show's items are destroyed at once and the list is emptied, so reopening
        // the panel never stacks icons.
        for(int i = 0; i < ItemList_.Count; i++)
        {
            GameObject.DestroyImmediate(ItemList_[i].gameObject);
        }
        ItemList_.Clear();
        
        var itemType1 = DataConfigMgr.Instance.GetItemType(protoData.RewardItem1ID);
        // An item slot is built only when its id resolves to a configured item type and its count
        // is positive; an unknown id or a zero count is skipped.
        if(itemType1 != null && protoData.RewardItem1Num > 0)
        {
            RewardItem item = UIGlobal.CreateNew<RewardItem>(RewardItemContainer_);
            item.UpdateUI(itemType1.Icon, protoData.RewardItem1Num);
            ItemList_.Add(item);
        }
        
        var itemType2 = DataConfigMgr.Instance.GetItemType(protoData.RewardItem2ID);
        if(itemType2 != null && protoData.RewardItem2Num > 0)
        {
            RewardItem item = UIGlobal.CreateNew<RewardItem>(RewardItemContainer_);
            item.UpdateUI(itemType2.Icon, protoData.RewardItem2Num);
            ItemList_.Add(item);
        }
        
        // Items are laid out 100 units apart and centred: one item sits at x 0, and two items
        // start at -50, so they land at -50 and 50. With zero items the loop below does nothing.
        float posx = 0f;
        if(ItemList_.Count == 1)
        {
            posx = 0f;
        }
        else if(ItemList_.Count == 2)
        {
            posx = -50f;
        }
        
        for(int i = 0; i < ItemList_.Count; i++)
        {
            RewardItem item = ItemList_[i];
            item.transform.localPosition = new Vector3(posx, 0f, 0f);
            posx += 100f;
        }


        // The title sprite depends on the practice manager's all-win check, and MakePixelPerfect
        // then resizes the sprite to match the chosen image.
        if(Player.Instance.PvpPracticeMgr.IsAllWin())
        {
            TitleSprite_.spriteName = "font_wansheng";
        }
        else
        {
            TitleSprite_.spriteName = "font_wanchengtiaozhan";
        }
        TitleSprite_.MakePixelPerfect();

        PlayTitleEffect();
    }

    private void PlayTitleEffect()
    {
        // Any earlier effect is destroyed first, so repeated shows keep only one effect on the
        // title.
        if(TitleEffect_ != null)
        {
            DestroyImmediate(TitleEffect_);
        }
        TitleEffect_ = UIGlobal.AddUIEffect(TitleSprite_.gameObject, "SE_Win");
        // The new effect is moved 20 units down from where AddUIEffect placed it.
        TitleEffect_.transform.localPosition -= new Vector3(0f, 20f, 0f);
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
    
}
