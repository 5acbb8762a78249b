/*
 * Parses one tutorial step from its pb.Guide record at construction. The board string becomes
 * per-camp sorted shape lists or a single shape type, and the coordinate string becomes a
 * BlockCoordinate list. Desc becomes a list of texts split on '|'. The getters then return the
 * parsed values, and GetCurText picks a text using the text index kept on the player's
 * GuideDataManager.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 对于每个分步骤的指引数据
/// </summary>
public class GuideDatas  
{
    /// <summary>
    /// 每一步分步步骤的引导数据
    /// </summary>
    private pb.Guide ConfigData_;

    /// <summary>
    /// 棋盘上的棋子列表集合
    /// </summary>
    private Dictionary<e_Camp, List<e_ShapeType>> BoardShapeList_ = new Dictionary<e_Camp, List<e_ShapeType>>();

    /// <summary>
    /// 棋盘上棋子的坐标点集合
    /// </summary>
    private List<BlockCoordinate> BoradCoodinationList_ = new List<BlockCoordinate>();

    /// <summary>
    /// 文字列表集合
    /// </summary>
    private List<string> TextList_ = new List<string>();

    /// <summary>
    /// 立刻摆放指定效果棋子的棋子类型
    /// </summary>
    private e_ShapeType PlaceBoardImmediatelyShapeType_;

    public GuideDatas(pb.Guide configData)
    {
        ConfigData_ = configData;

        string boardIDList = ConfigData_.BoardIDList;
        //棋盘布置分配不是空的  
        if (!string.IsNullOrEmpty(boardIDList) && boardIDList != "0")
        {

            //需要注意的是如果以中竖线'|'分割  说明引导过程中棋盘数据是数组  否则以点'.'分割  说明引导过程是通过相同的棋子效果来立刻布置类型
            if (boardIDList.Contains("|"))
            {
                // For example "[1,2]|[3]" gives Blue 1 and 2 and Red 3, each list then sorted.
                string[] shapeListStrs = boardIDList.Split('|');
                // Any other part count leaves both camps out of BoardShapeList_, so
                // GetBoardShapeListByCamp would throw KeyNotFoundException.
                if (shapeListStrs.Length == 2)
                {
                    BoardShapeList_.Add(e_Camp.Blue, GetShapeListByIndex(shapeListStrs, 0));
                    BoardShapeList_.Add(e_Camp.Red, GetShapeListByIndex(shapeListStrs, 1));
                }
                else
                {
                    GameLog.LogError("棋子列表数据错误，请检查配表。");
                }
            }
            else
            {
                // Only the part before the first dot is used: "7.2" gives shape type 7.
                string[] boardID = boardIDList.Split('.');
                PlaceBoardImmediatelyShapeType_ = (e_ShapeType)int.Parse(boardID[0]);
            }
        }

        string blockCoordination = ConfigData_.BlockCoordination;
        if (!string.IsNullOrEmpty(blockCoordination) && blockCoordination != "0")
        {
            // Each entry is a pair wrapped in one character at each end, for example "(2,5)". The
            // row drops the first character and the column drops the last, giving row 2 and column
            // 5.
            string[] blockList = blockCoordination.Split('|');
            foreach (string row_list in blockList)
            {
                string[] cordination = row_list.Split(',');
                int row = int.Parse(cordination[0].Substring(1));
                int list = int.Parse(cordination[1].Substring(0, cordination[1].Length - 1));
                BlockCoordinate stPos = new BlockCoordinate(row, list);
                BoradCoodinationList_.Add(stPos);
            }
        }

        string text = ConfigData_.Desc;
        // A Desc without '|' yields one text; each part, empty ones too, keeps its position as a
        // text index.
        string[] texts = text.Split('|');
        for (int i = 0; i < texts.Length; ++i)
        {
            TextList_.Add(texts[i]);
        }

    }

    /// <summary>
    /// 棋盘按索引拆分成相应的棋子数组
    /// </summary>
    /// <param name="shapeListStrs"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    private List<e_ShapeType> GetShapeListByIndex(string[] shapeListStrs, int index)
    {
        List<e_ShapeType> shapeList = new List<e_ShapeType>();
        // The list's opening character sits on the first item and its closing character on the
        // last, so only those two items are trimmed; middle items parse as they are.
        string[] shapes = shapeListStrs[index].Split(',');
        for (int i = 0; i < shapes.Length; i++)
        {
            int shapeType;
            // A single-item list takes only the first branch, so that branch also cuts the last
            // character, for example "[4]" gives 4.
            if (i == 0)
            {
                shapeType = int.Parse(shapes[i].Substring(1, shapes[i].Length - (shapes.Length == 1 ? 2 : 1)));
            }
            else if (i == shapes.Length - 1)
            {
                shapeType = int.Parse(shapes[i].Substring(0, shapes[i].Length - 1));
            }
            else
            {
                shapeType = int.Parse(shapes[i]);
            }
            shapeList.Add((e_ShapeType)shapeType);
        }
        // The result is ordered by GuideBoardShapeCompare, not by its order in the config.
        shapeList.Sort(new GuideBoardShapeCompare());
        return shapeList;
    }

    /// <summary>
    /// 获取当前步骤分步的配表数据
    /// </summary>
    /// <returns></returns>
    public pb.Guide GetConfigData()
    {
        return ConfigData_;
    }
    /// <summary>
    /// 获取箭头旋转角度
    /// </summary>
    /// <returns></returns>
    public int GetArrowRotationAngle()
    {
        // Up gives 0, Left 90, Right -90 and Down 180; any other value gives 0, the same as Up.
        switch (ConfigData_.ArrowDirection)
        {
            case (int)e_ArrowDirection.Down:
                return 180;
            case (int)e_ArrowDirection.Up:
                return 0;
            case (int)e_ArrowDirection.Left:
                return 90;
            case (int)e_ArrowDirection.Right:
                return -90;
            default:
                return 0;
        }
    }
    public float GetWaitingTime()
    {
        // An empty string or "0" means no wait; other text is parsed as a float and throws if not
        // numeric.
        if (string.IsNullOrEmpty(ConfigData_.WaitingTime) || ConfigData_.WaitingTime == "0")
        {
            return 0.0f;
        }
        else
            return float.Parse(ConfigData_.WaitingTime);
    }


    public List<e_ShapeType> GetBoardShapeListByCamp(e_Camp camp)
    {
        return BoardShapeList_[camp];
    }
    /// <summary>
    /// 获取棋盘坐标集
    /// </summary>
    /// <returns>棋盘坐标集</returns>
    public List<BlockCoordinate> GetBlockCoodinationList()
    {
        return BoradCoodinationList_;
    }
    /// <summary>
    /// 获取当前步骤分步的文字信息
    /// </summary>
    /// <returns></returns>
    public string GetCurText()
    {
        // The index belongs to the player's guide manager, not to this step, so all steps share
        // it; past the end of this step's texts the result is null.
        int index = Player.Instance.GuideDataMgr.CurSubTextIndex_;
        if (index < TextList_.Count)
        {
            return TextList_[index]; ;
        }
        return null;
    }

    /// <summary>
    /// 获取指定效果类型的棋子
    /// </summary>
    /// <returns></returns>
    public e_ShapeType GetPlaceBoardImmediatelyShapeType()
    {
        return PlaceBoardImmediatelyShapeType_;
    }
}
