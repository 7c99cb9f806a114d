/// <summary>
/// The player's progress on one level: its order (1-based) and the hints opened so far.
/// </summary>
public class LevelProgressInfo
{
    public int LevelOrder;
    public int useBrainCount;
}
