// Stand-in for the ConsoliAds ad SDK: it prints which ad it would show and shows none.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void initialize(bool userConsent) { MonoBehaviour.print("Ads: initialize (consent " + userConsent + ")"); }
    public void ShowBanner(int sceneIndex) { MonoBehaviour.print("Ads: banner for placement " + sceneIndex); }
    public void LoadRewarded(int sceneIndex) { MonoBehaviour.print("Ads: rewarded video loaded for placement " + sceneIndex); }
    public void ShowInterstitial(int sceneIndex) { MonoBehaviour.print("Ads: interstitial for placement " + sceneIndex); }
}
