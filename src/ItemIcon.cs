/*
 * Shows one item as a sprite with a count badge. Awake caches the children Icon, CountDi and
 * CountDi/Count by path, so those must exist before UpdateCommonUI runs.
 */
using UnityEngine;

public class ItemIcon : sjScrollViewListItem 
{
	UISprite Icon_;
	GameObject CountContainer_;
	UILabel Count_;
	
	void Awake()
	{
		Icon_ = transform.FindChild("Icon").GetComponent<UISprite>();

		CountContainer_ = transform.FindChild("CountDi").gameObject;
		Count_ = transform.FindChild("CountDi/Count").GetComponent<UILabel>();
	}

	void Start()
	{
	}

	public override void UpdateUI (params object[] args)
	{
	}

	//每次都显示数量
	public void UpdateCommonUI(string iconName,int count)
	{
		Icon_.spriteName = iconName;
		// MakePixelPerfect resizes the sprite to its source size, so icons of different sizes keep
		// their own dimensions.
		Icon_.MakePixelPerfect();

		// A count of 3 shows the badge reading 3; zero or any negative count hides the badge
		// completely.
		if(count>0)
		{
			CountContainer_.SetActive(true);
			Count_.text = count.ToString();
		}
		else
		{
			CountContainer_.SetActive(false);
		}
	}
	
	void Update()
	{
	}
}
