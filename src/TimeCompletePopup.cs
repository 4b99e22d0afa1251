/*
 * Popup that lets the player continue. Yes uses one jerrycan, or none if unlimited jerrycans were
 * bought, to resume the vehicle with 30 and close the popup. If no jerrycans are left, it opens
 * PurchasePopup instead. No goes to the score scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCompletePopup : PopupBase
{
    private Text countField;
    private Image infinite;

	void Start ()
    {
         countField = transform.Find("popup/countField").GetComponent<Text>();
        infinite = transform.Find("popup/infinite").GetComponent<Image>();
        transform.Find("popup/BtnYes").GetComponent<Button>().onClick.AddListener(OnClickYes);
        transform.Find("popup/BtnNo").GetComponent<Button>().onClick.AddListener(OnClickNo);
    }

    void OnClickNo()
    {
        TransitionPanel.LoadLevel("score");
    }

    void OnClickYes()
    {
        int availableJerrycan = UserDatas.jerrycanCount.GetValue();

		bool hasInfiniteJerrycan = InAppPurchase.jerrycanUnlimited.IsPurchased();

		if(hasInfiniteJerrycan || availableJerrycan > 0)
		{
			if(!hasInfiniteJerrycan)
			{
				// The count is lowered and saved only without the unlimited purchase. For example,
				// 3 jerrycans become 2.
				availableJerrycan--;
				GAProxy.googleAnalytics.LogEvent("jerrycan",Application.loadedLevelName,"use jerrycan",1);
				UserDatas.jerrycanCount.SetValue(availableJerrycan);
			}

			GameManager.GetInstance().ResumeVehicle(30);
			Close();
		}else
		{
			GAProxy.googleAnalytics.LogEvent("jerrycan",Application.loadedLevelName,"open purchase popup",1);
			GameObject.Find("PurchasePopup").GetComponent<PurchasePopup>().Open();
		}

    }

    void Update ()
    {
        // The display is refreshed every frame, so the count or the infinity icon reflects
        // purchases made in PurchasePopup while this popup is open.
        if(InAppPurchase.jerrycanUnlimited.IsPurchased())
        {
            countField.text = string.Empty;
            infinite.gameObject.SetActive(true);
        }else
        {
            countField.text = UserDatas.jerrycanCount.GetValue().ToString();
            infinite.gameObject.SetActive(false);
        }
	}
}
