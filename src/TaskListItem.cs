using UnityEngine;

/// <summary>
/// One task row of TaskPanel: name, description, progress and rewards; the reward button is
/// enabled once the task is accomplished and claims its reward from the server.
/// </summary>
public class TaskListItem : sjScrollViewListItem
{
	UILabel Name_;
	UILabel Desc_;
	UILabel Progress_;
	UILabel RewardMoney_;
	UILabel RewardExp_;
	UIButton BtnReward_;

	TaskData Data_;

	void Awake()
	{
		Name_ = transform.FindChild("Name").GetComponent<UILabel>();
		Desc_ = transform.FindChild("Desc").GetComponent<UILabel>();
		Progress_ = transform.FindChild("Progress").GetComponent<UILabel>();
		RewardMoney_ = transform.FindChild("RewardMoney/Value").GetComponent<UILabel>();
		RewardExp_ = transform.FindChild("RewardExp/Value").GetComponent<UILabel>();
		BtnReward_ = transform.FindChild("Btn_Reward").GetComponent<UIButton>();

		UIEventListener.Get(BtnReward_.gameObject).onClick = OnClickBtnReward;
	}

	/// <summary>
	/// args[0] must be a TaskData.
	/// </summary>
	public override void UpdateUI(params object[] args)
	{
		Data_ = (TaskData)args[0];

		Name_.text = Data_.GetName();
		Desc_.text = Data_.GetDesc();

		// Progress reads "current/total", e.g. "3/10", and is hidden for tasks that do not show it.
		Progress_.gameObject.SetActive(Data_.IsShowProgress());
		if (Data_.IsShowProgress())
		{
			Progress_.text = Data_.GetCurProgress() + "/" + Data_.GetTotalTimes();
		}

		RewardMoney_.text = Data_.GetRewardMoney().ToString();
		RewardExp_.text = Data_.GetRewardExp().ToString();

		BtnReward_.isEnabled = Data_.IsAccomplish() && !Data_.IsReceiveReward();
	}

	void OnClickBtnReward(GameObject go)
	{
		UIGlobal.PlayUISound("SFX_Button01");

		// Checked again, as SigninListItem does, so a click that still reaches a disabled button
		// sends nothing.
		if (!Data_.IsAccomplish() || Data_.IsReceiveReward())
		{
			return;
		}

		Player.Instance.SendMsg_ReceiveTaskReward(Data_.GetOID());
	}
}
