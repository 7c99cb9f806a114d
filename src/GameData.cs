/*
 * Holds the fixed table of four levels and the order of the level in play; every lookup goes
 * through GetLevelInfoByOrder, which indexes the list by order.
 */
using System.Collections.Generic;

public class LevelInfo
{
    public int Id;
    public string Name;
    public string[] Clues;
}

/// <summary>
/// The levels in play order; a level's order is its 1-based place in the list.
/// </summary>
public static class GameData
{
    /// <summary>
    /// Static and writable, so UserStrategy.ShouldLoadFreeHint and every other reader share it.
    /// </summary>
    public static int CurrentLevel = 1;

    private static readonly List<LevelInfo> Levels = new List<LevelInfo>
    {
        new LevelInfo { Id = 1001, Name = "Open the door", Clues = new[] { "The key is under the mat." } },
        new LevelInfo { Id = 1002, Name = "Light the room", Clues = new[] { "Look behind the curtain.", "Both switches must be on." } },
        new LevelInfo { Id = 1003, Name = "Feed the cat", Clues = new[] { "The fridge is not locked.", "Cats like fish.", "Shake the bowl." } },
        new LevelInfo { Id = 1004, Name = "Find the exit", Clues = new string[0] },
    };

    public static LevelInfo GetLevelInfoByOrder(int order)
    {
        // Order 1 gives Levels[0]; 0, a negative order or one past 4 throws
        // ArgumentOutOfRangeException.
        return Levels[order - 1];
    }

    public static int GetLevelIdByOrder(int order)
    {
        return GetLevelInfoByOrder(order).Id;
    }

    public static string GetLevelName(int order)
    {
        return GetLevelInfoByOrder(order).Name;
    }
}
