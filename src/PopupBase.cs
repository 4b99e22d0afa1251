/*
 * Shared show and hide behaviour for popups. Awake makes sure a CanvasGroup exists, finds the
 * child named popup, and starts hidden or shown according to activeAtStart. Open and Close tween
 * that child between the origin and y=500 while they switch visibility and input on or off.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupBase : MonoBehaviour
{
    public bool activeAtStart = false;

    private GameObject popup;

    private CanvasGroup group;
    private bool openedRayCast;

    void Awake()
    {
        group = GetComponent<CanvasGroup>();

        if(group == null)
        {
            group = gameObject.AddComponent<CanvasGroup>();
        }

        // Keeps the raycast-blocking value set on the CanvasGroup, so that opening restores it
        // instead of forcing it to true.
        openedRayCast = group.blocksRaycasts;

        popup = transform.Find("popup").gameObject;

        if(activeAtStart)
        {
            SetAsOpened();
        }else
        {
            SetAsClosed();
        }
    }


    public void Open()
    {
        popup.transform.localPosition = new Vector3(0,500,0);
        TweenPosition.Begin(popup,0.3f,Vector3.zero);

        SetAsOpened();
    }

    public void Close()
    {
        // SetAsClosed sets alpha to 0 at once, so the slide-out tween plays on a group that is
        // already invisible.
        TweenPosition.Begin(popup,0.3f,new Vector3(0,500,0)).Customize(UITweener.Method.EaseInOut,UITweener.Style.Once,0.1f);

        SetAsClosed();
    }

    private void SetAsOpened()
    {
        group.alpha = 1;
        group.blocksRaycasts = openedRayCast;

        this.GetComponent<CanvasGroup>().interactable = true;
        this.GetComponent<CanvasRenderer>().SetAlpha(1);
    }

    private void SetAsClosed()
    {
        group.alpha = 0;
        group.blocksRaycasts = false;

        this.GetComponent<CanvasGroup>().interactable = false;
        this.GetComponent<CanvasRenderer>().SetAlpha(0);
    }
}
