/*
 * Animates a tutorial hint for turning the chessboard. A coroutine rotates the ChessBoard child
 * about z in 2-degree steps from 0 to -180, pauses, snaps back and repeats while IsStartRotate_
 * stays true, keeping the hand sprite on the board's Left child. PlayRotateChessBoard moves the
 * hand under a caller-given parent and starts the loop; Stop clears the flag and takes the hand
 * back.
 */
using UnityEngine;

///////////////////////////////////////////////////////////////////////
//直接指定基础操作是转动棋盘
public class GuideRotateChessBoard : MonoBehaviour 
{
	private UISprite Hand_;
	private GameObject ChessBoard_;
	private GameObject Left_;

	private System.DateTime RotateTimer_;
	private int RotateAngle_ = 0;
	private bool IsStartRotate_ = false;

	private void Awake()
	{
		Hand_ = transform.FindChild("Hand").GetComponent<UISprite>();
		ChessBoard_ = transform.FindChild("ChessBoard").gameObject;
		Left_ = transform.FindChild("ChessBoard/Left").gameObject;
	}

	private void ResetRotateTimer()
	{
		RotateTimer_ = System.DateTime.Now;
	}

	private bool IsOverRotateTimer()
	{
		System.DateTime timerNow = System.DateTime.Now;
		double timerInterval = timerNow.Subtract(RotateTimer_).TotalMilliseconds;

		return (timerInterval >= 5.0);
	}

	// Update is called once per frame
	private void Update () 
	{
	}

	public void PlayRotateChessBoard(GameObject handParent)
	{
		IsStartRotate_ = true;

		Hand_.transform.parent = handParent.transform;
		Hand_.gameObject.SetActive(true);

		StartCoroutine(StartRotate());
	}

	private System.Collections.IEnumerator StartRotate()
	{
		RotateAngle_ = 0;
		Hand_.spriteName = "icon_zhiyinshoushi";

		yield return new WaitForSeconds(0.5f);
		Hand_.spriteName = "icon_zhiyinshoushi1";

		while(IsStartRotate_)
		{
			// Ninety 2-degree steps land exactly on -180, which is why the equality test below can
			// catch it; each step then waits 0.01 s.
			RotateAngle_-=2;

			if(RotateAngle_ == -180)
			{
				//到了180度,停顿一下
				yield return new WaitForSeconds(0.5f);
				Hand_.spriteName = "icon_zhiyinshoushi";

				// Resetting to 0 makes the following assignment snap the board back, and the zero
				// check below then pauses 0.2 s before swapping the sprite.
				RotateAngle_ = 0;

				yield return new WaitForSeconds(0.5f);
			}

			Vector3 angle = ChessBoard_.transform.localEulerAngles;
			angle.z = RotateAngle_;
			ChessBoard_.transform.localEulerAngles = angle;

			// Left is a child of the rotated board, so the hand travels around with it.
			Hand_.transform.position = Left_.transform.position;

			if(RotateAngle_ == 0)
			{
				//走到初始位置
				yield return new WaitForSeconds(0.2f);
				Hand_.spriteName = "icon_zhiyinshoushi1";
			}

			yield return new WaitForSeconds(0.01f);
		}
	}

	public void Stop()
	{
		IsStartRotate_ = false;
		Hand_.transform.parent = transform;
		Hand_.gameObject.SetActive(false);
	}

	public void SetStatus(bool bActive)
	{
		Hand_.gameObject.SetActive(bActive);

		// Deactivating the object also stops its running coroutines, as Unity does for inactive
		// objects.
		this.gameObject.SetActive(bActive);

		if(bActive)
		{
			StartCoroutine(StartRotate());
		}
	}
}
