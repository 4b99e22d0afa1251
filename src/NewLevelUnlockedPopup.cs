/*
 * Popup shown after the next level is unlocked. Open(string) puts the following level's thumbnail
 * in the popup and slides it in, and the play button loads that following level.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewLevelUnlockedPopup : PopupBase {

	// Use this for initialization
	void Start ()
    {
        transform.Find("popup/btnPlay").GetComponent<Button>().onClick.AddListener(OnClickPlay);
    }

    void OnClickPlay()
    {
        Debug.Log("on click play");
        // The next level is worked out again from the stored game result, not from the name passed
        // to Open.
        string nextLevelName = GameStatic.GetNextLevelName(GameStatic.gameResult.GetLevelName());
        TransitionPanel.LoadLevel(nextLevelName);  
    }

    public void Open(string currentLevelName)
    {
        string nextLevelName = GameStatic.GetNextLevelName(currentLevelName);
        UnlockedLevelThumb levelThumb = transform.Find("popup/UnlockedLevelThumb").GetComponent<UnlockedLevelThumb>();
        levelThumb.SetLevelThumb(nextLevelName);
        Open();
    }
	
    void Update ()
    {
	
	}
}
