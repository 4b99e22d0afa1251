using System;

/// <summary>
/// The levels in play order with their nut targets, and the run that the score screen shows.
/// </summary>
public class GameStatic
{
    public static string[] levels = { "level1", "level2", "level3" };
    private static int[] nutsTargets = { 30, 50, 80 };

    public static GameResult gameResult;

    static GameStatic()
    {
        for(int i = 0; i < levels.Length; i++)
        {
            IntUserData.RegisterData(levels[i] + "Nuts", 0);
            BoolUserData.RegisterData(levels[i] + "Star0", false);
            BoolUserData.RegisterData(levels[i] + "Star1", false);
            BoolUserData.RegisterData(levels[i] + "Star2", false);
            BoolUserData.RegisterData(levels[i] + "Locked", i > 0);
        }
    }

    /// <summary>
    /// The level after levelName, or null after the last one.
    /// </summary>
    public static string GetNextLevelName(string levelName)
    {
        int next = Array.IndexOf(levels, levelName) + 1;
        return next < levels.Length ? levels[next] : null;
    }

    public static int GetNutsTarget(string levelName)
    {
        return nutsTargets[Array.IndexOf(levels, levelName)];
    }
}
