/// <summary>
/// Variant of sjScrollView whose items are parented under a child named Grid holding a UIGrid.
/// Awake sets one column and vertical movement, the movement setter pins the grid pivot to top or
/// left, and InitSize puts the grid back at the origin.
/// </summary>
public class sjScrollViewGrid : sjScrollView
{
    private UIGrid Grid_;

    void Awake()
    {
        Grid_ = transform.FindChild("Grid").GetComponent<UIGrid>();
        Init(Grid_.gameObject);

        InitVScrollView_ColumnNum(1);
        InitScrollViewMovement(UIScrollView.Movement.Vertical);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void InitScrollViewMovement(UIScrollView.Movement movement)
    {
        base.InitScrollViewMovement(movement);
        if (ScrollView_.movement == UIScrollView.Movement.Vertical)
        {
            Grid_.pivot = UIWidget.Pivot.Top;
        }
        else
        {
            Grid_.pivot = UIWidget.Pivot.Left;
        }
    }

    protected override void InitSize(sjScrollViewListItem listItem)
    {
        base.InitSize(listItem);
        Grid_.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
    }
};
