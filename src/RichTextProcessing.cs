using System.Collections;
using UnityEngine;

/// <summary>
/// Shows a notice text on the UILabel of its own object (AnnouncementItem); NGUI colour codes
/// such as [ff0000]..[-] in the text are kept.
/// </summary>
public class RichTextProcessing : MonoBehaviour
{
	private UILabel Label_;

	void Awake()
	{
		Label_ = GetComponent<UILabel>();
	}

	/// <summary>
	/// With typewriter the text is typed out a character at a time (UIGlobal.TypewriterDialog),
	/// otherwise it is shown at once.
	/// </summary>
	public IEnumerator ShowStr(string text, bool typewriter)
	{
		if (typewriter)
		{
			yield return StartCoroutine(UIGlobal.TypewriterDialog(Label_, text));
		}
		else
		{
			Label_.text = text;
		}
	}

	// The label's laid-out height.
	public int GetHeight()
	{
		return Label_.height;
	}
}
