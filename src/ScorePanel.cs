/*
 * End-of-level score screen. Start reveals the level's stars, starts the CountNuts coroutine for
 * the nuts collected in this run, and saves those nuts and stars. CountNuts hides the buttons and
 * counts the collected nuts down while the level total counts up. It may then unlock the next
 * level and open NewLevelUnlockedPopup, may show an ad, and brings the buttons back. A finished
 * rewarded video runs the count again with 50 nuts and adds them to the saved total.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using SmartLocalization;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class ScorePanel : MonoBehaviour
{
    private GameObject newLevelUnlockedPopup;

    /// <summary>
    /// Being static, this counter keeps going across scene loads. An ad is shown only when it is
    /// even as a CountNuts run finishes.
    /// </summary>
    public static int displayCount = 0;

    void Start()
    {
        SoundManager.ResumeLoop();
        // The stars are set up before SaveDatas runs, so stars collected in this run are not saved
        // yet and take the animated branch of initStar.
        initStar("Star0");
        initStar("Star1");
        initStar("Star2");
        newLevelUnlockedPopup = GameObject.Find("NewLevelUnlockedPopup");
        transform.Find("btnReplay").GetComponent<Button>().onClick.AddListener(OnClickReplay);
        transform.Find("btnHome").GetComponent<Button>().onClick.AddListener(OnClickHome);
        transform.Find("btnVideo").GetComponent<Button>().onClick.AddListener(OnClickVideo);
        StartCoroutine(CountNuts(GameStatic.gameResult.GetNutsCollected(),true));

        // StartCoroutine runs CountNuts up to its first yield, which reads the saved total first.
        // The display therefore starts from the old total and counts up to the one saved here.
        SaveDatas();
    }

    void OnClickVideo()
    {
        ShowOptions opts = new ShowOptions ()
        {
            resultCallback = HandleShowResult,
        };

        Advertisement.Show ("rewardedVideo", opts);
    }

    private void HandleShowResult (ShowResult result) {
        switch (result) {
            case ShowResult.Finished:
                Debug.Log ("The ad was successfully shown.");
                // This coroutine also reads the total before the save below, so it animates 50
                // nuts onto the old value. Passing false stops it from showing an ad or the video
                // button again.
                StartCoroutine(CountNuts(50,false));

                string levelName = GameStatic.gameResult.GetLevelName();
                int previousNuts = IntUserData.FindByName(GameStatic.gameResult.GetLevelName()+"Nuts").GetValue();
                IntUserData.FindByName(levelName+"Nuts").SetValue(previousNuts + 50);
                break;
            case ShowResult.Skipped:
                Debug.Log ("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError ("The ad failed to be shown.");
                break;
        }
    }

    void OnClickHome()
    {
        TransitionPanel.LoadLevel("home");
    }

    void OnClickReplay()
    {
        TransitionPanel.LoadLevel(GameStatic.gameResult.GetLevelName());   
    }

    private void SaveDatas()
    {
        string levelName = GameStatic.gameResult.GetLevelName();

        int nutsCollected = GameStatic.gameResult.GetNutsCollected();
        // Nut totals are stored per level under the level name followed by "Nuts", for example
        // level1Nuts.
        int previousNuts = IntUserData.FindByName(GameStatic.gameResult.GetLevelName()+"Nuts").GetValue();
        IntUserData.FindByName(levelName+"Nuts").SetValue(previousNuts + nutsCollected);

        for(int i = 0; i < GameStatic.gameResult.GetStarsCollected().Count; i++)
        {
            Debug.Log("star collected ::: " + levelName+GameStatic.gameResult.GetStarsCollected()[i]);
            // Each star collected in this run is saved as true under the level name plus the star
            // name, which are the keys initStar reads.
            BoolUserData.FindByName(levelName+GameStatic.gameResult.GetStarsCollected()[i]).SetValue(true);    
        }
    }
    
    IEnumerator CountNuts(int count,bool allowShowVideo)
    {
        string levelName = GameStatic.gameResult.GetLevelName();

        int value = count;

        Text countField = transform.Find("collectedField").GetComponent<Text>();
        countField.text = value.ToString();

        GameObject btnReplay = transform.Find("btnReplay").gameObject;
       btnReplay.SetActive(false);

        GameObject btnHome = transform.Find("btnHome").gameObject;
        btnHome.SetActive(false);

        GameObject btnVideo = transform.Find("btnVideo").gameObject;
        btnVideo.SetActive(false);

        Text totalField = transform.Find("totalField").GetComponent<Text>();
        int oldCollected = IntUserData.FindByName(GameStatic.gameResult.GetLevelName()+"Nuts").GetValue();
        totalField.text = oldCollected + "/<color=#ff8400ff>"
            + GameStatic.GetNutsTarget(levelName) + "</color>";

        bool newLevelUnlocked = false;

        yield return new WaitForSeconds(1.0f);

        // With zero nuts, the count and the unlock check are skipped, and the buttons come back
        // right after the one-second wait.
        if (count > 0)
        {

            // Up to 15 nuts, each step takes 1/count seconds, so the whole count lasts one second.
            // Above 15 it lasts three seconds; for example, 30 nuts step every 0.1 s.
            float delay = 1.0f / count;
            if(count > 15)
            {
                delay = 3.0f/count;
            }
            for (int i = 0; i < count; i++)
            {
                value--;
                countField.text = value.ToString();

                oldCollected ++;
                totalField.text = oldCollected + "/<color=#ff8400ff>"
                    + GameStatic.GetNutsTarget(levelName) + "</color>";

                //animation scale total field
                totalField.transform.localScale = new Vector3(1.3f,1.3f,1f);
                TweenScale.Begin(totalField.gameObject,delay * 0.8f,Vector3.one);

                yield return new WaitForSeconds(delay);
            }
            string nextLevelName = GameStatic.GetNextLevelName(levelName);
            if (nextLevelName != null)
            {

                // The next level is unlocked only if it exists, the new total reaches the target
                // and it is still locked, so a replay past the target does not open the popup
                // again.
                if (oldCollected >= GameStatic.GetNutsTarget(levelName) && BoolUserData.FindByName(nextLevelName+"Locked").GetValue())
                {
                    yield return new WaitForSeconds(1.0f);

                    newLevelUnlockedPopup.GetComponent<NewLevelUnlockedPopup>().Open(levelName);
                    newLevelUnlocked = true;
                    gameObject.SetActive(false);

                    // The lock flag is cleared after the popup opens. newLevelUnlocked stops the
                    // ad below from showing.
                    BoolUserData.FindByName(nextLevelName+"Locked").SetValue(false);
                }
            }
        }

        //only displayAd if no new level unlocked
        if( displayCount%2 == 0 && !newLevelUnlocked && allowShowVideo)
        {
            GameObject.Find("admob").GetComponent<AdmobDisplayer>().DisplayAd();
        }
        displayCount++;

        btnReplay.SetActive(true);
        btnHome.SetActive(true);
        // The video button needs rewarded ads to be supported and ready and playedDuration to be
        // above 60. It never appears after a rewarded count.
        if(Advertisement.isSupported && allowShowVideo && Advertisement.IsReady("rewardedVideo") && GameStatic.gameResult.playedDuration > 60)
        {
            btnVideo.SetActive(true);   
        }
    }
    
    void initStar(string starName)
    {
        string levelName = GameStatic.gameResult.GetLevelName();
        List<string> newCollected = GameStatic.gameResult.GetStarsCollected();
        GameObject starObject = transform.Find(starName).gameObject;
        
        // Stars saved in earlier runs appear at once. Stars new in this run start at 1.6x scale
        // and zero alpha and tween back over 0.2 s. All other stars stay hidden.
        if(BoolUserData.FindByName(levelName+starName).GetValue())
        {
            starObject.SetActive(true);   
        }
        else if(newCollected.Contains(starName))
        {
            starObject.SetActive(true);
            Debug.Log("new collected star found !!");
            starObject.GetComponent<CanvasGroup>().alpha = 0;

            Vector3 oldSizeStar = starObject.transform.localScale;
            starObject.transform.localScale = new Vector3(1.6f, 1.6f,1f);
            TweenScale.Begin(starObject,0.20f,oldSizeStar).Customize(2.5f);

            TweenAlpha.Begin(starObject,0.2f,1).Customize(2.5f);
            
        }
        else
        {
            starObject.SetActive(false);
        }
    }

    void Update ()
    {
    }
}
