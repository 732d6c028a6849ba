// Stands in for the ad plug-ins (AdViewTest, AdmobScript, AddsCalling): each call is written to the log; a rewarded video counts as shown.
using UnityEngine;

public class AdViewTest
{
    public static AdViewTest instance = new AdViewTest();

    public void Hidee() { Debug.Log("Ads: hide banner"); }
    public void ShowBannerTop() { Debug.Log("Ads: show top banner"); }
}

public static class AdmobScript
{
    public static void BannerTC() { Debug.Log("Admob: banner top centre"); }
    public static void Hidee() { Debug.Log("Admob: hide banner"); }
}

public static class AddsCalling
{
    public static void LoadFbBanner() { Debug.Log("Ads: load banner"); }
    public static void RewardedVideo() { Debug.Log("Ads: rewarded video shown"); }
    public static void LevelCompleted() { Debug.Log("Ads: level completed"); }
    public static void Pause() { Debug.Log("Ads: pause"); }
    public static void Play() { Debug.Log("Ads: play"); }
}
