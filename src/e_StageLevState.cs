/// <summary>
/// Three states numbered 1 to 3, matching e_StageState's values.
/// </summary>
public enum e_StageLevState
{
    ESLS_CLOSE = 1,
    ESLS_ING = 2,
    ESLS_FINISH = 3
}
