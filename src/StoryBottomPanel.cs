/// <summary>
/// The player's story lines, at the bottom of the screen; it behaves as StoryTopPanel and differs
/// only in its prefab.
/// </summary>
public class StoryBottomPanel : StoryTopPanel
{
}
