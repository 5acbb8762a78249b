/// <summary>
/// Six sort keys numbered 1 to 6; zero names no member.
/// </summary>
public enum e_BoardSortType
{
    BaseScores = 1,
    TotalScores = 2,
    CornorCountForMiddle = 3,
    CornorCountForHard = 4,
    ObstructRivalScores = 5,
    EvalScores = 6
}
