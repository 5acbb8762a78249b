/*
 * Shows the level-up result: the old and new level, reward money and a list of newly opened
 * functions, with a one-off effect above the title. When the battle panel is up the content is
 * displayed at once. Otherwise it stays hidden until the home UI raises
 * "HomeUI.PlayLevUpExpAddAniFinish", which calls PlayLevUpPanel. Closing may start the home UI
 * money animation, clears the level-up flag, and then lets the PvP and PvE handlers show their
 * account panels.
 */
using UnityEngine;
using System.Collections;

public class GrowLevTipPanel : UIPanelBehaviour {

	GameObject CenterAnchor_;
	UIPanel ThisPanel_;

	GameObject Title_;
	UILabel OrigLev_;
	UILabel NewLev_;
	UILabel OpenFunctionList_;

	GameObject RewardContainer_;
	sjRewardTipItemGroup RewardTipGroup_;

	GameObject Btn_OK;

	pb.GS2CGrowLev Data_;
	GameObject LevUpEffect_;
    /// <summary>
    /// True when the panel waited for the home UI animation; the close button then also asks for
    /// the money animation.
    /// </summary>
    bool IsShowHomeUIAni_;
	protected override void OnAwake()
	{
		CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
		ThisPanel_ = GetComponent<UIPanel>();

		Title_ = CenterAnchor_.transform.FindChild("Background/Title").gameObject;
		OrigLev_ = CenterAnchor_.transform.FindChild("Background/Lev/OrigLev/Value").GetComponent<UILabel>();
		NewLev_ = CenterAnchor_.transform.FindChild("Background/Lev/NewLev/Value").GetComponent<UILabel>();
		OpenFunctionList_ = CenterAnchor_.transform.FindChild("Background/Unlock/Tip/FunctionList").GetComponent<UILabel>();

		RewardContainer_ = CenterAnchor_.transform.FindChild("Background/Reward/Container").gameObject;
		RewardTipGroup_ = RewardContainer_.AddComponent<sjRewardTipItemGroup>();

		Btn_OK = CenterAnchor_.transform.FindChild("Background/Btn_OK").gameObject;

		UIEventListener.Get(Btn_OK).onClick = OnClickBtnClose;
		GuideButtonManager.Instance.AddBtn(e_GuideButtonType.ToHomeUI_GrowLevTipPanel, Btn_OK);
	}

	protected override void OnUpdate()
	{
	}

	void CheckGuide()
	{
	}

	protected override System.Collections.IEnumerator OnStart()
	{
		yield break;
	}

	protected override void OnShow(params object[] args)
	{
		Data_ = (pb.GS2CGrowLev)args[0];
        // The experience animation event below is raised in both branches, but only the home UI
        // branch hides the content and waits for its finish event.
        if(UIManager.IsInShownList("BattlePanel"))
        {
            IsShowHomeUIAni_ = false;
            PlayLevUpPanel();
        }
        else
        {
            IsShowHomeUIAni_ = true;
            CenterAnchor_.SetActive(false);
        }
		dordetec.EventDispatcher.TriggerEvent<pb.GS2CGrowLev>("HomeUI.PlayLevUpExpAddAni", Data_);
	}

