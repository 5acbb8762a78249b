using UnityEngine;
using dordetec;

/// <summary>
/// 战场棋盘组件，为图形的框
/// </summary>
public class BoardFrame : MonoBehaviour
{
    private Board                Board_;      // 子组件Board
    private UISprite             Sprite_;     // 底層小方格框
    private UISprite             Gaoliang_;   // 高亮状态用框
    private e_ShapeType          Shape_;      // 当前板块中，图形的形状
    private e_Camp               Camp_;       // 当前板块的阵型
    private UIWidget             Container_;  // 自己的widget
    private BoardData            Data_;       // 图形数据
    private GameObject           BoomEffect_;
    private GameObject           FreezonEffect_;

    private bool isFreezon_;                   // 是否对方不能使用
    private e_Camp FreezonCamp_;               // 冰冻方阵营
    private bool TurnChange_;                  // 是否改变形状
    private bool IsBottom_;                    // 是否底层
    private GameObject SelectedEffect_;        // 选中特效
    public float x;

    private bool IsFirstRow_ = true;            // 排在上面那亮第一的位置

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        Sprite_ = gameObject.GetComponent<UISprite>();
        Container_ = gameObject.GetComponent<UIWidget>();
        Gaoliang_ = transform.FindChild("gaoliang").GetComponent<UISprite>();
        Gaoliang_.gameObject.SetActive(false);
    }

    void Start()
    {

    }

    /// <summary>
    /// 每帧都检测是否移除动画区，在移出后取消特效
    /// </summary>
    void Update()
    {
        Vector3 p = transform.parent.localPosition;
        // A bottom frame hides its selection effect when its x, parent plus local, is left of -194
        // or right of 200.
        if (IsBottom_ && (p.x + transform.localPosition.x < -194 || p.x + transform.localPosition.x > 200))
        {
            if (SelectedEffect_ != null)
            {
                ShowEffect(SelectedEffect_, false);
            }
        }
        else
        {
            if (SelectedEffect_ != null)
            {
                ShowEffect(SelectedEffect_, true);
            }
        }
        // Exposes the world x for inspection each frame.
        x = this.transform.position.x;
    }

    /// <summary>
    /// 清除
    /// </summary>
    public void Clear()
    {
        if (null != Board_)
        {
            Object.DestroyImmediate(Board_.gameObject);
        }
        // A null Data_ and an Empty shape mark the frame as holding no piece.
        Data_ = null;
        Shape_ = e_ShapeType.Empty;
    }

    /// <summary>
    /// 工厂方法
    /// </summary>
    /// <returns></returns>
    public static BoardFrame CreateNew(GameObject parent,bool isBottom, e_ShapeType shapeType, e_Camp camp, e_Faction faction)
    {
        // load prefab
        GameObject prefab = Resources.Load("Prefabs/BoardFrame") as GameObject;

        // instantiate
        GameObject boardObj = (GameObject)Object.Instantiate(prefab);

        // add BattleBoard component
        BoardFrame boardControl = boardObj.AddComponent<BoardFrame>();

        boardControl.transform.parent = parent.transform;
        // Bottom frames use 17x17 blocks and top frames use 10x10.
        e_BlockSize blockSize = e_BlockSize.Size_17x17;
        if (isBottom)
        {
            // Sprite_ is already set because AddComponent runs Awake on the active instance before
            // this line.
            boardControl.Sprite_.spriteName = "icon_xiaqiweixuanzhong";
        }
        else
        {
            boardControl.Sprite_.spriteName = "icon_shangqizikuang";
            blockSize = e_BlockSize.Size_10x10;
        }
        boardControl.Sprite_.MakePixelPerfect();
        
        // Must be set before UpdateCamp and before any selection call, since selection effects
        // only apply to bottom frames.
        boardControl.IsBottom_ = isBottom;
        boardControl.UpdateCamp(camp, shapeType, blockSize, faction);
        boardControl.gameObject.SetActive(true);
        boardControl.transform.localScale = new Vector3(1, 1, 1);

        return boardControl;
    }

    /// <summary>
    /// 设置是否选中
    /// </summary>
    public void SetSelectState(bool bSelect)
    {
        if (IsBottom_)
        {
            if (bSelect)
            {
                Sprite_.spriteName = "icon_xiaqixuanzhong";

                // The effect is created only once per selection and is destroyed on deselect, so
                // the next select makes a fresh one.
                if (SelectedEffect_ == null)
                {
                    SelectedEffect_ = UIGlobal.AddUIEffect(gameObject, "SE_BlockFrame");
                    ShowEffect(SelectedEffect_, true);
                }
            }
            else
            {
                Sprite_.spriteName = "icon_xiaqiweixuanzhong";

                Object.DestroyImmediate(SelectedEffect_);
            }
        }
    }

    /// <summary>
    /// 是否显示特效
    /// </summary>
    /// <param name="go"></param>
    /// <param name="isShow"></param>
    void ShowEffect(GameObject go, bool isShow)
    {
        if (go != null)
        {
            go.SetActive(isShow);
        }
    }

    /// <summary>
    /// 刷新阵营
    /// </summary>
    /// <param name="camp"></param>
    public void UpdateCamp(e_Camp camp, e_ShapeType shapeType, e_BlockSize blockSize, e_Faction faction)
    {
        Shape_ = shapeType;
        Camp_ = camp;

        if (null != Board_)
        {
            Object.DestroyImmediate(Board_.gameObject);
        }

        // 添加板块
        BoardData boardData = BoardData.CreateBlockShapeData(shapeType);
        // If the shape has no data, no board is built and Data_ becomes null.
        if (boardData != null)
        {
            // add Block
            Board_ = Board.CreateNew(gameObject, camp, shapeType, blockSize, boardData, faction);
            float width = Board_.GetWidth();
            float height = Board_.GetHeight();
            // Centres the board on the frame, as BoardControl does.
            float x = -width / 2;
            float y = -height / 2;
            Board_.transform.localPosition = new Vector3(x, y, 0);
        }

        Data_ = boardData;
    }

    /// <summary>
    /// 设置第一行
    /// </summary>
    /// <param name="bFirstRow"></param>
    public void SetFirstRow(bool bFirstRow)
    {
        IsFirstRow_ = bFirstRow;
    }

    /// <summary>
    /// 检测是否是第一行
    /// </summary>
    /// <returns></returns>
    public bool IsFirstRow()
    {
        return IsFirstRow_;
    }

    /// <summary>
    /// 获取界面高
    /// </summary>
    /// <returns></returns>
    public float GetHeight()
    {
        return Sprite_.height;
    }

    /// <summary>
    /// 获取界面宽
    /// </summary>
    /// <returns></returns>
    public float GetWidth()
    {
        return Sprite_.width;
    }

    /// <summary>
    /// 取得Board的形状
    /// </summary>
    /// <returns></returns>
    public e_ShapeType GetShapeType()
    {
        return Shape_;
    }

    /// <summary>
    /// 取得Board的阵营
    /// </summary>
    /// <returns></returns>
    public e_Camp GetCamp()
    {
        return Camp_;
    }

    /// <summary>
    /// 取得是否可显示
    /// </summary>
    /// <returns></returns>
    public bool IsVisible()
    {
        return Container_.isVisible;
    }

    /// <summary>
    /// 獲取board数据
    /// </summary>
    /// <returns></returns>
    public BoardData GetBoardData()
    {
        return Data_;
    }

    /// <summary>
    /// 取得BoardFrame中包含的图形
    /// </summary>
    /// <returns></returns>
    public Board GetBoard()
    {
        return Board_;
    }

    /// <summary>
    /// 爆炸 
    /// </summary>
    public void Boom()
    {
        // Removes any earlier blast before starting a new one, so only one blast effect is ever
        // tracked.
        ClearBoomEffect();

        BoomEffect_ = UIGlobal.PlayUIEffect("SE_ChessboardBlast01", transform.position);

        // 图形第一次显示
        Board_.gameObject.SetActive(true);

        // 半秒后清除特效
        Invoke("ClearBoomEffect", 0.5f);
    }

    /// <summary>
    /// 清除特效
    /// </summary>
    void ClearBoomEffect()
    {
        if (BoomEffect_ != null)
        {
            Object.DestroyImmediate(BoomEffect_);
        }
    }

    /// <summary>
    /// Sets the alpha.
    /// </summary>
    /// <param name="value">Value.</param>
    public void SetAlpha(float value)
    {
        // Only the highlight sprite's alpha changes; the frame and board are untouched.
        Gaoliang_.color = new Color(1, 1, 1, value);
    }

    /// <summary>
    /// Shows the gaoliang.
    /// </summary>
    /// <param name="isShow">If set to <c>true</c> is show.</param>
    public void ShowGaoliang(bool isShow)
    {
        Gaoliang_.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 冰冻
    /// </summary>
    /// <param name="value">If set to <c>true</c> value.</param>
    public void SetFreezon(bool value)
    {
        this.isFreezon_ = value;
    }

    /// <summary>
    /// 获取是否冰冻
    /// </summary>
    /// <returns><c>true</c>, if freezon was gotten, <c>false</c> otherwise.</returns>
    public bool GetFreezon()
    {
        return this.isFreezon_;
    }

    /// <summary>
    /// 设定冰冻阵营
    /// </summary>
    /// <param name="camp">Camp.</param>
    public void SetFreezonCamp(e_Camp camp)
    {
        this.FreezonCamp_ = camp;
    }

    /// <summary>
    /// Gets the freezon camp.
    /// </summary>
    /// <returns>The freezon camp.</returns>
    public e_Camp GetFreezonCamp()
    {
        return this.FreezonCamp_;
    }

    /// <summary>
    /// 设置图形改变
    /// </summary>
    /// <param name="value">If set to <c>true</c> value.</param>
    public void SetTurnChange(bool value)
    {
        this.TurnChange_ = value;
    }

    /// <summary>
    /// 获取是否能够图型改变
    /// </summary>
    /// <returns><c>true</c>, if turn change was gotten, <c>false</c> otherwise.</returns>
    public bool GetTurnChange()
    {
        return this.TurnChange_;
    }

    /// <summary>
    /// Sets the freezon effect.
    /// </summary>
    /// <param name="effect">Effect.</param>
    public void SetFreezonEffect(GameObject effect)
    {
        this.FreezonEffect_ = effect;
    }

    /// <summary>
    /// 获取冰冻特效
    /// </summary>
    /// <returns>The freezon effect.</returns>
    public GameObject GetFreezonEffect()
    {
        return this.FreezonEffect_;
    }

    /// <summary>
    /// 隐藏冰冻特效
    /// </summary>
    public void HideFreezonEffect()
    {
        FreezonEffect_.SetActive(false);
    }

    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    void OnDestroy()
    {
        // The freeze effect is destroyed together with the frame.
        Object.DestroyImmediate(FreezonEffect_);
    }
}
