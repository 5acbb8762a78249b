/// <summary>
/// NotOpen is set to 1, so CountDown is 2 and RestTime 3.
/// </summary>
public enum e_PracticeTimeTip
{
    NotOpen=1,
    CountDown,
    RestTime
}
