/*
 * Animated scene change. The static LoadLevel stores the target scene and plays Transition on the
 * instance captured in Start. OnCanLoadLevel then hides the image, loads the stored scene and
 * plays TransitionOut.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransitionPanel : MonoBehaviour
{
    static private TransitionPanel instance;
    static private string nextLevel;

    public static void LoadLevel(string levelName)
    {
        nextLevel = levelName;

        instance.StartTransition();
    }

    void Start()
    {
        GetComponent<Image>().enabled = false;
        instance = this;
    }

    public void StartTransition()
    {
        GetComponent<Image>().enabled = true;
        GetComponent<Animator>().Play("Transition");

    }


    public void OnCanLoadLevel()
    {
        GetComponent<Image>().enabled = false;
        Application.LoadLevel(nextLevel);
        GetComponent<Animator>().Play("TransitionOut");

    }

    void Update()
    {
    }
}
