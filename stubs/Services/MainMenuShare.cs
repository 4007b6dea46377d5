// Stand-in for the share sheet and the analytics service: each event is logged, and there is no share sheet here.
using UnityEngine;

public class MainMenuShare : MonoBehaviour {
    public static MainMenuShare instance;

    void Awake() {
        instance = this;
    }
    public void LockIvent(string mode, int played, float timePlayed) {
        Debug.Log("Analytics: " + mode + played + " games, " + timePlayed + " s played");
    }
    public void GetGift() {
        Debug.Log("Analytics: free keys taken");
    }
    public void LogADS() {
        Debug.Log("Analytics: ad watched for keys");
    }
    public void OnClickShare() {
        Debug.Log("Share: no share sheet here");
    }
}
