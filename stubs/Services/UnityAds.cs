// Stand-in for Unity Ads' rewarded video: an ad loads at once, plays and finishes at once, so its reward runs.
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour {
    public static UnityAds instance;

    void Awake() {
        instance = this;
    }
    public void LoadADS() {
        Advertisement.Load("rewardedVideo");
    }
    /// <summary>After the ad: the next level.</summary>
    public void NextLevel() {
        Debug.Log("Ad: rewarded video watched");
        Uimanager.instance.OnNext();
    }
    /// <summary>After the ad: the free-key timer is shortened.</summary>
    public void ADSgetTime() {
        Debug.Log("Ad: rewarded video watched");
        TimeDelayGetKey.instance.GetTime();
    }
}
