/*
 * Displays one expression as an icon in a list row; a click sends that expression's ID to the
 * server for the current rival and raises a battle-panel event carrying the expression.
 */
using UnityEngine;

public class ExpressionItem : sjScrollViewListItem {
	UISprite Icon_;
	pb.ExpressionType Data_;

	void Awake()
	{
		Icon_ = gameObject.GetComponent<UISprite>();
		UIEventListener.Get(gameObject).onClick = OnClickExpressionItem;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void UpdateUI (params object[] args)
	{
		// The click handler reads Data_, so UpdateUI must run before the row can be clicked.
		Data_ = (pb.ExpressionType)args[0];

		Icon_.spriteName = Data_.ExpressionIcon;
	}

	void OnClickExpressionItem(GameObject go)
	{
		string rivalOID = BattleActorManager.Instance.GetRivalOID();
		Player.Instance.SendMsg_C2GSShowExpression(rivalOID, Data_.ID);

		dordetec.EventDispatcher.TriggerEvent<bool,pb.ExpressionType>("BattlePanel.ProcShowExpressionItem",true,Data_);
	}
}
