using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a level's thumbnail; thumbs holds one sprite per level, named after it.
/// </summary>
public class UnlockedLevelThumb : MonoBehaviour
{
    public Sprite[] thumbs;

    public void SetLevelThumb(string levelName)
    {
        GetComponent<Image>().sprite = System.Array.Find(thumbs, thumb => thumb.name == levelName);
    }
}
