/*
 * Shows a game-mode name: UpdateUI stores the mode and writes one of two fixed texts to the label,
 * leaving it unchanged for any other mode.
 */
using UnityEngine;

public class GameModeListItem : MonoBehaviour 
{
	private UILabel Name_;
	private e_GameMode CurGameMode_ = e_GameMode.Pve;

	private void Awake()
	{
		Name_ = transform.FindChild("Name/Text").GetComponent<UILabel>();
	}

	public void UpdateUI(e_GameMode gameMode)
	{
		CurGameMode_ = gameMode;

		switch(CurGameMode_)
		{
			case e_GameMode.Pve:
				Name_.text = "单人挑战";
				break;
			case e_GameMode.Pvp:
				Name_.text = "快速挑战";
				break;
		}
	}
}
