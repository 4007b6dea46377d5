// Stand-in for the game's remote settings service: its server can't be reached here, so the game gets
// the values it falls back on (level order unchanged, no watch-ad button).
using UnityEngine;

public class LoadAPIID : MonoBehaviour {
    public static LoadAPIID instance;
    public bool isChangeLv;
    public bool isShowbtnADS;

    void Awake() {
        instance = this;
    }
    public void BackHome() {
        Debug.Log("Remote settings: back home");
    }
}
