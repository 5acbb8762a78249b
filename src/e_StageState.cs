/// <summary>
/// Same 1 to 3 numbering as e_StageLevState and e_ChapterState.
/// </summary>
public enum e_StageState
{
    ESS_CLOSE = 1,
    ESS_ING = 2,
    ESS_FINISH = 3
}
