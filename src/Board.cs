/*
 * Builds one shape piece as a set of Block children under this object's UIWidget and sizes that
 * widget to fit them. UpdateShape destroys the old blocks and creates one Block per point of the
 * BoardData, placed at column × block width and row × block height. It then shifts them all so the
 * lowest corner sits at the local origin, and sets the widget size to their bounding box. Rotate
 * and Flip change the stored BoardData in place and then rebuild through UpdateShape, so the
 * blocks and the widget size follow the data. CreateNew instantiates the prefab, parents it and
 * runs the first UpdateShape, which depends on Container_ having been cached in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class Board : MonoBehaviour
{
    private UIWidget           Container_;            // 自己的widget
    private e_Camp             Camp_;                 // 阵营
    private e_ShapeType        Shape_;                // 当前形状
    private e_BlockSize        BlockSize_;            // 当前的格子类型
    private e_Faction          Faction_;              // 阵转
    /// <summary>
    /// UpdateShape replaces this by reference. Rotate and Flip then change that same object in
    /// place, so any other holder of the same BoardData sees the change.
    /// </summary>
    private BoardData          Data_ = new BoardData(e_ShapeType.Empty);  // 格子数据
    /// <summary>
    /// Block children owned by this board; ClearBlockObj destroys every one of them before each
    /// rebuild.
    /// </summary>
    private List<Block>        BlockList_ = new List<Block>();            // 格子列表

    /// <summary>
    /// Awake is called when the script instance is being loaded.
    /// </summary>
    void Awake()
    {
        Container_ = gameObject.GetComponent<UIWidget>();
    }

    /// <summary>
    /// 先清除之前的BlockObj
    /// </summary>
    void ClearBlockObj()
    {
        for (int i = 0; i < BlockList_.Count; ++i)
        {
            Block b = BlockList_[i];
            // DestroyImmediate removes the old block objects at once, so they are already gone
            // when UpdateShape adds the new set in the same call.
            Object.DestroyImmediate(b.gameObject);
        }
        BlockList_.Clear();
    }

    /// <summary>
    /// 更新形状
    /// </summary>
    /// <param name="camp"></param>
    /// <param name="shape"></param>
    /// <param name="blockSize"></param>
    public void UpdateShape(e_Camp camp, e_ShapeType shape, e_BlockSize blockSize, BoardData data, e_Faction faction)
    {
        // The old blocks must be cleared before the fields are overwritten, because the rebuild
        // below assumes the list holds only blocks for the new data.
        ClearBlockObj();
        Data_ = data;
        Shape_ = shape;
        BlockSize_ = blockSize;
        Camp_ = camp;
        Faction_ = faction;

        List<BlockCoordinate> lst = Data_.GetPointsList();
        // All blocks share one blockSize, so the width of the last block created serves as the
        // block extent for both axes when sizing the container; it stays 0 if the data has no
        // points.
        int nWidth = 0;
        for (int i = 0; i < lst.Count; ++i)
        {
            BlockCoordinate coord = lst[i];
            Block b = Block.CreateNew(gameObject, camp, blockSize, faction);
            b.SetCoordinate(coord.Row, coord.Column);
            // Positions come straight from grid coordinates; for example, with blocks 44 wide and
            // high, row 2 column 1 lands at (44, 88) before the offset below.
            float x = coord.Column * b.GetWidth();
            float y = coord.Row * b.GetHeight();

            b.transform.localPosition = new Vector3(x, y, 0);
            b.ResetBlockDepth();
            BlockList_.Add(b);
            nWidth = b.GetWidth();
        }

        // Check
        Vector3 Min = Vector3.one * float.MaxValue;
        Vector3 Max = Vector3.one * float.MinValue;
        for (int i = 0; i < BlockList_.Count; ++i)
        {
            Vector3 v = BlockList_[i].transform.localPosition;

            Min = Vector3.Min(Min, v);
            Max = Vector3.Max(Max, v);
        }

        // The size is the span between the outermost block origins plus one block. For example,
        // columns 0 to 2 with 44-wide blocks give (88 − 0) + 44 = 132.
        Container_.width = (int)(Max.x - Min.x) + nWidth;
        Container_.height = (int)(Max.y - Min.y) + nWidth;

        // Moving every block by −Min puts the lowest-left block at (0,0), so any negative
        // coordinates left by rotating or flipping the data still end up inside the widget.
        Vector3 Offset = -Min;

        for (int i = 0; i < BlockList_.Count; ++i)
        {
            Block b = BlockList_[i];
            b.transform.localPosition = b.transform.localPosition + Offset;
        }
    }

    /// <summary>
    /// 工厂方法
    /// </summary>
    /// <returns></returns>
    public static Board CreateNew(GameObject parent, e_Camp camp, e_ShapeType shape, e_BlockSize blockSize, BoardData data, e_Faction faction)
    {
        // load prefab
        GameObject prefab = Resources.Load("Prefabs/Board") as GameObject;

        // instantiate
        GameObject boardObj = (GameObject)Object.Instantiate(prefab);

        // add BattleBoard component
        Board board = boardObj.AddComponent<Board>();

        // Parenting keeps the world transform, so the local position and scale are reset
        // afterwards to sit exactly at the parent's origin at unit scale.
        board.transform.parent = parent.transform;
        board.transform.localPosition = new Vector3(0, 0, 0);
        board.transform.localScale = new Vector3(1, 1, 1);

        board.UpdateShape(camp, shape, blockSize, data, faction);

        return board;
    }

    /// <summary>
    /// 取得方块容器
    /// </summary>
    /// <returns></returns>
    public UIWidget GetContainer()
    {
        return this.Container_;
    }

    /// <summary>
    /// 取得宽度
    /// </summary>
    /// <returns></returns>
    public int GetWidth()
    {
        return this.Container_.width;
    }

    /// <summary>
    /// 取得高度
    /// </summary>
    /// <returns></returns>
    public int GetHeight()
    {
        return this.Container_.height;
    }

    /// <summary>
    /// 取得格子列表
    /// </summary>
    /// <returns></returns>
    public List<Block> GetBlockList()
    {
        return BlockList_;
    }

    /// <summary>
    /// 取得与指定行列占格相同的格子
    /// </summary>
    /// <param name="nRow"></param>
    /// <param name="nColumn"></param>
    /// <returns></returns>
    public Block GetBlockByLocalCoordinate(int nRow, int nColumn)
    {
        // Linear search that returns the first block whose stored row and column match, or null
        // when none does.
        for (int i = 0; i < BlockList_.Count; ++i)
        {
            Block b = BlockList_[i];
            if (b.IsCoordEqual(nRow, nColumn))
                return b;
        }

        return null;
    }

    /// <summary>
    /// 取得板块形状
    /// </summary>
    /// <returns></returns>
    public e_ShapeType GetShapeType()
    {
        return Shape_;
    }

    /// <summary>
    /// 取得中心格子
    /// </summary>
    /// <returns></returns>
    public Block GetCenterBlock(float blockLength)
    {
        // Picks the block whose local position (its lower-left placement point) is closest to
        // (width/2 − blockLength/2, height/2). On a tie the earlier block is kept, and an empty
        // list returns null.
        float min = float.MaxValue;
        float width = GetWidth();
        float height = GetHeight();

        Vector2 v2 = new Vector3((width / 2) - blockLength / 2, height / 2);
        Block block = null;
        for (int i = 0; i < BlockList_.Count; ++i)
        {
            Block b = BlockList_[i];
            Vector2 tempV2 = new Vector2(b.transform.localPosition.x, b.transform.localPosition.y);
            float dis = Vector3.Distance(v2, tempV2);
            if (dis < min)
            {
                min = dis;
                block = b;
            }
        }

        return block;
    }

    /// <summary>
    /// 取得黑色占位格子的行
    /// </summary>
    /// <returns></returns>
    public int GetRowNum()
    {
        return Data_.GetRowNum();
    }

    /// <summary>
    /// 取得黑色占位格子的列
    /// </summary>
    /// <returns></returns>
    public int GetColumnNum()
    {
        return Data_.GetColumnNum();
    }

    /// <summary>
    /// 取得图版矩形
    /// </summary>
    /// <returns></returns>
    public BoardRect GetBoardRect(Transform localTransform)
    {
        // The board's world origin expressed in the caller's space, used as the rectangle corner.
        Vector3 v = localTransform.InverseTransformPoint(transform.position);
        // For the 42x42 size the extent comes from the data's row and column counts times the
        // BlockDefine dimensions; every other size uses the widget size computed in UpdateShape.
        if (BlockSize_ == e_BlockSize.Size_42x42)
        {
            // 旧图形数据处理坐标
            int row = GetRowNum();
            int column = GetColumnNum();
            int w = column * BlockDefine.BlockWidth;
            int h = row * BlockDefine.BlockHeight;
            return new BoardRect((int)v.x, (int)v.y, w, h);
        }
        else
        {
            // 新图形数据处理坐标
            int width = GetWidth();
            int height = GetHeight();
            return new BoardRect((int)v.x, (int)v.y, width, height);
        }
    }

    public BoardData GetData()
    {
        return Data_;
    }

    public void AdjustPosition(int row, int column, Vector3 pos)
    {
        Block block = GetBlockByLocalCoordinate(row, column);
        if (block != null)
        {
            // Moves a single block in world space; nothing happens when no block has that
            // coordinate.
            block.transform.position = pos;
        }
    }

    /// <summary>
    /// 图形根据用户的操作进行旋转
    /// </summary>
    public void Rotate(bool isClockWise)
    {
        if (Data_ != null)
        {
            Data_.Rotate(isClockWise);

            // Rebuilds with the stored camp, shape, size and faction so that only the block layout
            // changes.
            UpdateShape(Camp_, Shape_, BlockSize_, Data_, Faction_);
        }
    }

    /// <summary>
    /// 获取阵营
    /// </summary>
    /// <returns></returns>
    public e_Camp GetCamp()
    {
        return Camp_;
    }

    /// <summary>
    /// 获得格子大小
    /// </summary>
    /// <returns></returns>
    public e_BlockSize GetBlockSize()
    {
        return BlockSize_;
    }

    /// <summary>
    /// 获取阵转(种族)
    /// </summary>
    /// <returns></returns>
    public e_Faction GetFaction()
    {
        return Faction_;
    }

    /// <summary>
    /// 翻转数据
    /// </summary>
    /// <param name="isHorizontal"></param>
    public void Flip(bool isHorizontal)
    {
        if (Data_ != null)
        {
            Data_.Flip(isHorizontal);

            // Same rebuild as Rotate, after mirroring the shared data in place.
            UpdateShape(Camp_, Shape_, BlockSize_, Data_, Faction_);
        }
    }
}
