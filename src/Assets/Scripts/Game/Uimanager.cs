/*
 * Runs the in-level UI of a round in which the player picks the character they expect to die.
 * Start reads the mode from Managerlv, sets per-mode PlayerPrefs keys and builds or trims the
 * static lvStory queue of level numbers, which is mirrored in numbered PlayerPrefs slots. The
 * player ticks a choice through CheckChoose and confirms with OnClickStart; the key countdown from
 * OnCompleteStart stops at that moment, and its value becomes the win reward. Once dieObject is
 * assigned, Update schedules OnResult, which compares the two objects and runs EnResult for combo,
 * coins and ads. OnReplay, OnNext and OnNeckLevel load the next level's scene from lvStory.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Script ui manager
/// </summary>
public class Uimanager : MonoBehaviour {
    /// <summary>
    /// Result panel: child 0 is the win view (combo text at child 0/1), child 1 the loss view,
    /// child 2 the practice view with its text at child 2/0.
    /// </summary>
    public GameObject panelResult;
    /// <summary>
    /// When true at the end of DelayEffctDelay's first wait, the death marker cycles over the
    /// choices; story mode sets it false in Start, and OnClickStart clears it.
    /// </summary>
    public bool isChoose=true;
    /// <summary>
    /// Seconds between dieObject first becoming non-null and OnResult; Invoke counts scaled time,
    /// so at Skip's time scale of 10 the default 7 passes in about 0.7 real seconds.
    /// </summary>
    public float timedelay = 7;
    public GameObject playBtn;
    public GameObject skipBtn;
    /// <summary>
    /// Set in Awake, so it points at the newest scene's manager; ADSgameMain calls back through it.
    /// </summary>
    public static Uimanager instance;
    /// <summary>
    /// Object được chọn
    /// </summary>
    public GameObject chosedObject;
    /// <summary>
    /// Object chết
    /// </summary>
    public GameObject dieObject;
    /// <summary>
    /// Choice buttons; each needs a ChooseEnamy with taget, and its child 0/1 is the tick mark;
    /// Awake empties the list, so it only holds entries added after that.
    /// </summary>
    public List<GameObject> lisUiChoose;
    public GameObject notSeleted;
    public GameObject mainmenuPanel;
    /// <summary>
    /// Đếm combo
    /// </summary>
    public static  int combo = 0;
    /// <summary>
    /// Static queue of level numbers still to play in this mode; it survives scene loads, and
    /// MakeDataLv copies it into PlayerPrefs slots keyMod+index so AddLevelAgain can rebuild it
    /// after a restart.
    /// </summary>
    public static List<int> lvStory = new List<int>();
    public static List<int> levelSave = new List<int>();

    public static List<int> levelToPlay = new List<int>();
    public int maxcombo;
    /// <summary>
    /// Suffix for the queue slots (e.g. "_STORY0", "_STORY1") and for the "MAX_COMBO" key, so each
    /// mode keeps its own queue and best combo.
    /// </summary>
    private string keyMod = string.Empty;

    public GameObject sound;
    public GameObject txtCoins;
    /// <summary>
    /// UI combo 
    /// </summary>
    public Text txtMaxCombo;
    public GameObject heart;
    private bool isPractice;
    public GameObject key;
    public GameObject shop;
    /// <summary>
    /// Key reward shown on the key icon; OnCompleteStart counts it down from 10, and EnResult
    /// passes the value left at OnClickStart to AddKeyEff.
    /// </summary>
    public int keyACount;
    public GameObject showStoryInfo;
    /// <summary>
    /// phân biệt trường hợp người chơi đang ở lv mới ?
    /// </summary>
    public bool isNew = false;
    /// <summary>
    /// PlayerPrefs flag holding isNew: "IS_NEW" for story, "IS_NEW_DM" for domino; troll mode
    /// leaves it unset.
    /// </summary>
    private string isNewKey;
    private string dataKey = string.Empty;
    /// <summary>
    /// Highest level number for the mode: 60 story, 40 domino, 0 troll, which leaves AddLevelAgain
    /// and CheckSame's slot scan with nothing to loop over.
    /// </summary>
    private int maxLv;

    public GameObject btnAds;
    public GameObject btnAdsFalse;
    public GameObject btnAdsNeck;
    public GameObject btnAdsWatch;
    public GameObject panelAds;
    /// <summary>
    /// Marker created from the dieth prefab during the selection cycle; its Dieth.taget is moved
    /// from choice to choice.
    /// </summary>
    private GameObject diethClone;
    public GameObject dieth;
    /// <summary>
    /// When set, stops the current pass of the marker over the choices.
    /// </summary>
    public bool isStopDiethEffct=false;
    public GameObject bntFall;
    public GameObject bntWin;
    public GameObject bntFallReplay;
   
    public GameObject keyMove;
    /// <summary>
    /// Set by OnClickStart to stop the key countdown in OnCompleteStart.
    /// </summary>
    private bool exitDelay=false;

    public int checkValueLevel;
    public GameObject howPlay;

    public GameObject shopSet;
    /// <summary>
    /// One-shot latch so Update schedules OnResult once per scene even though dieObject stays set.
    /// </summary>
    private bool callResult = true;
    
    private void Awake() {

        // Time scale persists across scene loads, and Skip, Pause and the menu panel change it, so
        // each level starts at normal speed.
        Time.timeScale = 1;
        isChoose = true;
       

        instance = this;
        // Clears any entries from the Inspector or a previous use.
        lisUiChoose.Clear();
    }

    void Start() {
        if (SoundManager.instance == null) {
             Instantiate(sound);
        }
        // The canvas renders through the first child camera of CameraManager's object.
        GetComponent<Canvas>().worldCamera = CameraManager.instance.transform.GetChild(0).GetComponent<Camera>();
        isPractice = true;
        // Troll and domino start the countdown and selection cycle right away; story only shows
        // the story info and leaves isChoose false.
        switch (Managerlv.instance.AdModStyle ) {
            case Mod.story:
                maxLv = 60;
                isNewKey = "IS_NEW";
                isNew = PlayerPrefs.GetInt(isNewKey) == 1;
                keyMod = "_STORY";
               
                dataKey = "DATA";

                showStoryInfo.SetActive(true);
                isChoose = false;
                // Counts story rounds; on every 10th (10, 20, ...) the play time collected in
                // AdmodADS.timePlay is added to TIME_PLAYED, reset, and reported through
                // LockIvent.
                PlayerPrefs.SetInt("Story_mod_played",PlayerPrefs.GetInt("Story_mod_played")+1);
                if (PlayerPrefs.GetInt("Story_mod_played") % 10 == 0&& PlayerPrefs.GetInt("Story_mod_played")!=0) {
                    PlayerPrefs.SetFloat("TIME_PLAYED",PlayerPrefs.GetFloat("TIME_PLAYED")+AdmodADS.instance.timePlay);
                    AdmodADS.instance.timePlay = 0;
                    PlayerPrefs.Save();
                    MainMenuShare.instance.LockIvent("Story ", PlayerPrefs.GetInt("Story_mod_played"), PlayerPrefs.GetFloat("TIME_PLAYED"));
                }

                break;
            case Mod.troll:
                keyMod = "_TROLL";
                OnOnCompleteStartStory();
                break;
            case Mod.domino:
                maxLv = 40;
                isNewKey = "IS_NEW_DM";
                isNew = PlayerPrefs.GetInt(isNewKey) == 1;
                dataKey = "DATADOMINO";
                keyMod = "_DOMINO";
                OnOnCompleteStartStory();
                PlayerPrefs.SetInt("Domino_mod_played", PlayerPrefs.GetInt("Domino_mod_played") + 1);
                if (PlayerPrefs.GetInt("Domino_mod_played") % 10 == 0 && PlayerPrefs.GetInt("Domino_mod_played") != 0) {
                    PlayerPrefs.SetFloat("TIME_PLAYED", PlayerPrefs.GetFloat("TIME_PLAYED") + AdmodADS.instance.timePlay);
                    AdmodADS.instance.timePlay = 0;
                    PlayerPrefs.Save();
                    MainMenuShare.instance.LockIvent("domino ", PlayerPrefs.GetInt("Domino_mod_played"), PlayerPrefs.GetFloat("TIME_PLAYED"));
                }
                break;
        }

        Debug.Log(isNew + "??????");
        // In the guided run the queue has a fixed order and may need building; otherwise it is
        // only trimmed.
        if (isNew) {
            if (Managerlv.instance.AdModStyle == Mod.story) {
                // The guided story run ends (flag cleared for the next Start) on reaching level 46
                // when LoadAPIID.isChangeLv is set, else on level 19; this run's isNew field stays
                // true.
                if (LoadAPIID.instance) {
                    if (LoadAPIID.instance.isChangeLv) {
                        if (Managerlv.instance.ValueLevel == 46) {
                            PlayerPrefs.SetInt(isNewKey, 0);
                            PlayerPrefs.Save();
                        }
                    } else {
                        if (Managerlv.instance.ValueLevel == 19) {
                            PlayerPrefs.SetInt(isNewKey, 0); PlayerPrefs.Save();
                        }
                    }
                }


                // The queue is built only on level 33: the 11 listed levels first, then every
                // other level from maxLv down to 1, giving each of the 60 levels once, e.g. 33,
                // 14, ..., 46, 60, 59, ..., 1.
                if (Managerlv.instance.ValueLevel == 33) {
                    lvStory.Add(33);
                    lvStory.Add(14);
                    lvStory.Add(17);
                    lvStory.Add(13);
                    lvStory.Add(48);
                    lvStory.Add(18);
                    lvStory.Add(19);
                    lvStory.Add(50);
                    lvStory.Add(23);
                    lvStory.Add(21);
                    lvStory.Add(46);

                    for (int i = maxLv; i >= 1; i--) {
                        if (i != 33 && i != 14 && i != 23 && i != 21 && i != 46
                            && i != 18 && i != 50 && i != 17 && i != 13 && i != 19 && i != 48) {
                            lvStory.Add(i);

                        }
                      

                    }
                }
                // Persists whatever lvStory holds into the numbered slots.
                MakeDataLv();
            }
            if (Managerlv.instance.AdModStyle == Mod.domino ) {
                // Domino's guided queue is built on level 1: 10 fixed levels, then the rest of 1
                // to 40 in ascending order.
                if (Managerlv.instance.ValueLevel == 1) {
                    lvStory.Add(1);
                    lvStory.Add(4);
                    lvStory.Add(9);
                    lvStory.Add(10);
                    lvStory.Add(6);
                    lvStory.Add(14);
                    lvStory.Add(37);
                    lvStory.Add(11);
                    lvStory.Add(33);
                    lvStory.Add(32);

                
                    for (int i = 1; i <= maxLv; i++) {
                        if (i != 1 && i != 4 && i != 9 && i != 10 && i != 6 && i != 14 && i != 37 && i != 11 && i != 33 && i != 32) {
                            lvStory.Add(i);
                        }
                    }
                
                    MakeDataLv();
                }
            }

         

            // Drops the level now being played from the queue and its slot.
            CheckSame();
        }

        // An empty queue (e.g. static list lost after an app restart) is rebuilt from the saved
        // slots.
        if (lvStory.Count==0) {
            AddLevelAgain();
        }
        Debug.Log("lv còn lại" + lvStory.Count);
        // Runs after the rebuild so the current level is removed from the restored list, not from
        // an empty one.
        if (!isNew) {
            CheckSame();
        }
                OnCompleteStart();
        CheckADS();
    }

    /// <summary>
    /// Shows or hides ad and remove-ads buttons from the purchase state and ad availability.
    /// </summary>
    public void CheckADS() {

        if (AdmodADS.instance) {
            // With ads removed, the buy buttons are hidden and btnAdsNeck is moved to world x = 0
            // to take the freed place.
            if (AdmodADS.instance.isRemoveADS) {
                btnAds.SetActive(false);
                btnAdsFalse.SetActive(false);
                btnAdsNeck.transform.position = new Vector3(0, btnAdsNeck.transform.position.y, btnAdsNeck.transform.position.z);
            } else {
                btnAds.SetActive(true);
                btnAdsFalse.SetActive(true);

            }
        }


        btnAdsWatch.SetActive(false);
        if (LoadAPIID.instance) {
             // The watch-ad button appears only when LoadAPIID allows it and Unity Ads reports an
             // ad ready; otherwise a load is requested so a later check can show it.
             if (LoadAPIID.instance.isShowbtnADS) {

                if (UnityEngine.Advertisements.Advertisement.IsReady()) {
                    btnAdsWatch.SetActive(true);
                }
                else {
                    btnAdsWatch.SetActive(false);
                    if (UnityAds.instance != null) {
                        UnityAds.instance.LoadADS();
                    }
                }

             }
                        else {
                btnAdsWatch.SetActive(false);
            }
        }

      
    }

    /// <summary>
    /// Purchase result popup: panelAds child 1 replaces child 0, and within it child 0 is the
    /// success view and child 1 the failure view.
    /// </summary>
    public void ADSgameMain(bool isbuy) {
        panelAds.transform.GetChild(0).gameObject.SetActive(false);
        panelAds.transform.GetChild(1).gameObject.SetActive(true);
        if (isbuy) {
            panelAds.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
            panelAds.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
            // Success stores REMOVEADS = 1 and reruns both CheckADS methods so ad buttons hide at
            // once.
            PlayerPrefs.SetInt("REMOVEADS", 1);
            PlayerPrefs.Save();
            AdmodADS.instance.CheckADS(); instance.CheckADS();
        }
        else {
            panelAds.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
            panelAds.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
        }
    }

   /// <summary>
   /// Rebuilds lvStory in ascending order from the saved slots: level i+1 is added if any slot 0 to
   /// maxLv-1 holds it, so duplicates collapse and zeroed slots never match. Example: slots 0 and
   /// 14 give [14]. This costs up to maxLv squared reads (3600 for story).
   /// </summary>
   private void AddLevelAgain() {
       
        for (int i = 0; i < maxLv; i++) {
            bool isSaved = false;
            for (int j = 0; j < maxLv; j++) {
                
                if (PlayerPrefs.GetInt(keyMod + j.ToString()) == i + 1) {
                    isSaved = true;
                    break;
                }
            }

            if (isSaved) {
               
                lvStory.Add(i+ 1);
            }
        }
        // No slot holds a level, meaning every level was played, so the queue refills with 1 to
        // maxLv and is saved to start a new round.
        if (lvStory.Count == 0) {
            Debug.Log("cc");
            for (int i = 0; i < maxLv; i++) {
                lvStory.Add(i+1);
            }
            MakeDataLv();
        }
    }
    /// <summary>
    ///  Kiểm tra nếu lv gần nhất tức là vừa mới chơi lv đó sau đó bỏ khỏi List ngẫu nhiên lv
    /// </summary>
    private void CheckSame() {
        Debug.Log("check same");
        // Finds the current level in the queue and removes it only if a slot also holds it; that
        // slot is set to 0 so AddLevelAgain will not bring it back. If no slot matches, the list
        // is left unchanged.
        for (int i = 0; i < lvStory.Count; i++) {
            

            if (lvStory[i] == Managerlv.instance.ValueLevel) {
                for (int j = 0; j < maxLv; j++) {
                    if (PlayerPrefs.GetInt(keyMod + j.ToString())==Managerlv.instance.ValueLevel) {
                        Debug.Log("Đã bỏ lv "+ PlayerPrefs.GetInt(keyMod + j.ToString())  +" cc "+lvStory[i]);
                        PlayerPrefs.SetInt(keyMod + j.ToString(), 0);
                        PlayerPrefs.Save();
                        Debug.Log("dmm");
                        // Remove by value removes the first match; the outer break stops the scan
                        // so the index shift cannot skip entries.
                        lvStory.Remove(lvStory[i]);
                        Debug.Log("xxxx");

                        break;
                    }
                }
                
                break;
            }
        }
       
    }

    /// <summary>
    /// Tạo Data lv 
    /// </summary>
    public void MakeDataLv() {
        // Writes lvStory[i] to slot keyMod+i, e.g. [33, 14] gives _STORY0 = 33 and _STORY1 = 14;
        // slots at index Count and above keep earlier values.
        for (int i = 0; i < lvStory.Count; i++) {
            PlayerPrefs.SetInt(keyMod + i.ToString(), lvStory[i]);
        }
        PlayerPrefs.Save();
    }
    /// <summary>
    /// update giá trị coin
    /// </summary>
    public void UpdatValue() {
        // txtCoins child 2 is the coin count text.
        txtCoins.transform.GetChild(2).GetComponent<Text>().text = PlayerPrefs.GetInt("COIN").ToString();
    }
    /// <summary>
    /// Skip màn
    /// </summary>
    public void Skip() {

        // Runs the simulation ten times faster, which also shortens the Invoke delay before
        // OnResult; Awake resets the scale on the next scene.
        Time.timeScale = 10;
        skipBtn.SetActive(false);
    }


    void sStart() {
    }
    /// <summary>
    /// Kiểm tra tich hay ko
    /// </summary>
    /// <param name="selected"></param>
    public void CheckChoose(GameObject selected) {
        // Shows the tick only on the selected entry and makes that entry's target the chosen
        // object; null entries are skipped, and if selected is not in the list every tick is
        // cleared while chosedObject keeps its old value.
        for (int i = 0; i < lisUiChoose.Count; i++) {
            if (lisUiChoose[i] != null) {
                if (lisUiChoose[i] == selected) {
                    lisUiChoose[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                    instance.chosedObject = lisUiChoose[i].GetComponent<ChooseEnamy>().taget.gameObject;

                } else {
                    lisUiChoose[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                }
            }
        }
    }

    IEnumerator DelayEffctDelay() {
            Debug.Log("xxxx"+isChoose);
            Debug.Log(isNew);
        // The guided run shows a tutorial on set levels. GameObject.Find only returns active
        // objects, so howPlay is activated before looking it up.
        if (isNew) {
            if (Managerlv.instance.AdModStyle == Mod.story)
            {
                if (LoadAPIID.instance) {
                    if (LoadAPIID.instance.isChangeLv) {
                        if (Managerlv.instance.ValueLevel == 33) {
                            howPlay.SetActive(true);

                            GameObject howPlayObject = GameObject.Find("HowPlay");
                            howPlayObject.GetComponent<Animator>().enabled = true;
                            Destroy(howPlayObject, 6f);
                        }
                    }
                    else {
                        if (Managerlv.instance.ValueLevel == 17) {
                            howPlay.SetActive(true);

                            GameObject howPlayObject = GameObject.Find("HowPlay");
                            howPlayObject.GetComponent<Animator>().enabled = true;
                            Destroy(howPlayObject, 6f);
                        }
                    }
                }
            }

            if (Managerlv.instance.AdModStyle == Mod.domino ) {
                if (Managerlv.instance.ValueLevel == 1) {
                    Debug.Log("hjhgjgh");
                    howPlay.SetActive(true);
                    howPlay.transform.GetChild(0).GetComponent<Text>().text = "Who will die first if drop the ball down ? \n Tap to choose ";
                    GameObject howPlayObject = GameObject.Find("HowPlay");
                    howPlayObject.GetComponent<Animator>().enabled = true;
                    Destroy(howPlayObject, 8f);
                    // Found before the 3 second wait and its animator is started after it, timing
                    // the domino push after the tutorial text.
                    GameObject dm = GameObject.Find("dm");
                    
                    yield return new WaitForSeconds(3f);
                    dm.GetComponent<Animator>().enabled = true;
                }
                // Domino's guided run ends on level 29.
                if (Managerlv.instance.ValueLevel == 29) {
                    PlayerPrefs.SetInt(isNewKey, 0);
                    PlayerPrefs.Save();
                }

            }
            if (Managerlv.instance.AdModStyle == Mod.troll) {
                if (Managerlv.instance.ValueLevel == 1) {
                    howPlay.SetActive(true);
                    PlayerPrefs.SetInt("IS_NEW", 0);
                    PlayerPrefs.Save();
                }
            }
        }

            yield return new WaitForSeconds(0.5f);
        
        // Snapshot of non-null choices so the cycle is not affected by destroyed entries.
        List<GameObject> choices = new List<GameObject>();
        if (isChoose) {
            SoundManager.instance.play.Play(); showStoryInfo.SetActive(false);

            for (int i = 0; i < lisUiChoose.Count; i++) {
                if (lisUiChoose[i] != null) {
                    choices.Add(lisUiChoose[i]);
                }
            }
                diethClone = Instantiate(dieth);

            // Number of passes: 2, or 4 in the guided domino run; each choice holds the marker for
            // 0.4 + 0.6 seconds, so 3 choices over 2 passes take about 6 seconds.
            int count = 2;
            if (Managerlv.instance.AdModStyle == Mod.domino ) {
                if (isNew) {
                    count = 4;

                }
            }


            for (int x = 0; x < count; x++) {
                for (int j = 0; j < choices.Count; j++) {

                    for (int i = 0; i < choices.Count; i++) {
                        // The marker targets choice j while every other choice has its child 0/0/0
                        // hidden.
                        if (i == j) {
                            if (diethClone) {
                                diethClone.GetComponent<Dieth>().taget = choices[i].transform;
                            }
                        } else {
                            choices[i].transform.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
                        }
                    }

                    if (isStopDiethEffct)
                    break;

                    yield return new WaitForSeconds(0.4f);
                    // Marker child 0/1 shows on every step of guided story level 33, and outside
                    // the guided run only during the first pass, which also shows howPlay; later
                    // passes hide howPlay.
                    if (isNew) {
                        if (Managerlv.instance.AdModStyle == Mod.story)
                        {
                           if(Managerlv.instance.ValueLevel == 33)
                            {
                                if (diethClone)
                                {
                                    diethClone.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                                
                                }
                            }
                        }

                    }
                    else
                    {
                        if(x == 0)
                        {
                            howPlay.SetActive(true);
                            if (diethClone)
                            {
                                diethClone.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            howPlay.SetActive(false);
                        }
                    }
                    yield return new WaitForSeconds(0.6f);

                    if (!isNew) {
                        if (x == 0) {
                            if (diethClone)
                            {
                                diethClone.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                            }
                        }
                    }
                }
            }
            // Ends the cycle by hiding every choice's highlight, then the marker a second later.
            for (int i = 0; i < choices.Count; i++) {
                choices[i].transform.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
            }
            yield return new WaitForSeconds(1f);
            if (diethClone)
            {
                diethClone.SetActive(false);
            }
        }

        yield return new WaitForSeconds(1f);
        if (howPlay.activeInHierarchy) {
                howPlay.SetActive(false);
            }


    }

    /// <summary>
    /// Needs a chosen object; otherwise the not-selected hint shows for 2 seconds.
    /// </summary>
    public void OnClickStart() {
        if (chosedObject != null) {
            
            Managerlv.instance.OnPlay();
            playBtn.SetActive(false);
            isChoose = false;
            for (int i = 0; i < lisUiChoose.Count; i++) {
                // Gradien is called on every list entry without the null check CheckChoose uses.
                lisUiChoose[i].GetComponent<ChooseEnamy>().Gradien();
            }
            SoundManager.instance.UIClick1.Play();
            // Freezes the key countdown, so the current keyACount becomes this round's reward.
            exitDelay = true;
            key.transform.GetChild(3).gameObject.SetActive(false);
            // Instantiate names copies with "(Clone)", so this finds the marker; the coroutine
            // tests diethClone before each use, so it copes with the destroyed object.
            GameObject shownDieth = GameObject.Find("Dieth(Clone)");
            if (shownDieth) {
                Destroy(shownDieth);
            }
        } else {
            notSeleted.SetActive(true);
            // The method is named by string, so renaming OnHideSelected breaks this call silently.
            Invoke("OnHideSelected", 2);
        }


    }
    /// <summary>
    /// Quay về trang main
    /// </summary>
    public void OnBackTomainmenu() {
        // Clearing the static queue makes the next entry rebuild it from the saved slots.
        lvStory.Clear();
        PlayerPrefs.SetInt("HEART", 2);
        // The game may be paused by the menu panel, and time scale persists into the Main scene.
        Time.timeScale = 1;
        combo = 0;
        if (AdmodADS.instance) {
            AdmodADS.instance.ShowADFull(AdModStyle.showBackMain);
        }
        if (AdmodADS.instance) {
            AdmodADS.instance.Hidebaner();
        }
        // Leaving during the guided run ends it, so the next session picks levels at random.
        if (isNew) {
            PlayerPrefs.SetInt(isNewKey, 0);
            PlayerPrefs.Save();
        }
        if (LoadAPIID.instance) {
            LoadAPIID.instance.BackHome();
        }
        SceneManager.LoadScene("Main");
    }
    /// <summary>
    /// Mở panel main menu
    /// </summary>
    /// <param name="isAtv"></param>
    public void OnOpenMainmenuPanel(bool isAtv) {
        // Time scale 0 also stalls every WaitForSeconds coroutine here until the panel closes.
        mainmenuPanel.SetActive(isAtv);
        if (isAtv) {
            Time.timeScale = 0;
        } else {
            Time.timeScale = 1;
        }
    }
    /// <summary>
    /// Ẩn hiện text not selected
    /// </summary>
    public void OnHideSelected() {
        if (notSeleted.activeInHierarchy) {
            notSeleted.SetActive(false);
        }
    }


  


    private void Update() {
        // Polls each frame until dieObject is set, then schedules OnResult once.
        if (callResult) {
            if (dieObject != null) {
                Invoke("OnResult", timedelay);
                callResult = false;
            }
        }
    }
    /// <summary>
    /// Result màn
    /// </summary>
    public void OnResult() {

        // No chosen and no dead object counts as a win; exactly one null counts as a loss;
        // otherwise the pick wins only if it is the object that died, e.g. chose A, B died: loss.
        if (chosedObject==null&& dieObject == null) {
            StartCoroutine(EnResult(true));
        }

        else if (chosedObject == null || dieObject == null) {
            StartCoroutine(EnResult(false));
        }
            
        else if (chosedObject == dieObject)
            StartCoroutine(EnResult(true));
        else
            StartCoroutine(EnResult(false));
    }

    /// <summary>
    /// Shows the result, updates combo, best combo and coins, then shows an interstitial or rating
    /// prompt and the continue buttons.
    /// </summary>
    public IEnumerator EnResult( bool isTrue) {
        if (AdmodADS.instance)
        {
            if (AdmodADS.instance.showbanerOnPlaying) {
                AdmodADS.instance.ShowBaner();
            }
        }
    
        bntFall.SetActive(false);

        bntWin.SetActive(false);
        panelResult.SetActive(true);
        UpdatValue();
        if (isTrue)
            SoundManager.instance.win.Play();
        else
            SoundManager.instance.lost.Play();
        // Practice shows only the Perfect/Failed text and hides the heart; combo and coins are
        // left alone.
        if (Managerlv.instance.isPractice) {
            panelResult.transform.GetChild(0).gameObject.SetActive(false);
            panelResult.transform.GetChild(1).gameObject.SetActive(false);
            panelResult.transform.GetChild(2).gameObject.SetActive(true);
            heart.SetActive(false);
            if (isTrue) {
                panelResult.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "Perfect !";

            } else {
                panelResult.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "Failed !";
            }

        } else {
            panelResult.transform.GetChild(2).gameObject.SetActive(false);
            if (isTrue) {
                combo++;

                txtMaxCombo.text = "Best combo: " + PlayerPrefs.GetInt("MAX_COMBO"+keyMod).ToString();
                 
                GameObject txtCombo = panelResult.transform.GetChild(0).GetChild(1).gameObject;
                panelResult.transform.GetChild(0).gameObject.SetActive(true);
                panelResult.transform.GetChild(1).gameObject.SetActive(false);
                txtCombo.GetComponent<Text>().text = "X 0";
                // Up to 5, the counter steps 1 to combo with a sound and a pulse each; the short
                // waits make each of the 10 pulse steps about one frame.
                if (combo <= 5) {
                    for (int i = 1; i <= combo; i++) {
                        SoundManager.instance.OnCombo();
                        yield return new WaitForSeconds(0.02f);
                        for (int j = 0; j < 10; j++) {
                            yield return new WaitForSeconds(0.001f);
                            if (j < 5)
                                txtCombo.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
                            else
                                txtCombo.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
                        }
                        txtCombo.GetComponent<Text>().text = "X " + i.ToString();

                    }

                } else {

                    // Above 5 it shows five steps of combo / 5 using integer division, starting at
                    // twice the step, e.g. combo 12 shows 4, 6, 8, 10, 12; combo 7 shows 2 to 6,
                    // and the line after the loop corrects the text to 7.
                    float step = combo / 5;
                    float shownCombo = step;
                    for (int i = 1; i <= 5; i++) {
                        SoundManager.instance.OnCombo();
                        yield return new WaitForSeconds(0.02f);
                        for (int j = 0; j < 10; j++) {
                            yield return new WaitForSeconds(0.001f);
                            if (j < 5)
                                txtCombo.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
                            else
                                txtCombo.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
                        }
                        shownCombo += step;
                        txtCombo.GetComponent<Text>().text = "X " + ((int)shownCombo).ToString();
                    }

                }
                // A new best is saved per mode, sent to the leaderboard and pulsed twice; the
                // scale is then reset to 1 to drop float drift from the pulses.
                if (combo > PlayerPrefs.GetInt("MAX_COMBO" + keyMod)) {
                    PlayerPrefs.SetInt("MAX_COMBO"+keyMod, combo);
                    PlayerPrefs.Save();
                    txtMaxCombo.text = "New Best combo: " + PlayerPrefs.GetInt("MAX_COMBO" + keyMod).ToString();
                    if (AdmodADS.instance) {
                        AdmodADS.instance.GetComponent<LeaderBroad>().AddScoreToLeaderboard();
                    }
                    for (int i = 1; i <= 2; i++) {
                        yield return new WaitForSeconds(0.05f);
                        for (int j = 0; j < 10; j++) {
                            yield return new WaitForSeconds(0.0005f);
                            if (j < 5)
                                txtMaxCombo.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
                            else
                                txtMaxCombo.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
                        }
                    }
                    txtMaxCombo.transform.localScale = new Vector3(1, 1, 1);
                }

                txtCombo.GetComponent<Text>().text = "X " + combo.ToString();
                // Flies the keys left on the countdown to the coin counter.
                StartCoroutine(AddKeyEff(keyACount));






            } else {
                // A loss costs 5 coins and ends the streak.
                StartCoroutine(OnAddCoins(-5));
                combo = 0;
                panelResult.transform.GetChild(0).gameObject.SetActive(false);
                panelResult.transform.GetChild(1).gameObject.SetActive(true);
            }
        }

        yield return new WaitForSeconds(0.2f);
       
        bntFall.SetActive(true);
        // With RATING set to 1, every 15th round of the mode (15, 30, ...) shows the rating prompt
        // instead of the interstitial; troll has no case here, so it shows neither.
        if (PlayerPrefs.GetInt("RATING") == 1)
        {
            if (AdmodADS.instance != null)
            {
                switch (Managerlv.instance.AdModStyle)
                {
                    case Mod.story:
                        if(PlayerPrefs.GetInt("Story_mod_played") % 15==0 && PlayerPrefs.GetInt("Story_mod_played") != 0)
                        {
                            AdmodADS.instance.ShowRating();
                        }
                        else
                        {
                            AdmodADS.instance.ShowADFull(AdModStyle.showWin);
                        }
                        break;
                    case Mod.domino:
                        if (PlayerPrefs.GetInt("Domino_mod_played") % 15 == 0 && PlayerPrefs.GetInt("Domino_mod_played") != 0)
                        {
                            AdmodADS.instance.ShowRating();
                        }
                        else
                        {
                            AdmodADS.instance.ShowADFull(AdModStyle.showWin);
                        }
                        break;
                }
            }
        }
        else
        {
            if (AdmodADS.instance != null)
                AdmodADS.instance.ShowADFull(AdModStyle.showWin);
        }

        // The win and fall buttons appear only 3 seconds later, after the ad or prompt.
        yield return new WaitForSeconds(3);
        bntFall.SetActive(true);
        bntWin.SetActive(true);

        yield return null;
    }

    /// <summary>
    /// Counts the key icon down to 0 while spawning one flying key per count towards the coin text,
    /// e.g. 3 keys show 2, 1, 0.
    /// </summary>
    IEnumerator AddKeyEff(int countKey) {
        key.GetComponent<Animator>().enabled = true;

        yield return new WaitForSeconds(1f);
        for (int i = 0; i < countKey; i++) {
            yield return new WaitForSeconds(0.05f);
            key.transform.GetChild(2).GetComponent<Text>().text = (countKey-(i + 1)).ToString();
            GameObject keys = Instantiate(keyMove,key.transform.position, Quaternion.identity);
            keys.AddComponent<Keys>();
            keys.GetComponent<Keys>().taget = txtCoins.transform.GetChild(2);
        }
        
        yield return new WaitForSeconds(1f);
        key.SetActive(false);


    }
    /// <summary>
    /// Pulses the coin text, then adds one coin and shows the new total.
    /// </summary>
    public IEnumerator AddKeyEffEnd() {
        for (int j = 0; j < 10; j++) {
            yield return new WaitForSeconds(0.01f);
            if (j < 5)
                txtCoins.transform.GetChild(2).localScale += new Vector3(0.01f, 0.01f, 0);
            else
                txtCoins.transform.GetChild(2).localScale -= new Vector3(0.01f, 0.01f, 0);
        }
        txtCoins.transform.GetChild(2).localScale = new Vector3(1, 1, 1);
        PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + 1);
        PlayerPrefs.Save();

        txtCoins.transform.GetChild(2).GetComponent<Text>().text = PlayerPrefs.GetInt("COIN").ToString();
    }



    /// <summary>
    /// Cộng hoặc trừ tổn tại file save
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    IEnumerator OnAddCoins(int value) {
        // Applies the change, then clamps at 0, e.g. 3 coins minus 5 gives -2, stored as 0.
        PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + value);
        PlayerPrefs.Save();
        if (PlayerPrefs.GetInt("COIN") < 0) {
            PlayerPrefs.SetInt("COIN", 0);
            PlayerPrefs.Save();
        }

        // A gain plays the key animation first; a loss adds a Rigidbody2D so the key drops under
        // physics.
        if (value >= 0) {
            key.GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1.5f);
        } else {
            key.AddComponent<Rigidbody2D>();
        }
        txtCoins.transform.GetChild(1).gameObject.SetActive(true);
        // Negative values carry their own minus sign, so only gains get a "+".
        txtCoins.transform.GetChild(1).GetComponent<Text>().text = (value >= 0 ? "+" : string.Empty) + value;
        txtCoins.transform.GetChild(1).GetComponent<Text>().color = value >= 0 ? Color.green : Color.red;

        // Coin text shrinks for 10 steps of 0.03 then grows back for 10, ending at its starting
        // scale.
        for (int i = 0; i < 20; i++) {
            yield return new WaitForSeconds(0.005f);
            if (i < 10)
                txtCoins.transform.GetChild(2).localScale -= new Vector3(0.03f, 0.03f, 0.03f);
            else
                txtCoins.transform.GetChild(2).localScale += new Vector3(0.03f, 0.03f, 0.03f);
        }
        txtCoins.transform.GetChild(2).GetComponent<Text>().text = PlayerPrefs.GetInt("COIN").ToString();
        // The change label slides 40 x 0.02 = 0.8 units right before it hides.
        for (int i = 0; i < 40; i++) {
            yield return new WaitForSeconds(0.02f);
            txtCoins.transform.GetChild(1).Translate(0.02f, 0, 0);
        }
        yield return new WaitForSeconds(0.2f);
        txtCoins.transform.GetChild(1).gameObject.SetActive(false);
    }
    /// <summary>
    /// Starts the selection cycle and key countdown; story mode reaches them only through this
    /// call.
    /// </summary>
    public void OnOnCompleteStartStory() {
        isChoose = true;
        StartCoroutine(DelayEffctDelay());
        StartCoroutine(OnCompleteStart());
    }

    public IEnumerator OnCompleteStart() {

        // Reward starts at 10 keys and drops by one per interval until the player confirms.
        keyACount = 10;
        key.SetActive(true);
        key.transform.GetChild(2).GetComponent<Text>().text = "+"+keyACount.ToString();
        float savedTimeScale = Time.timeScale;
        // Forces normal speed so the countdown runs in real time; the scale seen on entry is
        // restored at the end, overriding any change made during the countdown.
        Time.timeScale = 1;
        if (Managerlv.instance.AdModStyle == Mod.story) {
            yield return new WaitForSeconds(2.5f);
        } else {
            yield return new WaitForSeconds(3.5f);
        }

       
            for (int i = 0; i < 10; i++) {
            // exitDelay is checked before and after each wait, so a confirm during a wait does not
            // cost another key; a full story countdown takes 2.5 + 10 seconds.
            if (exitDelay)
                break;
            if (Managerlv.instance.AdModStyle == Mod.story) {
                
                yield return new WaitForSeconds(1f);
            }

            else {
                yield return new WaitForSeconds(1.5f);
            }

            if (exitDelay)
                break;
            keyACount--;
            key.transform.GetChild(2).GetComponent<Text>().text = "+" + keyACount.ToString();
         

        }
        Time.timeScale = savedTimeScale;
    }

    public void OnReplay() {
        if (AdmodADS.instance) {
            AdmodADS.instance.Hidebaner();
        }
        // Replay restores the heart count to 2.
        PlayerPrefs.SetInt("HEART", 2);
        int nextLevel = 0;
        if (Managerlv.instance.AdModStyle == Mod.story) {

            // The guided run takes the head of the queue; otherwise a random remaining level,
            // refilling the queue first if empty. Random.Range with ints excludes the upper bound,
            // so the index is valid.
            if (isNew) {
                nextLevel = lvStory[0];

            } else {
                if (lvStory.Count == 0)
                {
                    AddLevelAgain();
                }
                nextLevel = lvStory[Random.Range(0, lvStory.Count)];
            }
            SceneManager.LoadScene("StoryLv" + nextLevel.ToString());
        } else if (Managerlv.instance.AdModStyle == Mod.troll) {
            // Troll keeps no saved queue: it picks from levels 1 to 11 minus the current one.
            lvStory.Clear();
          
            for (int i = 0; i < 11; i++) {
                if (Managerlv.instance.ValueLevel != i + 1) {
                    lvStory.Add(i + 1);
                }
            }
            if (isNew) {
                nextLevel = lvStory[0];
            } else {
                nextLevel = lvStory[Random.Range(0, lvStory.Count)];
            }
            
            SceneManager.LoadScene("TrollLv" + nextLevel.ToString());
        } else if (Managerlv.instance.AdModStyle == Mod.domino) {
            if (isNew) {
                nextLevel = lvStory[0];

            } else {
                if (lvStory.Count == 0)
                {
                    AddLevelAgain();
                }
                nextLevel = lvStory[Random.Range(0, lvStory.Count)];
            }
       
            SceneManager.LoadScene("Level" + nextLevel.ToString());
        }


    }
    /// <summary>
    /// Skipping to the next level costs 5 coins; without enough, the shop opens.
    /// </summary>
    public void OnNeckLevel() {
        if (PlayerPrefs.GetInt("COIN") >= 5) {

            PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") - 5);
            PlayerPrefs.Save();
            UpdatValue();
            OnNext();
        } else {
            shop.SetActive(true);
        }


    }

    public void OnNext() {
        if (AdmodADS.instance) {
            AdmodADS.instance.Hidebaner();
        }
        int nextLevel = 0;
        // Same pick as OnReplay without resetting hearts; troll mode does nothing here.
        if (Managerlv.instance.AdModStyle == Mod.story) {
            if (isNew) {
                nextLevel = lvStory[0];
            }
            else {
                if (lvStory.Count != 0)
                {
                    nextLevel = lvStory[Random.Range(0, lvStory.Count)];
                }
                else
                {
                    AddLevelAgain();
                    nextLevel = lvStory[Random.Range(0, lvStory.Count)];
                }
            }
            SceneManager.LoadScene("StoryLv" + nextLevel.ToString());
        } else if (Managerlv.instance.AdModStyle == Mod.troll) {
            
        } else if (Managerlv.instance.AdModStyle == Mod.domino) {
            if (isNew) {
                nextLevel = lvStory[0];

            } else {
                if (lvStory.Count != 0)
                {
                    nextLevel = lvStory[Random.Range(0, lvStory.Count)];
                }
                else
                {
                    AddLevelAgain();
                    nextLevel = lvStory[Random.Range(0, lvStory.Count)];
                }
            }
            SceneManager.LoadScene("Level" + nextLevel.ToString());
        }
    }
    public void OnNextADS() { }



    public void OnRating() { }


    /// <summary>
    /// Shows "Watch the story." for 5 seconds of scaled time.
    /// </summary>
    public IEnumerator OnHowToPlay() {
        howPlay.SetActive(true);
        howPlay.transform.GetChild(0).GetComponent<Text>().text = "Watch the story.";
        yield return new WaitForSeconds(5f);
        howPlay.SetActive(false);


    }

    /// <summary>
    /// Reloads the current level's scene by name; troll mode has no case.
    /// </summary>
    public void ReplayPratice() {

        if (Managerlv.instance.AdModStyle == Mod.domino) {
            SceneManager.LoadScene("Level" + Managerlv.instance.ValueLevel.ToString());
        } else if (Managerlv.instance.AdModStyle == Mod.story) {
            SceneManager.LoadScene("StoryLv" + Managerlv.instance.ValueLevel.ToString());
        }

    }

    public void Pause(bool pause)
    {
        Debug.LogError("zzz1");
        Time.timeScale = pause ? 0 : 1;
    }
    public void OnShare() {
        MainMenuShare.instance.OnClickShare();
    }
    /// <summary>
    /// True resumes and false pauses, opposite to Pause's argument.
    /// </summary>
    public void ADStime(bool isTime) {
        Time.timeScale = isTime ? 1 : 0;
    }

    public void OpenShop() {
        // Opens the purchaser's shop panel (its child 0 and child 0/0) and refreshes its values.
        if (CompleteProject.Purchaser.instance)
        {
            CompleteProject.Purchaser.instance.transform.GetChild(0).gameObject.SetActive(true);
            CompleteProject.Purchaser.instance.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            CompleteProject.Purchaser.instance.OnValueUpdat();
        }
       
    }

    public void BuyRemoveADS() {
        if (CompleteProject.Purchaser.instance)
        {
            CompleteProject.Purchaser.instance.BuyNonConsumable();
        }
      
    }

    /// <summary>
    /// set 1 shows the first sub-view of shop child 2 and set 2 the second; other values show the
    /// container without changing either.
    /// </summary>
    public void ShopSetting(int set) {
        shopSet = CompleteProject.Purchaser.instance.transform.GetChild(0).GetChild(0).gameObject;
        shopSet.transform.GetChild(2).gameObject.SetActive(true);
        if (set == 1) {
            shopSet.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
            shopSet.transform.GetChild(2).GetChild(1).gameObject.SetActive(false);
        }
        if (set == 2) {
            shopSet.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
            shopSet.transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Adds the given count to COIN, saves, and refreshes the coin text.
    /// </summary>
    public void AddKey(int coins) {
        PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + coins);
        PlayerPrefs.Save();
        UpdatValue();
    }
    public void WatchADStoNext()
    {
        UnityAds.instance.NextLevel();
    }
}
