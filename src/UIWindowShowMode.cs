/// <summary>
/// Nine show modes numbered 0 to 8, with Default as the zero value.
/// </summary>
public enum UIWindowShowMode
{
    Default = 0,
    HideOther_FirstWindow = 1,
    DoNothing_FirstWindow = 2,
    HideOther_SecondWindow = 3,
    DoNothing_SecondWindow = 4,
    NeedBack = 5,
    Tips = 6,
    Guide = 7,
    Story = 8
}
