/*
 * Draws one selectable role icon with a faction badge and a selection marker; a click raises an
 * event carrying the role's data for the create-role panel.
 */
using UnityEngine;

public class RoleSelectItem : MonoBehaviour { 

	UISprite Icon_;
	UISprite Faction_;
	GameObject Select_;

	pb.RoleType Data_;
	// Use this for initialization
	void Awake() {
		Icon_ = transform.FindChild ("Icon").GetComponent<UISprite>();
		Faction_ = transform.FindChild ("Faction").GetComponent<UISprite>();
		Select_ = transform.FindChild ("Select").gameObject;
		Select_.SetActive(false);
		
		UIEventListener.Get(gameObject).onClick = OnClickRoleItem;
	}


	void Start(){

	}

	// Update is called once per frame 
	void Update () {
	
	}

	public void UpdateUI(pb.RoleType pbData, int selectID)
	{
		Data_ = pbData;
		if(pbData.ID == selectID)
		{
			Select_.SetActive(true);
		}
		else
		{
			Select_.SetActive(false);
		}

		string spriteName = string.Empty;
		// Faction values 1 to 4 pick a badge sprite; any other value leaves the sprite name empty.
		switch(Data_.Faction)
		{
		case 1:
			spriteName = "green_50x50";
			break;
		case 2:
			spriteName = "brown_50x50";
			break;
		case 3:
			spriteName = "blue_50x50";
			break;
		case 4:
			spriteName = "red_50x50";
			break;
		}
		Faction_.spriteName = spriteName;
		Faction_.MakePixelPerfect();

		// The large head sprite is set to native size and then shrunk to 0.7 of it, so a 100-pixel
		// sprite shows at 70.
		Icon_.spriteName = Data_.HeadIcon + "_L";
		Icon_.MakePixelPerfect();
		Icon_.transform.localScale = Vector3.one * 0.7f;
	}

	void OnClickRoleItem(GameObject go)
	{
		dordetec.EventDispatcher.TriggerEvent<pb.RoleType>("CreateRolePanel.ProcSelectRoleType", Data_);
	}

}
