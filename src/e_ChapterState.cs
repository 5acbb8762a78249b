/// <summary>
/// Three states from 1 to 3; zero matches no member.
/// </summary>
public enum e_ChapterState
{
    ECS_CLOSE = 1,
    ECS_ING = 2,
    ECS_FINISH = 3
}
