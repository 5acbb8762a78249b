/// <summary>
/// HomeUI is zero, so an uninitialised field of this type reads as HomeUI.
/// </summary>
public enum SettingParent
{
    HomeUI = 0,
    BattlePanel = 1
}
