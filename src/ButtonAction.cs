using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// An on-screen button that calls down and up when the pointer is pressed on it and released.
/// </summary>
public class ButtonAction : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public System.Action<PointerEventData> down;
    public System.Action<PointerEventData> up;

    public void OnPointerDown(PointerEventData eventData)
    {
        down(eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        up(eventData);
    }
}
