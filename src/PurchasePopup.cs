/*
 * Store popup for extra time and jerrycan packs. Start wires the purchase and close buttons and
 * shows the price of unlimited time. Each purchase handler shows a loading overlay, starts an
 * InAppPurchase call and handles the success flag in its callback. A successful time purchase goes
 * to the score scene. A successful pack purchase logs an analytics event, adds jerrycans or sets
 * the unlimited flag, and closes the popup. Failed pack purchases log an error event, and the
 * overlay is hidden in every case.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchasePopup : PopupBase
{
	private GameObject lockLoading;

	 public string levelName;

	void Start()
	{
		// Reads the active scene name once, so every analytics event is tagged with the level
		// where the purchase happened.
		levelName =  Application.loadedLevelName;
		transform.Find("popup/btnPurchase").GetComponent<Button>().onClick.AddListener(OnClickPurchase);
		transform.Find("popup/btnPurchase/priceField").GetComponent<Text>().text = InAppPurchase.unlimitedTime.price;
		transform.Find("popup/btnClose").GetComponent<Button>().onClick.AddListener(OnClickClose);

		transform.Find("popup/ButtonRestore").gameObject.SetActive(false);
		lockLoading = transform.Find("popup/LockLoading").gameObject;
		lockLoading.SetActive(false);
	}

	void OnClickPurchase()
	{
		ShowLoading();
		// The overlay stays up until this callback runs, whether the purchase succeeds or fails.
		InAppPurchase.unlimitedTime.Purchase((bool success) => {
			if(success)
			{
				TransitionPanel.LoadLevel("score");
			}
			HideLoading();
		});
	}
	void OnClickClose()
	{
		TransitionPanel.LoadLevel("score");
	}

	void OnClickRestore()
	{
		Close();
	}

	void ShowLoading()
	{
		lockLoading.SetActive(true);
	}

	void HideLoading()
	{
		lockLoading.SetActive(false);
	}

	void OnClickPack1()
	{

		ShowLoading();
		InAppPurchase.jerrycanPack1.Purchase((bool success) => {
			if(success)
			{
				GAProxy.googleAnalytics.LogEvent("jerrycan",levelName,"purchase pack 1",1);
				// The packs add 10, 30 or 70 to the stored count. For example, 5 jerrycans plus
				// pack 1 saves 15.
				UserDatas.jerrycanCount.SetValue(UserDatas.jerrycanCount.GetValue()+10);
				Close();
			}else{
				GAProxy.googleAnalytics.LogEvent("jerrycan",levelName,"error purchase pack 1",1);
			}

			HideLoading();
		});

	}

	void OnClickPack2()
	{
		ShowLoading();
		InAppPurchase.jerrycanPack2.Purchase((bool success) => {
			if(success)
			{
				GAProxy.googleAnalytics.LogEvent("jerrycan",levelName,"purchase pack 2",1);
				UserDatas.jerrycanCount.SetValue(UserDatas.jerrycanCount.GetValue()+30);
				Close();
			}else{
				GAProxy.googleAnalytics.LogEvent("jerrycan",levelName,"error purchase pack 2",1);
			}

			HideLoading();
		});
	}

	void OnClickPack3()
	{
		ShowLoading();
		InAppPurchase.jerrycanPack3.Purchase((bool success) => {
			if(success)
			{
				GAProxy.googleAnalytics.LogEvent("jerrycan",levelName,"purchase pack 3",1);
				UserDatas.jerrycanCount.SetValue(UserDatas.jerrycanCount.GetValue()+70);
				Close();
			}else{
				GAProxy.googleAnalytics.LogEvent("jerrycan",levelName,"error purchase pack 3",1);
			}

			HideLoading();
		});
	}

	void OnClickPackInfinite()
	{
		ShowLoading();
		InAppPurchase.jerrycanUnlimited.Purchase((bool success) => {
			if(success)
			{
				GAProxy.googleAnalytics.LogEvent("jerrycan",levelName,"purchase pack unlimited",1);
				UserDatas.hasInfiniteJerrycan.SetValue(true);
				Close();
			}else{
				GAProxy.googleAnalytics.LogEvent("jerrycan",levelName,"error purchase pack unlimited",1);
			}

			HideLoading();
		});
	}

    void Update()
    {
    }
}
