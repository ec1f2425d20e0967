// Stand-ins for the AdMob and AppLovin ad SDKs, which are not rebuilt: they only log what they are
// asked to do, and show no ad.
using UnityEngine;

public class AdmobAd {
    static AdmobAd instance = new AdmobAd();
    public static AdmobAd Instance() { return instance; }
    public void Init(string adUnitId) { Debug.Log("AdMob: init " + adUnitId); }
    public void LoadInterstitialAd() { Debug.Log("AdMob: load interstitial"); }
}

/// <summary>The ad manager on the Game_Manager object.</summary>
public class Branding_Manager : MonoBehaviour {
    public void call_applovin() { Debug.Log("AppLovin: show interstitial"); }
}
