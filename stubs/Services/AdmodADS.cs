// Stand-in for the AdMob ad service (banner, full-screen ads, rating prompt) and, in LeaderBroad, for the
// leaderboard's sign-in service. Nothing is shown here: each call records and logs what it would show.
using UnityEngine;

public enum AdModStyle { showBackMain, showWin }

public class AdmodADS : MonoBehaviour {
    public static AdmodADS instance;
    public bool isRemoveADS;
    public bool showbanerOnPlaying;
    /// <summary>Game seconds played since the last report.</summary>
    public float timePlay;
    /// <summary>Stand-in record: whether the banner shows, and the last full-screen ad or prompt shown.</summary>
    public bool banner;
    public string shown = "";

    void Awake() {
        instance = this;
        CheckADS();
    }
    void Update() {
        timePlay += Time.deltaTime;
    }
    public void CheckADS() {
        isRemoveADS = PlayerPrefs.GetInt("REMOVEADS") == 1;
        if (isRemoveADS) Hidebaner();
    }
    public void ShowBaner() {
        banner = !isRemoveADS;
    }
    public void Hidebaner() {
        banner = false;
    }
    public void ShowADFull(AdModStyle style) {
        if (isRemoveADS) return;
        shown = style.ToString();
        Debug.Log("Ad: full-screen ad (" + style + ")");
    }
    public void ShowRating() {
        shown = "rating";
        Debug.Log("Ad: rating prompt");
    }
}

public class LeaderBroad : MonoBehaviour {
    public void AddScoreToLeaderboard() {
        Debug.Log("Leaderboard: nobody is signed in, the score is not posted");
    }
}
