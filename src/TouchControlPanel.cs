/*
 * On-screen driving buttons that feed CrossPlatformInput virtual axes. Start hooks each
 * ButtonAction's down and up callbacks to the flags below. OnEnable registers the Horizontal and
 * Vertical axes, or reuses them if they exist. Update eases each axis toward -1, 0 or 1 based on
 * those flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class TouchControlPanel : MonoBehaviour {

/// <summary>
/// Flags set by the button callbacks and read by Update each frame.
/// </summary>
public bool leftIsDown ;
public bool rightIsDown;

public bool forwardIsDown;
public bool backIsDown;

    private CrossPlatformInputManager.VirtualAxis horizontalAxis;
    private CrossPlatformInputManager.VirtualAxis verticalAxis;

    /// <summary>
    /// How much an axis can change per second. At 5, an axis goes from 0 to full in 0.2 s and from
    /// -1 to 1 in 0.4 s.
    /// </summary>
    private float responseSpeed = 5;

    void Start()
    {
        transform.Find("btnRight").GetComponent<ButtonAction>().down = OnClickRight;
        transform.Find("btnRight").GetComponent<ButtonAction>().up = OnUpRight;

        transform.Find("btnLeft").GetComponent<ButtonAction>().down = OnClickLeft;
        transform.Find("btnLeft").GetComponent<ButtonAction>().up = OnUpLeft;

        transform.Find("btnAccelerate").GetComponent<ButtonAction>().down = OnClickForward;
        transform.Find("btnAccelerate").GetComponent<ButtonAction>().up = OnUpForward;

        transform.Find("btnBrake").GetComponent<ButtonAction>().down = OnClickBack;
        transform.Find("btnBrake").GetComponent<ButtonAction>().up = OnUpBack;
    }

    void OnClickForward(PointerEventData data)
    {
        Debug.Log("click forward");
        forwardIsDown = true;
    }

    void OnUpForward(PointerEventData data)
    {
        forwardIsDown = false;
    }

    void OnClickBack(PointerEventData data)
    {
        backIsDown = true;
    }

    void OnUpBack(PointerEventData data)
    {
        backIsDown = false;
    }

    void OnClickRight(PointerEventData data)
    {
        rightIsDown = true;
    }

    void OnUpRight(PointerEventData data)
    {
        rightIsDown = false;
    }

    void OnClickLeft(PointerEventData data)
    {
        leftIsDown = true;
    }

    void OnUpLeft(PointerEventData data)
    {
        leftIsDown = false;
    }

    void OnEnable()
    {
        // If an axis with this name is already registered, it is reused instead of registering a
        // second one.
        if(!CrossPlatformInputManager.AxisExists("Horizontal"))
        {
            horizontalAxis = new CrossPlatformInputManager.VirtualAxis("Horizontal");
            CrossPlatformInputManager.RegisterVirtualAxis(horizontalAxis);
        }else {
            horizontalAxis = CrossPlatformInputManager.VirtualAxisReference("Horizontal");
        }

        if(!CrossPlatformInputManager.AxisExists("Vertical"))
        {
            verticalAxis = new CrossPlatformInputManager.VirtualAxis("Vertical");
            CrossPlatformInputManager.RegisterVirtualAxis(verticalAxis);
        }else {
            verticalAxis = CrossPlatformInputManager.VirtualAxisReference("Vertical");
        }
    }

    void Update()
    {

        float input = 0f;
        // Left wins when both turn buttons are held, and accelerate wins over brake. With no
        // button held the target is 0, so the axis eases back to centre.
        if (leftIsDown)
            input = -1;
        else if (rightIsDown)
            input = 1;

        // MoveTowards limits each frame's step. For example, at 60 fps the step is 5/60, about
        // 0.083, so the axis reaches 1 after 12 frames.
        float newValue = Mathf.MoveTowards(horizontalAxis.GetValue, input, responseSpeed*Time.deltaTime);
         horizontalAxis.Update(newValue);

        input = 0f;
        if (forwardIsDown)
            input = 1;
        else if (backIsDown)
            input = -1;

         newValue = Mathf.MoveTowards(verticalAxis.GetValue, input, responseSpeed*Time.deltaTime);
         verticalAxis.Update(newValue);
    }
}
