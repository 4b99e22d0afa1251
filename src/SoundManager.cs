using UnityEngine;

public class SoundManager
{
    /// <summary>
    /// Resumes the game's audio paused during play.
    /// </summary>
    public static void ResumeLoop()
    {
        AudioListener.pause = false;
    }
}
