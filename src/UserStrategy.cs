/// <summary>
/// Level 1 teaches the game and shows no hint button; the paid hint shows from level 2 and the
/// free hint from level 3, and the free hint's video is loaded only where its button shows.
/// </summary>
public static class UserStrategy
{
    public static bool ShouldShowHintBtn(int level)
    {
        return level >= 2;
    }

    public static bool ShouldShowFreeHintBtn(int level)
    {
        return level >= 3;
    }

    public static bool ShouldLoadFreeHint()
    {
        return ShouldShowFreeHintBtn(GameData.CurrentLevel);
    }
}
