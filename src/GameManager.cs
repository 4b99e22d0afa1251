using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs a level: starts its run, counts its time down and opens the time-out popup at zero.
/// </summary>
public class GameManager : MonoBehaviour
{
    private static GameManager instance;

    public float timeLeft = 60;

    private bool running = true;

    public static GameManager GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        GameStatic.gameResult = new GameResult(Application.loadedLevelName, 0, new List<string>());
    }

    void Update()
    {
        if(running)
        {
            GameStatic.gameResult.playedDuration += Time.deltaTime;
            timeLeft -= Time.deltaTime;
            if(timeLeft <= 0)
            {
                running = false;
                GameObject.Find("TimeCompletePopup").GetComponent<TimeCompletePopup>().Open();
            }
        }
    }

    public void ResumeVehicle(float seconds)
    {
        timeLeft += seconds;
        running = true;
    }

    public void CollectJerrycan(string name)
    {
        BoolUserData.FindByName(Application.loadedLevelName + name).SetValue(true);
        UserDatas.jerrycanCount.SetValue(UserDatas.jerrycanCount.GetValue() + 1);
    }
}
