/*
 * Plays a scripted brawl scene as a chain of stages keyed by the private check counter. Start runs
 * DelayStart. Update then watches the horizontal gap between the current pair of fighters, bumps
 * check and restarts DelayStart so the matching block runs. Stage -1 flows straight into stage 0
 * within one run, and there MakeQuan reveals two crowds one fighter at a time. Stage 2 ends by
 * calling Uimanager.instance.OnOnCompleteStartStory. Play starts a separate timed sequence,
 * DelayPlay, which ends by sending a crowd out through MakeQuanCuoi.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story43 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so another script that reads it from its own Awake, or from a Start that
    /// happens to run first, can find it still null.
    /// </summary>
    public static Story43 instance;
    /// <summary>
    /// Parents whose direct children are crowd fighters. Each parent is switched on, and its
    /// children are collected into the lists below, in stage 0 or in DelayPlay.
    /// </summary>
    public Transform blackPost;
    public Transform blackPost1;
    public Transform bluePost;
    public Material mtBlue;
    public Transform tagetActtack;
    public Playerlv3 black;
    public Playerlv3 blue;
    public Playerlv3 blue1;
    public Playerlv3 black0;
    public Playerlv3 blue0;
    public Transform postTaget;
    public Transform postBack;
    public List<Playerlv3> blackList = new List<Playerlv3>();
    public List<Playerlv3> blackList1 = new List<Playerlv3>();
    public List<Playerlv3> blueList = new List<Playerlv3>();
    /// <summary>
    /// Stage counter read by both DelayStart and Update. Update moves -3 to -2, -2 to -1 and 1 to
    /// 2. DelayStart's own blocks move -1 to 0 and 0 to 1.
    /// </summary>
    private int check=-3;
    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        // The stages are separate ifs, not else-if. A block that changes check therefore lets the
        // next matching block run in the same coroutine, which is how stage -1 goes straight on
        // into stage 0.
        if(check==-3)
        {
            blue0.ColorChange(mtBlue);
            blue0.Run(false);
            black0.Run(true);
        }
        if(check==-2)
        {
            blue0.amin.SetFloat("Blend",1);
            black0.amin.SetFloat("Blend",1);
            blue0.amin.SetTrigger("idie");
            black0.amin.SetTrigger("idie");
            yield return new WaitForSeconds(2);
            blue0.amin.SetFloat("Blend",0);
            black0.amin.SetFloat("Blend",0);
            blue0.Run(false);
            black0.Run(true);
        }
        if(check==-1)
        {
            blue0.amin.SetFloat("Blend",8);
            black0.amin.SetFloat("Blend",8);
            blue0.amin.SetTrigger("jump");
            black0.amin.SetTrigger("jump");
            yield return new WaitForSeconds(1.05f);
            SoundManager.instance.hitFight.Play();
            blue0.Ondie();
            black0.Ondie();
            blue0.ShowDP3D();
            black0.ShowDP3D();
            blue0.OnDieFocore3D(new Vector3(5,0,0));
            black0.OnDieFocore3D(new Vector3(-5,0,0));
            yield return new WaitForSeconds(1);
            // The delayed Destroy keeps both bodies in the scene for 5 more seconds before they
            // are removed.
            Destroy(blue0.gameObject,5);
            Destroy(black0.gameObject,5);
            check=0;
        }
        if(check==0)
        {
            // The parents are switched on, but each child is hidden and has its collider disabled
            // until MakeQuan reveals it.
            blackPost.gameObject.SetActive(true);
            bluePost.gameObject.SetActive(true);
            foreach(Transform a in blackPost)
            {
                a.gameObject.SetActive(false);
                a.GetComponent<CapsuleCollider2D>().enabled=false;
                blackList.Add(a.GetComponent<Playerlv3>());
            }
            foreach(Transform a in bluePost)
            {
                a.gameObject.SetActive(false);
                a.GetComponent<CapsuleCollider2D>().enabled=false;
                blueList.Add(a.GetComponent<Playerlv3>());
            }
            SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());
            // Both crowds fill at the same time, one fighter every 0.3 s. A crowd of 10 takes 3 s,
            // well inside the 14 s wait that follows.
            StartCoroutine(MakeQuan(blackList,true));
            StartCoroutine(MakeQuan(blueList,false));
            yield return new WaitForSeconds(14);
            SoundManager.instance.OnOffHooray();
            yield return new WaitForSeconds(2);
            blue.ColorChange(mtBlue);
            blue1.ColorChange(mtBlue);
            black.Run(true);
            blue.Run(false);
            yield return new WaitForSeconds(0.5f);
            blue1.Run(false);
            check=1;
        }
        if(check==2)
        {
            black.amin.SetFloat("Blend",1);
            blue.amin.SetFloat("Blend",1);
            blue1.amin.SetFloat("Blend",1);
            black.amin.SetTrigger("idie");
            blue.amin.SetTrigger("idie");
            blue1.amin.SetTrigger("idie");
 
            yield return new WaitForSeconds(1);
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0);
    }
    /// <summary>
    /// Reveals each fighter in turn, attaches a BackTaget aimed at postTaget and postBack, and 0.3
    /// s later picks its Blend. Random.Range with ints leaves out the upper bound, so it gives 0 to
    /// 4. A roll of 2 becomes 0 and a roll of 1 becomes 3. Blend therefore ends up 0 or 3 with
    /// chance 2/5 each, and 4 with chance 1/5.
    /// </summary>
    IEnumerator MakeQuanCuoi(List<Playerlv3> list)
    {
        int ran=0;
        SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());
        for(int i=0;i<list.Count;i++)
        {
            list[i].gameObject.SetActive(true);
            list[i].gameObject.AddComponent<BackTaget>();
            list[i].GetComponent<BackTaget>().postBack = postBack;
            list[i].GetComponent<BackTaget>().postTaget = postTaget;
            list[i].Run(true);
            yield return new WaitForSeconds(0.3f);
            ran=Random.Range(0,5);
            if(ran==2)
                ran=0;
            if(ran==1)
                ran=3;
            list[i].amin.SetFloat("Blend",ran);
        }
    }
    /// <summary>
    /// Reveals one crowd with a 0.3 s wait before each fighter, so the first appears 0.3 s after
    /// the call and an empty list ends at once. Every fighter gets a QuanDanhNhau aimed at
    /// tagetActtack. The black side keeps its look and calls Run(true), while the blue side takes
    /// mtBlue and calls Run(false).
    /// </summary>
    IEnumerator MakeQuan(List<Playerlv3> list,bool isBlack)
    {
        if(isBlack==true)
        {
            for(int i=0;i<list.Count;i++)
            {
                yield return new WaitForSeconds(0.3f);
                list[i].gameObject.SetActive(true);
                list[i].SetBox(false);
                list[i].gameObject.AddComponent<QuanDanhNhau>();
                list[i].GetComponent<QuanDanhNhau>().isBlack = true;
                list[i].GetComponent<QuanDanhNhau>().taget = tagetActtack;
                list[i].Run(true);
                list[i].amin.SetFloat("Blend",0);
            }
        }
        else
        {
            for(int i=0;i<list.Count;i++)
            {
                yield return new WaitForSeconds(0.3f);
                list[i].gameObject.SetActive(true);
                list[i].SetBox(false);
                list[i].gameObject.AddComponent<QuanDanhNhau>();
                list[i].GetComponent<QuanDanhNhau>().isBlack = false;
                list[i].GetComponent<QuanDanhNhau>().taget = tagetActtack;
                list[i].ColorChange(mtBlue);
                list[i].Run(false);
                list[i].amin.SetFloat("Blend",0);
            }
        }
    }
    IEnumerator DelayGun(int shots)
    {
        yield return new WaitForSeconds(2);
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    /// <summary>
    /// Runs on fixed waits. Black jumps at 1 s, blue is knocked away at 1.8 s and black at 3.0 s.
    /// Blue1 gets its icon at 3.5 s, and at 5.5 s it switches icon, runs and releases the last
    /// crowd.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(1);
        black.amin.SetTrigger("jump");
        blue.Run(false);
        blue.amin.SetFloat("Blend",0);
        blue1.Run(false);
        yield return new WaitForSeconds(0.8f);
        SoundManager.instance.hitFight.Play();
        blue.Ondie();
        blue.ShowDP3D();
        blue.OnDieFocore3D(new Vector3(5,3,0));
        blue1.amin.SetTrigger("jump");
        blue1.amin.SetFloat("Blend",8);
        yield return new WaitForSeconds(1.2f);
        SoundManager.instance.hitFight.Play();
        black.Ondie();
        black.ShowDP3D();
        black.OnDieFocore3D(new Vector3(-5,0,0));
        yield return new WaitForSeconds(0.5f);
        blue1.CreateIcon();
        blue1.amin.transform.Translate(0,0.5f,0);
        blue1.Turning(180);
        blue1.amin.SetFloat("Blend",2);
        yield return new WaitForSeconds(2);
        blue1.icon.GetComponent<Icon>().Loadicon("het");
        blue1.amin.SetFloat("Blend",1);
        blue1.Run(true);
        // The children of blackPost1 and then of bluePost are hidden, have their colliders
        // disabled and are queued into blackList1, and MakeQuanCuoi reveals them in that order.
        blackPost1.gameObject.SetActive(true);
        foreach(Transform a in blackPost1)
        {
            a.gameObject.SetActive(false);
            a.GetComponent<CapsuleCollider2D>().enabled=false;
            blackList1.Add(a.GetComponent<Playerlv3>());
        }
        foreach(Transform a in bluePost)
        {
            a.gameObject.SetActive(false);
            a.GetComponent<CapsuleCollider2D>().enabled=false;
            blackList1.Add(a.GetComponent<Playerlv3>());
        }
        StartCoroutine(MakeQuanCuoi(blackList1));
        
    }
    /// <summary>
    /// Each frame, compares black's animator x with the opponent's x minus a margin. With blue0 at
    /// x = 20, stage -3 ends once black0 passes x = 9 and stage -2 once it passes 14.
    /// </summary>
    void Update()
    {
        // The ifs are separate, so a stage changed here is tested again by the next block in the
        // same frame.
        if(check==-3)
        {
            if(black0.amin.transform.position.x>blue0.amin.transform.position.x-11)
            {
                check=-2;
                StartCoroutine(DelayStart());
            }
        }
        if(check==-2)
        {
            if(black0.amin.transform.position.x>blue0.amin.transform.position.x-6)
            {
                check=-1;
                StartCoroutine(DelayStart());
            }
        }
        if(check==1)
        {
            if(black.amin.transform.position.x>blue.amin.transform.position.x-7)
            {
                check=2;
                StartCoroutine(DelayStart());
            }
        }
    }
}
