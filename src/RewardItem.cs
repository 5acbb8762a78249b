using UnityEngine;

/// <summary>
/// One reward slot; the sprite must be on this object itself, with a child label named Num.
/// </summary>
public class RewardItem : MonoBehaviour
{
    private UISprite Icon_;
    private UILabel Num_;

    void Awake()
    {
        Icon_ = gameObject.GetComponent<UISprite>();
        Num_ = transform.FindChild("Num").GetComponent<UILabel>();
    }

    // Use this for initialization
    void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void UpdateUI(string icon, int num)
    {
        Icon_.spriteName = icon;
        // Shown as x and the count, e.g. 3 becomes "x3".
        Num_.text = "x" + num.ToString();
    }
}