	void PlayLevUpPanel()
	{
		CenterAnchor_.SetActive(true);
		UIGlobal.PlayUISound("SFX_LevelUp");
		pb.GS2CGrowLev pbData = Data_;
		//等级
		OrigLev_.text = "Lv" + pbData.OrigLev.ToString();
		NewLev_.text = "Lv" + pbData.NewLev.ToString();
		//奖励
		RewardTipGroup_.Reset();
		RewardTipGroup_.AddMoney(pbData.RewardMoney);
		//开启的功能
		string openListTxt = string.Empty;
		for(int i=0; i<pbData.TypeList.Count; ++i)
		{
			pb.OpenFunctionType openType = pbData.TypeList[i];
			switch(openType)
			{
			case pb.OpenFunctionType.Pvp_Primary:
				// Each known function type appends its name followed by the separator "、"; any
				// other type adds nothing.
				openListTxt += EnvVariablesMgr.Instance.GetGameString(1100) + "、";
				break;
			case pb.OpenFunctionType.Pvp_Senior:
				openListTxt += EnvVariablesMgr.Instance.GetGameString(1101) + "、";
				break;
			case pb.OpenFunctionType.Task:
				openListTxt += EnvVariablesMgr.Instance.GetGameString(1102) + "、";
				break;
			case pb.OpenFunctionType.PveStage:
				openListTxt += EnvVariablesMgr.Instance.GetGameString(1103) + "、";
				break;
			}
		}

		// The trailing separator is cut off, so names A and B build "A、B、" and are shown as "A、B".
		if(string.IsNullOrEmpty(openListTxt))	OpenFunctionList_.text = string.Empty;
		else OpenFunctionList_.text = openListTxt.Substring(0, openListTxt.Length - 1);

		PlayLevUpEffect();
	}

	/// <summary>
	/// 播放等级提升特效
	/// </summary>
	void PlayLevUpEffect()
	{
		// The effect is created once per panel and reused on later shows; OnBeginDestroy destroys
		// it.
		if(LevUpEffect_ == null)
		{
			LevUpEffect_ = UIGlobal.PlayUIEffect("SE_LevelUp", Title_.transform.position + new Vector3(0f, 0.15f, 0f));
			if(LevUpEffect_ != null)
			{
				Vector3 pos = LevUpEffect_.transform.localPosition;
				// Only z is changed, to 18, after the effect is placed 0.15 above the title in
				// world space.
				LevUpEffect_.transform.localPosition = new Vector3(pos.x, pos.y, 18f);
			}
		}

		ShowLevUpEffect(true);
	}

	void ShowLevUpEffect(bool isShow)
	{
		if(LevUpEffect_ != null)
			LevUpEffect_.SetActive(isShow);
	}

	void OnClickBtnClose(GameObject go)
	{
        UIGlobal.PlayUISound("SFX_Button01");
        if (IsShowHomeUIAni_)
        {
            dordetec.EventDispatcher.TriggerEvent<pb.GS2CGrowLev>("HomeUI.PlayLevUpMoneyAddAni", Data_);
        }
        PlayerMsgHandler.Instance.SetGrowLev(false);
        UIManager.OnCloseWindow<GrowLevTipPanel>();
        PvpMsgHandler.Instance.ProcShowPvpAccountPanel();
        PveMsgHandler.Instance.ProcShowPveAccountPanel();
        // When the guide data asks for it, the stored guide battle reward experience and money go
        // to the guide mask. The flag is cleared first, so this happens only once.
        if (Player.Instance.GuideDataMgr.IsNeedShowGrowLevUI_)
        {
            Player.Instance.GuideDataMgr.IsNeedShowGrowLevUI_ = false;
            dordetec.EventDispatcher.TriggerEvent<int, int>("GuideMask.GuideRewardRet", Player.Instance.GuideDataMgr.GuideBattlerRewardExp_, Player.Instance.GuideDataMgr.GuideBattlerRewardMoney_);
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
		// Registered for the panel's lifetime; in the home UI case this event is what finally
		// shows the content.
		dordetec.EventDispatcher.AddEventListener("HomeUI.PlayLevUpExpAddAniFinish", PlayLevUpPanel);
	}

	protected override void OnUnregEvent()
	{
		dordetec.EventDispatcher.RemoveEventListener("HomeUI.PlayLevUpExpAddAniFinish", PlayLevUpPanel);
	}

	// Called from UIPanelBehaviour.OnDestroy; an OnDestroy here would hide that one, and the
	// panel's listeners would outlive it.
	protected override void OnBeginDestroy()
	{
		if(LevUpEffect_ != null)
			DestroyImmediate(LevUpEffect_);
	}
}
