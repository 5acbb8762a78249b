/*
 * Layout wrapper for a selectable indicator whose CheckState child is shown or hidden by
 * SetSelectState. It reports its UIWidget size and places itself by local position.
 */
using UnityEngine;

public class sjSelectBtn : Layout {
	UIWidget Container_;
	GameObject CheckState_;
	// Use this for initialization
	void Awake () {
		Container_ = gameObject.GetComponent<UIWidget>();
		// Needs a child named CheckState.
		CheckState_ = transform.FindChild("CheckState").gameObject;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public override int GetWidth()
	{
		return Container_.width;
	}
	
	public override int GetHeight()
	{
		return Container_.height;;
	}
	
	public override void UpdatePosition(Vector3 pos)
	{
		gameObject.transform.localPosition = pos;
	}
	
	public override Vector3 GetPosition()
	{
		return gameObject.transform.localPosition;
	}

	public void SetSelectState(bool bSelect)
	{
		CheckState_.SetActive(bSelect);
	}
}
