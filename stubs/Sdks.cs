// Stand-ins for the outside SDKs that src/ calls, which are services and are not rebuilt: the
// Adfurikun ad SDK (AdfurikunUtility, AdfurikunBannerAd), the SessionM rewards SDK, the
// SocialConnector share plug-in and Unity Ads (UnityEngine.Advertisements). Each prints what the
// real service would show.
using System;
using UnityEngine;

public class AdfurikunBannerAd
{
    public enum AndroidTransition { NO_EFFECT }
}

// Found on the scene object named AdfurikunUtility.
public class AdfurikunUtility : MonoBehaviour
{
    public enum AdSize { ADF_SIZE_LARGE }

    // Whether an interstitial is there to show.
    public static bool HasIntersAd = true;

    public void showBannerAd(int index) { Engine.Print("[ad] banner " + index + " shown"); }
    public void hideBannerAd(int index) { Engine.Print("[ad] banner " + index + " hidden"); }

    public void addCustomSizeAd(string appId, int x, int y, AdSize size, AdfurikunBannerAd.AndroidTransition transition, bool show)
    {
        Engine.Print("[ad] custom-size ad " + size + " at " + x + "," + y + (show ? " shown" : ""));
    }

    // Tells obj's components how it went, as the SDK calls back.
    public void showIntersAd(GameObject obj, int index)
    {
        if (HasIntersAd)
        {
            Engine.Print("[ad] interstitial " + index);
            Engine.Deliver(obj, "AdfurikunIntersAdClose", index);
        }
        else
        {
            Engine.Deliver(obj, "AdfurikunIntersAdNotDisplayed", index);
        }
    }

    public void cancelIntersAd() { Engine.Print("[ad] interstitial cancelled"); }
}

public enum ServiceRegion { JP }

public enum ActivityType { ACTIVITY_REWARD }

public class SessionM : MonoBehaviour
{
    static ServiceRegion region;
    int unclaimedAchievementCount;
    bool presenting;

    public static void SetServiceRegion(ServiceRegion serviceRegion) { region = serviceRegion; }

    // The scene's one.
    public static SessionM GetInstance() { return (SessionM)FindObjectOfType(typeof(SessionM)); }

    public int GetUnclaimedAchievementCount() { return unclaimedAchievementCount; }

    // What the service would report; 0 unless set.
    public void SetUnclaimedAchievementCount(int count)
    {
        unclaimedAchievementCount = count;
        if (count == 0) presenting = false;
    }

    public void ShowPortal() { Engine.Print("[portal] portal " + region); }

    // Presents the activity when there is something to claim and it isn't up already.
    public bool PresentActivity(ActivityType type)
    {
        if (presenting || unclaimedAchievementCount == 0) return false;
        presenting = true;
        Engine.Print("[portal] activity " + type);
        return true;
    }
}

namespace SocialConnector
{
    public static class SocialConnector
    {
        public static void Share(string text, string url, string textureUrl)
        {
            Engine.Print("[share] " + text + " " + url + " " + textureUrl);
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        // Whether a video is there to play.
        public static bool HasAd = true;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Engine.Print("[ad] " + placementId + (HasAd ? " played" : " not available"));
            showOptions.resultCallback?.Invoke(HasAd ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
