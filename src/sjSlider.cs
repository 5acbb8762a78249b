/*
 * Progress bar that shows a current/total value as a fill ratio and a coloured text tip, with an
 * optional add button. Awake looks up the slider, the "Tip", "Btn_Add" and "Foreground" children
 * and its own widget, and every other method relies on those references. Width, height and
 * position come from the container widget and transform so layout code can place the bar.
 */
using UnityEngine;

/// <summary>
/// 
/// 滑动条
/// </summary>
public class sjSlider : Layout
{
    private UILabel     Tip_;
    private UISlider    Slider_;
    private UISprite    Foreground_;
    public GameObject  Btn_Add;
    private UIWidget    Container_;     // 容器

    public sjSlider()
    {

    }

    void Awake()
    {
        Slider_ = this.gameObject.GetComponent<UISlider>();
        Tip_ = this.transform.FindChild("Tip").GetComponent<UILabel>();
        Btn_Add = this.transform.FindChild("Btn_Add").gameObject;
        Foreground_ = this.transform.FindChild("Foreground").GetComponent<UISprite>();
        Container_ = this.gameObject.GetComponent<UIWidget>();
    }

	void Start () 
    {
	}

	void Update () 
    {
	}

    public void SetForeground(string foreground)
    {
        Foreground_.spriteName = foreground;
    }

    public void UpdateUI(int nCurValue, int nTotalValue, bool bResetForground = false)
    {
        if (bResetForground)
        {
        }

        // For 3 of 5 the fill is 0.6 and the tip reads 3/5 with the current value in red; once
        // current reaches total the colour turns green.
        Slider_.value = (float)nCurValue / (float)nTotalValue;
        if(nCurValue < nTotalValue)
        {
            Tip_.text = string.Format("[FF0000]{0}[-]/{1}", nCurValue, nTotalValue);
        }
        else
        {
            Tip_.text = string.Format("[00FF00]{0}[-]/{1}", nCurValue, nTotalValue);
        }
    }

    public void ShowAddBtn(bool bShow)
    {
        Btn_Add.SetActive(bShow);
    }

    public override int GetWidth()
    {
        return (int)Container_.width;
    }

    public override int GetHeight()
    {
        return Container_.height;
    }

    public override void UpdatePosition(Vector3 pos)
    {
        this.gameObject.transform.localPosition = pos;
    }

    public override Vector3 GetPosition()
    {
        return this.gameObject.transform.localPosition;
    }

    /// <summary>
    /// 隐藏提示信息
    /// </summary>
    public void HideTips()
    {
        Tip_.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置滑动条的长度
    /// </summary>
    public void SetSliderLength(int bgLength, int foreLength, float tipsPosX)
    {
        // Background and foreground widths are set separately, and only the tip's x moves, so its
        // y and z stay put.
        Slider_.backgroundWidget.width = bgLength;
        Slider_.foregroundWidget.width = foreLength;
        Tip_.transform.localPosition = new Vector3(tipsPosX, Tip_.transform.localPosition.y, Tip_.transform.localPosition.z);
    }
}
