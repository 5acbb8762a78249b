/*
 * Reward strip that lays out its Grid in 152-unit cells, tweens itself 80 units up from where it
 * starts, and on Dispose destroys itself and lets TipsPanel close if nothing else is showing.
 */
using UnityEngine;

public class TipsRewardShow : MonoBehaviour
{
    UIGrid Grid_;
    TweenPosition TweenPos_;
    void Awake()
    {
        Grid_ = transform.FindChild("Grid").GetComponent<UIGrid>();
        TweenPos_ = gameObject.GetComponent<TweenPosition>();
        Grid_.cellWidth = 152;
        Grid_.cellHeight = 152;
    }
    void Start()
    {

        TweenPos_.from = transform.localPosition;
        TweenPos_.to = TweenPos_.from + new Vector3(0, 80, 0);

    }

    public void Dispose()
    {
       
        DestroyImmediate(gameObject);

        TipsPanel.Instance.TryToClose();
    }
}
