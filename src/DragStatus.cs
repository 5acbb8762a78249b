/// <summary>
/// Drag state of a battle item row (BattleItemIcon); Idle, the default, accepts a new press.
/// </summary>
public enum DragStatus
{
    Idle,
    StartDrag,
    DragFinish,
    DragOver
}

/// <summary>
/// Which way a battle item row was dragged.
/// </summary>
public enum DragDir
{
    Idle,
    Left,
    Right
}
