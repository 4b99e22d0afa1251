/*
 * Tests drive the game through text commands passed to Program.Run, such as load, touch, key,
 * wait, click, send, result, press and release, and then check scene objects, saved PlayerPrefs,
 * time scale, axis values and popup visibility. The constructor clears the static state the tests
 * share, so each test starts with no objects, no saved data, normal time, no quit request and no
 * paid purchases. Log wraps Run to capture what the commands print to the console, and the small
 * lookup helpers read one component off an object found by its path.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// One class, so the tests run one at a time on the engine's shared state.
public class GameTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so this reset runs before every test and keeps
    /// cans, stars and unlocks saved by one test out of the next.
    /// </summary>
    public GameTests()
    {
        Engine.objects.Clear();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Application.quitRequested = false;
        // Both purchase flags start unpaid, and the tests that need a paid pack set them after
        // this reset.
        InAppPurchase.jerrycanPack1.paid = InAppPurchase.jerrycanUnlimited.paid = false;
    }

    /// <summary>
    /// Lines run in the given order, each finishing before the next starts, so a "wait" line
    /// advances time after the commands listed before it.
    /// </summary>
    static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Program.Run(line);
    }

    /// <summary>
    /// Console output is redirected only while the lines run and then restored, so tests can look
    /// for printed text such as a purchase error or an interstitial notice.
    /// </summary>
    static string Log(params string[] lines)
    {
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        Run(lines);
        Console.SetOut(console);
        return log.ToString();
    }

    static GameObject Find(string path) { return Program.Find(path); }
    /// <summary>
    /// Popups are shown and hidden through their CanvasGroup alpha, so the tests read 1 as shown
    /// and 0 as hidden.
    /// </summary>
    static float Alpha(string path) { return Find(path).GetComponent<CanvasGroup>().alpha; }
    static string Text(string path) { return Find(path).GetComponent<Text>().text; }
    static float Axis(string name) { return CrossPlatformInputManager.VirtualAxisReference(name).GetValue; }

    [Fact]
    public void PlayerTouchingCanCountsItAndHidesItForGood()
    {
        Run("load level1");
        // A collider that is not the player enters Jerrycan2 first, and the later check that
        // Jerrycan2 is still active after a reload shows that this touch neither counts nor hides
        // it.
        Find("Jerrycan2").SendMessage("OnTriggerEnter", new GameObject("rock").AddComponent<Collider>());
        Run("touch Jerrycan1");
        Assert.Equal(1, UserDatas.jerrycanCount.GetValue());
        Assert.False(Find("Jerrycan1").activeSelf);
        // Reloading the level shows that the collected can stays hidden across loads.
        Run("load level1");
        Assert.False(Find("Jerrycan1").activeSelf);
        Assert.True(Find("Jerrycan2").activeSelf);
    }

    [Fact]
    public void BackKeyPausesWithQuitPopupAndYesLeaves()
    {
        // The half-second wait lets the popup settle before its alpha and its position at the
        // origin are checked.
        Run("load level1", "key Escape", "wait 0.5");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Alpha("QuitPopup"));
        Assert.Equal(Vector3.zero, Find("QuitPopup/popup").transform.localPosition);
        Run("key Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Alpha("QuitPopup"));
        // Escape reopens the popup after the wait, and the No button closes it and restores the
        // time scale of 1.
        Run("wait 0.5", "key Escape", "click QuitPopup/popup/btnNo");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Alpha("QuitPopup"));
        Run("key Escape", "click QuitPopup/popup/btnYes", "wait 1");
        Assert.Equal("home", Application.loadedLevelName);
        // On the home scene, Yes requests quitting the application instead of loading another
        // scene.
        Run("key Escape", "click QuitPopup/popup/btnYes");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void TimeOutPopupSpendsCanOrOpensStore()
    {
        // One can is collected, then 60 seconds run the timer out and show the time-out popup.
        Run("load level1", "touch Jerrycan1", "wait 60");
        Assert.Equal(1, Alpha("TimeCompletePopup"));
        Run("click TimeCompletePopup/popup/BtnYes");
        Assert.Equal(0, UserDatas.jerrycanCount.GetValue());
        Assert.Equal(0, Alpha("TimeCompletePopup"));
        // Spending a can gives about 30 more seconds; the range allows for time already elapsed.
        Assert.InRange(GameManager.GetInstance().timeLeft, 29, 30);
        Run("wait 30");
        Assert.Equal(1, Alpha("TimeCompletePopup"));
        // With no cans left, Yes opens the store popup instead, and No then leads to the score
        // scene.
        Run("click TimeCompletePopup/popup/BtnYes");
        Assert.Equal(1, Alpha("PurchasePopup"));
        Run("click TimeCompletePopup/popup/BtnNo", "wait 1");
        Assert.Equal("score", Application.loadedLevelName);
    }

    [Fact]
    public void UnlimitedCanIsNotSpent()
    {
        InAppPurchase.jerrycanUnlimited.paid = true;
        // With unlimited cans paid and a count of 0, Yes still closes the popup, nothing is spent
        // and the count field stays empty.
        Run("load level1", "wait 60", "click TimeCompletePopup/popup/BtnYes");
        Assert.Equal(0, UserDatas.jerrycanCount.GetValue());
        Assert.Equal(0, Alpha("TimeCompletePopup"));
        Assert.Equal("", Text("TimeCompletePopup/popup/countField"));
    }

    [Fact]
    public void StorePopupAddsOnlyPaidPacks()
    {
        Run("load level1", "click PurchasePopup/popup/btnPurchase");
        Assert.Equal("$1.99", Text("PurchasePopup/popup/btnPurchase/priceField"));
        Assert.False(Find("PurchasePopup/popup/LockLoading").activeSelf);
        // With nothing paid, pack 1 only logs an error; once both flags are set, pack 1 adds 10
        // cans and the infinite pack sets the unlimited flag.
        Assert.Contains("error purchase pack 1", Log("send PurchasePopup OnClickPack1"));
        Assert.Equal(0, UserDatas.jerrycanCount.GetValue());
        InAppPurchase.jerrycanPack1.paid = InAppPurchase.jerrycanUnlimited.paid = true;
        Run("send PurchasePopup OnClickPack1", "send PurchasePopup OnClickPackInfinite");
        Assert.Equal(10, UserDatas.jerrycanCount.GetValue());
        Assert.True(UserDatas.hasInfiniteJerrycan.GetValue());
        Run("click PurchasePopup/popup/btnClose", "wait 1");
        Assert.Equal("score", Application.loadedLevelName);
    }

    [Fact]
    public void ScoreScreenSavesCountsStarsAndVideoBonus()
    {
        // Star1 is saved beforehand, so it shows at once, while Star0, won by this result, fades
        // in during the wait.
        PlayerPrefs.SetInt("level1Star1", 1);
        Run("result level1 10 Star0 70");
        Assert.Equal(10, PlayerPrefs.GetInt("level1Nuts", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("level1Star0", 0));
        // The total counts up from 0 to the 10 saved nuts during the wait, and 10 of 30 leaves
        // level2 locked.
        Assert.Equal("0/<color=#ff8400ff>30</color>", Text("ScorePanel/totalField"));
        Assert.True(Find("ScorePanel/Star1").activeSelf);
        Assert.False(Find("ScorePanel/Star2").activeSelf);
        Run("wait 3");
        Assert.Equal(1, Alpha("ScorePanel/Star0"));
        Assert.Equal("10/<color=#ff8400ff>30</color>", Text("ScorePanel/totalField"));
        Assert.True(BoolUserData.FindByName("level2Locked").GetValue());
        // The video bonus raises the saved nuts from 10 to 60, and the total then counts up past
        // the target of 30.
        Run("click ScorePanel/btnVideo");
        Assert.Equal(60, PlayerPrefs.GetInt("level1Nuts", 0));
        Run("wait 5");
        Assert.Equal("60/<color=#ff8400ff>30</color>", Text("ScorePanel/totalField"));
        Run("click ScorePanel/btnReplay", "wait 1");
        Assert.Equal("level1", Application.loadedLevelName);
    }

    [Fact]
    public void ReachedTargetUnlocksNextLevelOnceWithItsPopup()
    {
        // 30 nuts meet the target of 30, so level2 unlocks and its popup shows its thumbnail; the
        // same result a second time shows no popup because level2 is already unlocked.
        Run("result level1 30 - 10", "wait 6");
        Assert.Equal(1, Alpha("NewLevelUnlockedPopup"));
        Assert.False(BoolUserData.FindByName("level2Locked").GetValue());
        Assert.Equal("level2", Find("NewLevelUnlockedPopup/popup/UnlockedLevelThumb").GetComponent<Image>().sprite.name);
        Run("click NewLevelUnlockedPopup/popup/btnPlay", "wait 1");
        Assert.Equal("level2", Application.loadedLevelName);
        Run("result level1 30 - 10", "wait 6");
        Assert.Equal(0, Alpha("NewLevelUnlockedPopup"));
    }

    [Fact]
    public void InterstitialOnEvenCountsWithoutUnlockAndNoVideoForShortRuns()
    {
        // Starting the count at 0 makes the first result show an interstitial, the second none,
        // and the third none because it unlocks level2.
        ScorePanel.displayCount = 0;
        Assert.Contains("interstitial", Log("result level3 100 - 10", "wait 6"));
        Assert.Equal(0, Alpha("NewLevelUnlockedPopup"));
        Assert.False(Find("ScorePanel/btnVideo").activeSelf);
        Assert.DoesNotContain("interstitial", Log("result level3 0 - 10", "wait 2"));
        Assert.DoesNotContain("interstitial", Log("result level1 30 - 10", "wait 6"));
    }

    [Fact]
    public void TouchButtonsRampTheAxes()
    {
        // After 0.1 seconds the right button has moved the horizontal axis only part way toward 1.
        Run("load level1", "press TouchControlPanel/btnRight", "wait 0.1");
        Assert.InRange(Axis("Horizontal"), 0.3f, 0.9f);
        Run("wait 0.1", "press TouchControlPanel/btnLeft", "press TouchControlPanel/btnAccelerate", "press TouchControlPanel/btnBrake", "wait 0.5");
        Assert.Equal(-1, Axis("Horizontal"));
        Assert.Equal(1, Axis("Vertical"));
        // The panel is switched off and on while buttons are held; releasing both must still
        // return the horizontal axis to 0.
        Find("TouchControlPanel").SetActive(false);
        Run("wait 0.1");
        Find("TouchControlPanel").SetActive(true);
        Run("release TouchControlPanel/btnLeft", "release TouchControlPanel/btnRight", "wait 0.5");
        Assert.Equal(0, Axis("Horizontal"));
    }

    [Fact]
    public void TransitionCoversLoadsOnAnimationEventAndPlaysOut()
    {
        Run("load home");
        Animator animator = Find("TransitionPanel").GetComponent<Animator>();
        // The level changes only after the cover animation, so at 0.25 seconds the panel image is
        // on and home is still loaded, and by 0.75 seconds level1 is loaded and the animator is in
        // TransitionOut.
        TransitionPanel.LoadLevel("level1");
        Run("wait 0.25");
        Assert.True(Find("TransitionPanel").GetComponent<Image>().enabled);
        Assert.Equal("home", Application.loadedLevelName);
        Run("wait 0.5");
        Assert.Equal("level1", Application.loadedLevelName);
        Assert.Equal("TransitionOut", animator.state);
    }
}
