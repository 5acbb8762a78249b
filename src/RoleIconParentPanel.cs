/// <summary>
/// Two values; CreateRole is zero, so a default-initialised field reads as CreateRole.
/// </summary>
public enum RoleIconParentPanel
{
    CreateRole = 0,
    HomeUI = 1
}
