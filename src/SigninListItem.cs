/*
 * One day cell of a sign-in list. It shows a title, a reward icon and amount, and a look that
 * follows the state in SigninData. Every cell subscribes to two dispatcher events in Awake and
 * drops them in OnDestroy, so a broadcast reaches all live cells at once. SetTips turns the state
 * into the tip, tint and effects. Update hides the looping can-sign effect whenever the cell is
 * scrolled outside a fixed vertical window. Clicking sends a sign-in request only for a Wait cell
 * on a day that is not yet signed.
 */
using UnityEngine;
using pb;

public class SigninListItem : sjScrollViewListItem 
{
	public UILabel Title_;
	
	SigninData Data_;

	GameObject Bg_;

	UISprite RewardIcon_;
	UILabel RewardValue_;

	GameObject Tip_;
	GameObject SignSuccessEffect_;
	GameObject CanSignEffect_;
	
	void Awake()
	{
		Title_ = transform.FindChild("Title").GetComponent<UILabel>();
		Bg_ = transform.FindChild("bg").gameObject;
		RewardIcon_ = transform.FindChild("Reward").GetComponent<UISprite>();
		RewardValue_ = transform.FindChild("Reward/Value").GetComponent<UILabel>();
		Tip_ = transform.FindChild("Tip").gameObject;
		Tip_.SetActive(false);
		// The whole cell is the click target, not a separate button.
		UIEventListener.Get(gameObject).onClick = OnClickBtnSignin;
		//签到成功是否播放特效回调
		dordetec.EventDispatcher.AddEventListener<bool>("SigninPanel.SignSuccess",SetTips);
		//更新今天的签到项
		dordetec.EventDispatcher.AddEventListener("SigninPanel.Signedoday",UpdateTodaySignedUI);
	}
	
	void Start()
	{
	}
	
	public override void UpdateUI (params object[] args)
	{
		Data_ = (SigninData)args[0];
		
		Title_.text = Data_.GetTimesStr();

		int moneyCount = Data_.GetRewardMoney();
		ItemType itemtype = Data_.GetRewardItemType();
		int itemCount = Data_.GetRewardItemNum();


		//金钱奖励
		if(moneyCount > 0)
		{
			// A money reward takes precedence over an item reward. If neither is positive, the
			// icon and value keep what they showed before.
			RewardIcon_.spriteName = "icon_jinbi";
			RewardValue_.text = moneyCount.ToString();

		}
		else if(itemtype !=null && itemCount >0)
		{
			RewardIcon_.spriteName = itemtype.Icon;
			RewardValue_.text = itemCount.ToString();
		}

		//状态相关
		SetTips(false);
	
		
	}
	
	void SetTips(bool isShowEffect)
	{
		// Cannot and Finish both remove the can-sign effect, and Finish also shows the tip and
		// tints the sprites black. Only Wait creates the can-sign effect and can play the success
		// effect.
		switch(Data_.GetState())
		{
		case e_SignState.Cannot:
			Tip_.SetActive(false);

			UIGlobal.SetSpriteColor(gameObject,new Color(1,1,1,1));
			if(CanSignEffect_ != null)
			{
				// Unity's overloaded equality makes a destroyed object compare equal to null, so a
				// later Wait state builds a fresh effect.
				GameObject.DestroyImmediate(CanSignEffect_ );
			}
			break;

		case e_SignState.Finish:
			Tip_.SetActive(true);

			UIGlobal.SetSpriteColor(gameObject,new Color(0,0,0,1));
			if(CanSignEffect_ != null)
			{
				GameObject.DestroyImmediate(CanSignEffect_ );
			}
			break;

		case e_SignState.Wait:
			Tip_.SetActive(false);

			UIGlobal.SetSpriteColor(gameObject,new Color(1,1,1,1));

			if(CanSignEffect_ == null)
			{
				CanSignEffect_ = UIGlobal.AddUIEffect(Bg_,"SE_SignFrame");
			}
			ShowEffect(CanSignEffect_,true);

			//显示签到成功动效
			if(isShowEffect)
			{
				if(SignSuccessEffect_ == null)
				{
					// Created once at the tip's world position; after that it is only reactivated.
					SignSuccessEffect_ = UIGlobal.PlayUIEffect("SE_Sign", this.Tip_.transform.position);
				}

				if(SignSuccessEffect_ != null && !SignSuccessEffect_.activeSelf)
				{
					SignSuccessEffect_.SetActive(true);
				}	
			}
			else
			{
				// With the flag false, as UpdateUI passes it, any earlier success effect is
				// hidden.
				if(SignSuccessEffect_ != null)
				{
					SignSuccessEffect_.SetActive(false);
				}
			}
			break;

		default:
			break;
		}
	}
	
	void Update()
	{
		Vector3 position = gameObject.transform.localPosition;
		// The sum is the cell's height in its parent's space. With a cell y of -150 and a parent y
		// of 400 the sum is 250, which is above 222, so the effect stays hidden until the cell
		// scrolls back.
		if((position.y + gameObject.transform.parent.localPosition.y > 222 || position.y + gameObject.transform.parent.localPosition.y < -220) )
		{
			ShowEffect(CanSignEffect_,false);
		}
		else
		{
			// Runs every frame, so the effect is turned on again whenever the cell is back inside
			// the window.
			ShowEffect(CanSignEffect_,true);
		}
	}

	public void OnClickBtnSignin(GameObject go)
	{
		UIGlobal.PlayUISound("SFX_Button01");

		// Any state other than Wait, or a day already signed, ends the click after the sound.
		if(Data_.GetState() != e_SignState.Wait)
		{
			return;
		}
		else if(Player.Instance.SignMgr.IsSignToday())
		{
			return;
		}
		
		Player.Instance.SendMsg_SignInReward();
	}

	void ShowEffect(GameObject go,bool isShow)
	{
		if(go != null)
		{
			go.SetActive(isShow);
		}
	}
	
	void OnDestroy()
	{
		dordetec.EventDispatcher.RemoveEventListener<bool>("SigninPanel.SignSuccess",SetTips);
		dordetec.EventDispatcher.RemoveEventListener("SigninPanel.Signedoday",UpdateTodaySignedUI);
	}
	//更新今天的签到项
	public void UpdateTodaySignedUI()
	{
		// Runs on every subscribed cell with no state check. It shows the tip, sets the tint to
		// white and removes the can-sign effect.
		Tip_.SetActive(true);
		
		UIGlobal.SetSpriteColor(gameObject,new Color(1,1,1,1));
		if(CanSignEffect_ != null)
		{
			GameObject.DestroyImmediate(CanSignEffect_ );
		}
	}
}
