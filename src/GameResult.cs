using System.Collections.Generic;

/// <summary>
/// One run of a level: the nuts and stars collected and how long it was played.
/// </summary>
public class GameResult
{
    private string levelName;
    private int nutsCollected;
    private List<string> starsCollected;

    public float playedDuration;

    public GameResult(string levelName, int nutsCollected, List<string> starsCollected)
    {
        this.levelName = levelName;
        this.nutsCollected = nutsCollected;
        this.starsCollected = starsCollected;
    }

    public string GetLevelName()
    {
        return levelName;
    }

    public int GetNutsCollected()
    {
        return nutsCollected;
    }

    public List<string> GetStarsCollected()
    {
        return starsCollected;
    }
}
