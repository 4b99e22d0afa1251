// Plain stand-ins for the services that are not rebuilt: ads (UnityEngine.Advertisements and the
// AdMob interstitial), billing (InAppPurchase: answers unpaid), analytics (GAProxy), and the
// localization package that is only named by a using (SmartLocalization).
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished, Skipped, Failed }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>
    /// Every video is ready and plays to its end.
    /// </summary>
    public static class Advertisement
    {
        public static bool isSupported { get { return true; } }

        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            options.resultCallback(ShowResult.Finished);
        }
    }
}

namespace SmartLocalization { }

public class AdmobDisplayer : MonoBehaviour
{
    public void DisplayAd()
    {
        Debug.Log("interstitial ad shown");
    }
}

/// <summary>
/// A store product. It answers unpaid; only a test's own call sets paid.
/// </summary>
public class InAppPurchase
{
    public static InAppPurchase unlimitedTime = new InAppPurchase("$1.99");
    public static InAppPurchase jerrycanPack1 = new InAppPurchase("$0.99");
    public static InAppPurchase jerrycanPack2 = new InAppPurchase("$1.99");
    public static InAppPurchase jerrycanPack3 = new InAppPurchase("$3.99");
    public static InAppPurchase jerrycanUnlimited = new InAppPurchase("$4.99");

    public string price;
    public bool paid;

    public InAppPurchase(string price)
    {
        this.price = price;
    }

    public void Purchase(Action<bool> done)
    {
        done(paid);
    }

    public bool IsPurchased()
    {
        return paid;
    }
}

public class GAProxy
{
    public static GAProxy googleAnalytics = new GAProxy();

    public void LogEvent(string category, string action, string label, long value)
    {
        Debug.Log("analytics: " + category + " / " + action + " / " + label + " / " + value);
    }
}
