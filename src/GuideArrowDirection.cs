// e_ArrowDirection (GuideDatas) is the same direction read from the same config field.
global using e_ArrowDirection = GuideArrowDirection;

/// <summary>
/// The way a guide arrow points; pb.Guide.ArrowDirection holds these values. The arrow is placed
/// on the opposite side of its target: Left puts it to the right of the target, pointing left.
/// </summary>
public enum GuideArrowDirection
{
    Up = 1,
    Down = 2,
    Left = 3,
    Right = 4
}
