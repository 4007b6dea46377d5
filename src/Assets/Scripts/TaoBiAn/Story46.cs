/*
 * Scripts a fight scene as a state machine on the private check field. Start runs DelayStart once
 * to set up the opening duel. After that, Update watches the x gap between two fighters; when a
 * threshold is crossed it advances check and reruns DelayStart, which acts only in the block
 * matching the new value. States go -3, -2, -1, 0, 1, 2, and the crowd phase at 0 is entered
 * directly from -1 within the same coroutine. Play, called from outside, starts a separate
 * timeline in DelayPlay for black and blue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


public class Story46 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is null before any Story46 has started and afterwards refers to the
    /// last one whose Start ran.
    /// </summary>
    public static Story46 instance;
    public Transform blackPost;
    public Transform blackPost1;
    public Transform bluePost;
    public Material mtBlue;
    public Transform tagetActtack;
    public Playerlv3 black;
    public Playerlv3 blue;
    public Playerlv3 black0;
    public Playerlv3 blue0;
    public GameObject bat;
    public GameObject batQuan;
    public GameObject batblue;
    public Transform postTaget;
    public Transform postBack;
    /// <summary>
    /// Starts at -3 for the opening duel; Update moves it to -2, -1 and 2 at fixed gaps, and
    /// DelayStart itself sets 0 and 1.
    /// </summary>
    private int check = -3;
    public List<Playerlv3> blackList = new List<Playerlv3>();
    public List<Playerlv3> blackList1 = new List<Playerlv3>();
    public List<Playerlv3> blueList = new List<Playerlv3>();

    void Start() {
        instance = this;
        StartCoroutine(DelayStart());

    }
    /// <summary>
    /// Each call tests the blocks top to bottom against the current check, so a block that changes
    /// check lets a later block run in the same call.
    /// </summary>
    public IEnumerator DelayStart() {
        // Setup with no wait: both bats are moved onto and parented to the right-hand bones of
        // black0 and blue0, and batQuan is parented to black's hand, so each follows its
        // animation; blue0 gets the blue material and the pair start running.
        if (check == -3) {
            bat.transform.position = black0.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            batblue.transform.position = blue0.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            bat.transform.SetParent(black0.amin.GetBoneTransform(HumanBodyBones.RightHand));
            batblue.transform.SetParent(blue0.amin.GetBoneTransform(HumanBodyBones.RightHand));
            batQuan.transform.position = black.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            batQuan.transform.SetParent(black.amin.GetBoneTransform(HumanBodyBones.RightHand));
            blue0.ColorChange(mtBlue);
            blue0.Run(false);
            black0.Run(true);
        }
        // Reached when black0 is within 11 units of blue0: both play the idie trigger at Blend 1
        // for 2 s, then run again.
        if (check == -2) {
            blue0.amin.SetFloat("Blend", 1);
            black0.amin.SetFloat("Blend", 1);
            blue0.amin.SetTrigger("idie");
            black0.amin.SetTrigger("idie");
            yield return new WaitForSeconds(2f);
            blue0.amin.SetFloat("Blend", 0);
            black0.amin.SetFloat("Blend", 0);
            blue0.Run(false);
            black0.Run(true);
        }
        // Reached at a 1.5-unit gap: both kick, and 0.95 s later the hit lands with sound, death
        // and pushes of -5 and +5 on x; the bodies are destroyed 5 s after the following 1 s wait.
        if (check == -1) {
            
            blue0.amin.SetFloat("Blend", 0.75f);
            black0.amin.SetFloat("Blend", 0.75f);
            black0.Turning(0);
            blue0.Turning(180);
            blue0.amin.SetTrigger("kick");
            black0.amin.SetTrigger("kick");

            yield return new WaitForSeconds(0.95f);


            SoundManager.instance.hitFight.Play();
            blue0.Ondie();
            black0.Ondie();

            blue0.ShowDP3D();
            black0.ShowDP3D();
            blue0.OnDieFocore3D(new Vector3(5, 0, 0));
            black0.OnDieFocore3D(new Vector3(-5, 0, 0));
            yield return new WaitForSeconds(1);
            Destroy(blue0.gameObject, 5);
            Destroy(black0.gameObject, 5);

            // Setting 0 lets the crowd block below run inside this same coroutine; Update has no
            // case for 0.
            check = 0;
        }
        if (check == 0) {
            // Each post's children are hidden and their colliders turned off before they go into
            // the lists, so MakeQuan can reveal them one at a time.
            blackPost.gameObject.SetActive(true); bluePost.gameObject.SetActive(true);
            foreach (Transform s in blackPost) {
                s.gameObject.SetActive(false);
                s.GetComponent<CapsuleCollider2D>().enabled =false ;
                blackList.Add(s.GetComponent<Playerlv3>());
            }
            foreach (Transform s in bluePost) {
                s.gameObject.SetActive(false);
                s.GetComponent<CapsuleCollider2D>().enabled = false;
                blueList.Add(s.GetComponent<Playerlv3>());
            }
            SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());
            // Both lists fill in parallel at one soldier per 0.3 s, so a group of 20 takes 6 s,
            // inside the 14 s cheer.
            StartCoroutine(MakeQuan(blackList, true));
            StartCoroutine(MakeQuan(blueList, false));
            yield return new WaitForSeconds(14);
            SoundManager.instance.OnOffHooray();
            yield return new WaitForSeconds(2);

            // Second duel: check 1 hands over to Update, which moves to 2 once black is within 7
            // units of blue.
            blue.ColorChange(mtBlue);
            black.Run(true);
            blue.Run(false);
            yield return new WaitForSeconds(0.5f);
            check = 1;

        }
        // Ends the duel with both fighters idle, then reports story completion to Uimanager after
        // 1 s.
        if (check == 2) {
           
            black.amin.SetFloat("Blend", 1);
            blue.amin.SetFloat("Blend", 1);
            
            black.amin.SetTrigger("idie");
            blue.amin.SetTrigger("idie");
            
            yield return new WaitForSeconds(1f);
            
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0);
    }
    /// <summary>
    /// Blend comes from Random.Range(0, 5), that is 0 to 4, with 2 mapped to 0 and 1 mapped to 3: 0
    /// and 3 each come out with chance 2/5, and 4 with 1/5.
    /// </summary>
    IEnumerator MakeQuanCuoi(List<Playerlv3> list) {
        int ran = 0; SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());
        for (int i = 0; i < list.Count; i++) {
            list[i].gameObject.SetActive(true);

            list[i].gameObject.AddComponent<BackTaget>();
            list[i].GetComponent<BackTaget>().postBack = postBack;
            list[i].GetComponent<BackTaget>().postTaget = postTaget;

            list[i].Run(true);
            yield return new WaitForSeconds(0.3f);
            ran = Random.Range(0, 5);
            if (ran == 2) {
                ran = 0;
            }
            if (ran == 1) {
                ran = 3;
            }

            list[i].amin.SetFloat("Blend", ran);
        }
    }
    /// <summary>
    /// The two branches differ only in isBlack, the blue material and the Run argument; the wait
    /// comes before each activation, so the first soldier appears 0.3 s after the call.
    /// </summary>
    IEnumerator MakeQuan(List<Playerlv3> list, bool isBlack) {
        if (isBlack) {
            for (int i = 0; i < list.Count; i++) {
                yield return new WaitForSeconds(0.3f);
                list[i].gameObject.SetActive(true);
                list[i].SetBox(false);

                list[i].gameObject.AddComponent<QuanDanhNhauCamGay>();
                // Each soldier gets its own copy of batQuan, the template that DelayStart parented
                // to black's hand.
                list[i].GetComponent<QuanDanhNhauCamGay>().bat = Instantiate(batQuan);
                list[i].GetComponent<QuanDanhNhauCamGay>().isBlack = true;
                list[i].GetComponent<QuanDanhNhauCamGay>().taget = tagetActtack;
                list[i].Run(true);
                list[i].amin.SetFloat("Blend", 0);



            }
        }
        else {
            for (int i = 0; i < list.Count; i++) {
                yield return new WaitForSeconds(0.3f);

                list[i].gameObject.SetActive(true);
                list[i].SetBox(false);

                list[i].gameObject.AddComponent<QuanDanhNhauCamGay>();
                list[i].GetComponent<QuanDanhNhauCamGay>().bat = Instantiate(batQuan);
                list[i].GetComponent<QuanDanhNhauCamGay>().isBlack = false;
                list[i].GetComponent<QuanDanhNhauCamGay>().taget = tagetActtack;
                list[i].ColorChange(mtBlue);
                list[i].Run(false);
                list[i].amin.SetFloat("Blend", 0);

            }
        }


    }
    IEnumerator DelayGun(int shots) {

        yield return new WaitForSeconds(2f);
    }
    public void Play() {
        StartCoroutine(DelayPlay());
    }
    /// <summary>
    /// Fixed timeline: blue runs after 1 s and jumps at 1.65 s, black kicks 0.35 s later, and the
    /// hit lands 0.8 s after that with a push of (5, 3, 0); 1.5 s on, black shows an icon and is
    /// set waking.
    /// </summary>
    public IEnumerator DelayPlay() {
        yield return new WaitForSeconds(1f);
        blue.amin.SetFloat("Blend", 0);
        blue.Run(false);
        yield return new WaitForSeconds(0.65f);
        blue.amin.SetFloat("Blend", 8);
        blue.amin.SetTrigger("jump");
        yield return new WaitForSeconds(0.35f);
        black.Turning(0);
        black.amin.SetTrigger("kick");
        black.amin.SetFloat("Blend", 0.75f);
        yield return new WaitForSeconds(0.8f);
        SoundManager.instance.hitFight.Play();
        blue.Ondie();
        blue.ShowDP3D();
        blue.OnDieFocore3D(new Vector3(5, 3, 0));
        yield return new WaitForSeconds(1.5f);
        black.CreateIcon();
        black.OnWaking(true);
        black.amin.SetFloat("Blend", 0);
    }


    /// <summary>
    /// Each test compares black's x with blue's x minus a gap; for example, with blue0 at x = 20,
    /// state -3 ends once black0 passes x = 9. check is changed before the coroutine starts, so
    /// each transition fires once. The blocks are not else-if, so a state reached here is tested
    /// again by the next block in the same frame.
    /// </summary>
    void Update() {
        if (check == -3) {
            if (black0.amin.transform.position.x > blue0.amin.transform.position.x - 11) {
                check = -2; StartCoroutine(DelayStart());
            }
        }
        if (check == -2) {
            if (black0.amin.transform.position.x > blue0.amin.transform.position.x - 1.5f) {
                check = -1; StartCoroutine(DelayStart());
            }
        }
        if (check == 1) {
            if (black.amin.transform.position.x > blue.amin.transform.position.x - 7) {
                check = 2; StartCoroutine(DelayStart());
            }
        }




    }
}
