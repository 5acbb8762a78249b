/// <summary>
/// FriendPanel's tabs; the values are the tab buttons' logic types, and the list opens on
/// FriendList (tab 0).
/// </summary>
public enum FriendTabType
{
    FriendList = 0,
    AddFriend = 1,
    FriendManager = 2
}
