/*
 * Confirmation popup that pauses the game. Escape or OpenPopup sets Time.timeScale to 0 and slides
 * the popup in. No, or a second Escape, closes it and sets the time scale back to 1. Yes restores
 * the time scale and then either quits the application or loads targetScene, depending on
 * quitOnConfirm.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class QuitPopup : PopupBase
{

    public bool quitOnConfirm = true;

    public string targetScene = string.Empty;

    private bool backIsDown = false;

    private bool isOpened = false;

    void Start()
    {
        transform.Find("popup/btnYes").GetComponent<Button>().onClick.AddListener(OnClickYes);
        transform.Find("popup/btnNo").GetComponent<Button>().onClick.AddListener(OnClickNo);
    }

    void OnClickNo()
    {
        Time.timeScale = 1;
        Close();
        isOpened = false;
    }

    void OnClickYes()
    {
        Time.timeScale = 1;
        if(quitOnConfirm)
        {
            Application.Quit();
        }else
        {
            TransitionPanel.LoadLevel(targetScene);
        }
    }

    public void OpenPopup()
    {
        Time.timeScale = 0;
         Open();
        isOpened = true;
    }

    void Update()
    {
        // backIsDown makes each Escape press toggle the popup once. It is cleared on any frame
        // where GetKeyDown reports no Escape press.
        if(Input.GetKeyDown(KeyCode.Escape) && !backIsDown)
        {
            backIsDown = true;
            if(isOpened)
            {
                Close();
                isOpened = false;
                Time.timeScale = 1;
            }else
            {

                OpenPopup();
            }

        }else if (!Input.GetKeyDown(KeyCode.Escape))
        {
            backIsDown = false;
        }
    }
}
