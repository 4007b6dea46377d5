/*
 * Drives a scripted chase scene through the public check counter. Update polls animator positions
 * against the three target transforms and hands off to coroutines that play each stage's timed
 * action. DelayStart covers stages 0 through 9 and ends by calling
 * Uimanager.instance.OnOnCompleteStartStory. Play starts DelayPlay1, which carries on from stage 9
 * with enamy3, and DelayPlay holds more timed blocks for stages 7, 9, 11 and 13. Time runs at 1.5x
 * from Start until the kick in stage 7.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Story44 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, which Unity runs before any Start in the scene, so other scripts can read it
    /// from their Start.
    /// </summary>
    public static Story44 instance;
    public Playerlv3 boyMain;
    public Playerlv3 boyEnamy;
    public Playerlv3 enamy1;
    public Playerlv3 enamy2;
    public Playerlv3 enamy3;
    public Playerlv3 enamy4;
    /// <summary>
    /// Filled with enamy1 to enamy3 in stage 0. Their animators are all switched off in stage 2 and
    /// turned back on one at a time as each enemy is sent in.
    /// </summary>
    public List<Playerlv3> listEnmay = new List<Playerlv3>();
    public Material mtBlue;
    public Transform tagetStopWalk;
    /// <summary>
    /// The x that ends the run-in for enamy1 and enamy2. Stage 6 also snaps enamy2 to 0.4 units
    /// right of it.
    /// </summary>
    public Transform tagetRunUp;
    /// <summary>
    /// Its y less 0.1 ends each enemy's climb in stages 3 and 6, and its x less 1 ends boyMain's
    /// advance in stage 8.
    /// </summary>
    public Transform tagetFight;
    public Transform tayNem;
    /// <summary>
    /// Stage counter. Update moves it 1 to 2 to 3 to 4, 5 to 6 to 7, 8 to 9 and 10 to 11. The
    /// coroutines set 1, 5, 8, 10 and 12 themselves.
    /// </summary>
    public int check=0;
    public int checkNem=0;
    public GameObject sound;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // Speeds up every scaled WaitForSeconds, animator and physics step. Until stage 7 sets it
        // back to 1, a 1.5 s wait passes in 1 s of real time.
        Time.timeScale=1.5f;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if(check==0)
        {
            yield return new WaitForSeconds(0.1f);
            boyEnamy.OnWaking(false);
            listEnmay.Add(enamy1);
            listEnmay.Add(enamy2);
            listEnmay.Add(enamy3);
            for(int i=0;i<listEnmay.Count;i++)
            {
                listEnmay[i].OnWaking(false);
                // Expects each enemy's first child to have a first child that carries a
                // SkinnedMeshRenderer.
                listEnmay[i].transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().material=mtBlue;
            }
            check=1;
        }
        if(check==2)
        {
            boyEnamy.amin.SetTrigger("idie");
            boyEnamy.amin.SetFloat("Blend",1);
            boyMain.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            boyMain.icon.GetComponent<Icon>().MakeText("Help me ... !");
            boyMain.amin.SetFloat("Blend",0.14f);
            boyEnamy.Turning(180);

            // All three enemies freeze here. enamy1 is switched back on 2 s later, and enamy2 and
            // enamy3 in stage 4.
            for(int i =0;i<listEnmay.Count;i++)
                listEnmay[i].amin.enabled=false;
            
            yield return new WaitForSeconds(1.5f);
            boyEnamy.Turning(-90);
            boyEnamy.amin.SetFloat("Blend",0);
            boyEnamy.amin.SetTrigger("nem");
            yield return new WaitForSeconds(0.5f);
            enamy1.amin.enabled=true;
            enamy1.Run(false);
            yield return new WaitForSeconds(1);
            boyEnamy.amin.SetFloat("Blend",1);
            boyEnamy.Turning(180);
        }
        // Only sets a Blend. Update keeps watching enamy1's height to move on to stage 4.
        if(check==3)
        {
            enamy1.amin.SetFloat("Blend",2);
        }
        if(check==4)
        {
            enamy1.OnWaking(false);
            yield return new WaitForSeconds(0.2f);
            boyMain.Turning(0);
            boyMain.amin.SetFloat("Blend",7);
            boyMain.amin.transform.Translate(0,0.2f,0);
            boyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.35f);
            SoundManager.instance.hitFight.Play();
            // The collider goes off first, so the body knocked away below no longer collides with
            // anything. Child 2 of enamy1 must exist for the repositioning.
            enamy1.GetComponent<CapsuleCollider2D>().enabled=false;
            enamy1.BackPlayerToPosAminXY();
            enamy1.Ondie();
            enamy1.transform.GetChild(2).localPosition = new Vector3(0.15f,0.87f,0);
            enamy1.OnDieFocore2D(new Vector2(20,10));
            yield return new WaitForSeconds(2);
            boyMain.icon.GetComponent<Icon>().Loadicon("0");
            boyEnamy.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            boyEnamy.icon.GetComponent<Icon>().Loadicon("het");
            enamy2.amin.enabled=true;
            enamy3.amin.enabled=true;
            enamy2.amin.SetTrigger("idie");
            enamy3.amin.SetTrigger("idie");
            yield return new WaitForSeconds(1.5f);
            boyEnamy.Turning(-90);
            boyEnamy.amin.SetFloat("Blend",0);
            boyEnamy.amin.SetTrigger("nem");
            yield return new WaitForSeconds(0.5f);
            enamy2.amin.enabled=true;
            enamy2.Run(false);
            // Stage 5 is set before DelayEnd starts. Update therefore begins watching enamy2's run
            // while DelayEnd is still turning boyMain around.
            check=5;
            StartCoroutine(DelayEnd());
        }
        if(check==6)
        {
            enamy2.amin.SetFloat("Blend",2);
            // Only x is snapped. y and z are kept, so the climb that Update watches goes on from
            // the current height.
            enamy2.amin.transform.position=new Vector3(tagetRunUp.position.x+0.4f,enamy2.amin.transform.position.y,enamy2.amin.transform.position.z);
            Debug.Log("cccc");
        }
        if(check==7)
        {
            enamy2.OnWaking(false);
            yield return new WaitForSeconds(0.2f);
            enamy2.amin.SetFloat("Blend",8);
            enamy2.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.5f);
            boyMain.amin.SetFloat("Blend",0.25f);
            boyMain.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.45f);
            // Back to normal speed just before the kick lands. At 1.5x, the 0.45 s wait above took
            // 0.3 s of real time.
            Time.timeScale=1;
            yield return new WaitForSeconds(0.16f);
            CameraManager.instance.Vibrate();
            SoundManager.instance.hitFight.Play();
            enamy2.GetComponent<CapsuleCollider2D>().enabled=false;
            boyMain.GetComponent<CapsuleCollider2D>().enabled=false;
            enamy2.BackPlayerToPosAminXY();
            enamy2.Ondie();
            enamy2.transform.GetChild(2).localPosition = new Vector3(0.074f,0.706f,0);
            enamy2.transform.GetChild(2).eulerAngles=new Vector3(0,0,4);
            enamy2.OnDieFocore2D(new Vector2(30,15));
            yield return new WaitForSeconds(1.5f);
            enamy3.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            enamy3.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(2);
            boyEnamy.amin.SetFloat("Blend",1);
            enamy3.amin.SetFloat("Blend",1);
            boyEnamy.Turning(90);
            enamy3.icon.GetComponent<Icon>().Loadicon("cuoi");
            boyEnamy.icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1);
            boyEnamy.icon.GetComponent<Icon>().MakeText("Run behind him");
            yield return new WaitForSeconds(1);
            enamy3.icon.GetComponent<Icon>().MakeText("OK");
            yield return new WaitForSeconds(1);
            enamy3.icon.GetComponent<Icon>().Loadicon("nheomat");
            boyEnamy.icon.GetComponent<Icon>().Loadicon("nheomat");
            yield return new WaitForSeconds(1);
            boyEnamy.Turning(-90);
            boyEnamy.amin.SetFloat("Blend",0);
            boyEnamy.amin.SetTrigger("nem");
            yield return new WaitForSeconds(1);
            enamy3.amin.enabled=true;
            enamy3.amin.SetFloat("Blend",1);
            enamy3.Run(true);
            yield return new WaitForSeconds(1.5f);
            boyEnamy.amin.SetFloat("Blend",0.25f);
            boyEnamy.icon.GetComponent<Icon>().MakeText("Come here ...");
            yield return new WaitForSeconds(0.5f);
            boyMain.amin.SetFloat("Blend",0);
            boyMain.OnWaking(true);

            // Update now waits for boyMain to come within 1 unit of tagetFight's x.
            check=8;
        }

        // Reached from Update at stage 8. The block leaves check at 9, so a later Play still finds
        // DelayPlay1's stage 9 branch.
        if(check==9)
        {
            boyMain.amin.SetFloat("Blend",0.25f);
            boyMain.amin.SetTrigger("idie");
            boyMain.icon.GetComponent<Icon>().MakeText("Come here ...");
            yield return new WaitForSeconds(1);
            Uimanager.instance.OnOnCompleteStartStory();
                
            
        }
    }
    /// <summary>
    /// Runs alongside the stage 5 watch. After 0.5 s it turns boyEnamy and calls
    /// boyMain.OnWaking(false). 2.3 s later it fires boyMain's idie trigger and turns him to 90.
    /// </summary>
    IEnumerator DelayEnd()
    {
        boyMain.amin.transform.Translate(0,0.1f,0);
        yield return new WaitForSeconds(0.5f);
        boyEnamy.amin.SetFloat("Blend",1);
        boyEnamy.Turning(180);
        boyMain.amin.SetFloat("Blend",0);
        boyMain.OnWaking(false);
        yield return new WaitForSeconds(2.3f);
        boyMain.amin.SetTrigger("idie");
        boyMain.Turning(90);

    }
    /// <summary>
    /// DelayPlay1 acts only when check is 9 or 11. In any other stage the coroutine just yields one
    /// frame and ends.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay1());
    }
    IEnumerator DelayPlay1()
    {
        if(check==9)
        {
            // enamy3 is placed 8 units left of boyMain at the same y and z. Update's stage 10 test
            // fires after it has covered 6.5 of those units.
            enamy3.amin.transform.position=new Vector3(boyMain.amin.transform.position.x-8,boyMain.amin.transform.position.y,boyMain.amin.transform.position.z);
            enamy3.amin.SetFloat("Blend",0.75f);
            enamy3.amin.SetTrigger("walking");
            enamy3.icon.GetComponent<Icon>().Loadicon("0");
            // Setting 10 here does not lead into the check==11 block in this run. That block runs
            // only when Update starts this coroutine again.
            check=10;
        }
        if(check==11)
        {
            // enamy3's animator is paused while the icons change and switched back on 1.3 s later
            // for the jump.
            enamy3.amin.enabled=false;
            enamy3.icon.GetComponent<Icon>().Loadicon("hey");
            yield return new WaitForSeconds(1);
            boyMain.Turning(-90);
            boyMain.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(0.3f);


            enamy3.amin.enabled=true;
            enamy3.Turning(0);
            enamy3.amin.SetFloat("Blend",7);
            enamy3.amin.transform.Translate(new Vector3(0,0.25f,0));
            enamy3.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.35f);
            SoundManager.instance.hitFight.Play();
            boyMain.GetComponent<CapsuleCollider2D>().enabled=false;
            boyMain.BackPlayerToPosAminXY();
            boyMain.Ondie();
            boyMain.transform.GetChild(2).localPosition = new Vector3(0.15f,0.87f,0);
            boyMain.OnDieFocore2D(new Vector2(20,10));
            boyEnamy.icon.GetComponent<Icon>().Loadicon("cuoi");
            enamy3.icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(2);
            enamy3.amin.SetFloat("Blend",2);
            boyEnamy.amin.SetFloat("Blend",2);

        }
        yield return null;
    }
    /// <summary>
    /// Holds timed blocks for stages 7, 9, 11 and 13, tested once on entry. Stage 7 sets 8, stage 9
    /// sets 10 and stage 11 sets 12, so no block leads into a later one and a single run plays at
    /// most one of them.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        
        if(check==7)
        {
            yield return new WaitForSeconds(1);
            boyMain.Run(true);
            check=8;
            checkNem=1;
            yield return new WaitForSeconds(0.2f);
            boyEnamy.Turning(-90);
            boyEnamy.amin.SetFloat("Blend",0);
            boyEnamy.amin.SetTrigger("nem");
            
            yield return new WaitForSeconds(0.3f);
            checkNem=2;
            // Gives the Rigidbody2D under enamy1's child 2, child 0 a velocity of 30 units per
            // second on each axis, toward -x and +y.
            enamy1.transform.GetChild(2).GetChild(0).GetComponent<Rigidbody2D>().velocity= new Vector2(-30,30);
 
        }
        if(check==9)
        {
            boyMain.amin.SetFloat("Blend",9);
            boyMain.amin.SetTrigger("jump");
            boyMain.Turning(90);
            yield return new WaitForSeconds(0.4f);
            // Twenty steps of (0.11, -0.161) move boyMain by (2.2, -3.22) in all. Each 0.01 s wait
            // lasts at least one frame, so the slide's length follows the frame rate.
            for(int i=0;i<20;i++)
            {
                yield return new WaitForSeconds(0.01f);
                boyMain.transform.Translate(0.11f,-0.161f,0);
            }
            check=10;
        }
        if(check==11)
        {
            boyEnamy.icon.GetComponent<Icon>().Loadicon("0");
            boyEnamy.amin.SetFloat("Blend",10);
            boyEnamy.Turning(90);
            boyEnamy.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.1f);
            boyEnamy.transform.Translate(0,0.4f,0);
            yield return new WaitForSeconds(0.7f);
            boyEnamy.amin.SetFloat("Blend",0);
            boyEnamy.Turning(-90);
            boyEnamy.amin.SetFloat("Blend",8);
            boyEnamy.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.2f);
            yield return new WaitForSeconds(0.6f);
            boyMain.amin.SetFloat("Blend",10);
            boyMain.Turning(-90);
            boyMain.transform.Translate(0,0.4f,0);
            boyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(1);
            boyMain.transform.Translate(0,0.2f,0);
            boyMain.amin.SetFloat("Blend",1);
            boyMain.Turning(90);
            boyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.5f);
            boyEnamy.transform.Translate(0,0.4f,0);
            boyEnamy.Turning(90);
            boyEnamy.amin.SetFloat("Blend",3);
            boyEnamy.amin.SetTrigger("jump");
            yield return new WaitForSeconds(1);
            boyMain.OnWaking(true);
            yield return new WaitForSeconds(1);
            yield return new WaitForSeconds(0.5f);
            boyEnamy.Turning(180);
            boyMain.Turning(0);
            boyMain.amin.SetFloat("Blend",0);
            boyMain.Run(true);
            // Update has no test for 12. The stage 13 block below runs only if check already holds
            // 13 when DelayPlay starts.
            check=12;
        }
        if(check==13)
        {
            boyEnamy.amin.SetFloat("Blend",7);
            boyEnamy.amin.transform.Translate(0,0.2f,0);
            boyEnamy.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.32f);
            SoundManager.instance.hitFight.Play();
            boyMain.GetComponent<CapsuleCollider2D>().enabled=false;
            boyMain.BackPlayerToPosAminXY();
            boyMain.transform.GetChild(2).localPosition = new Vector3(0,1,0);
            boyMain.Ondie();
            // Knocked straight along -x with no vertical part, unlike the earlier knockbacks,
            // which all push up.
            boyMain.OnDieFocore2D(new Vector2(-40,0));
        }

    }
    IEnumerator Nem()
    {
        yield return 0;
    }
    private void FixedUpdate()
    {
        if(checkNem==1)
        {

        }
    }
    void Update()
    {

        // When a stage's position test is first met, check moves on and that stage's coroutine
        // starts once. From the next frame the new value no longer matches this block.
        if(check==1)
        {
            if(boyEnamy.amin.transform.position.x<=tagetStopWalk.position.x)
            {
                check=2;
                StartCoroutine(DelayStart());
            }
        }
        if(check==2)
        {
            if(enamy1.amin.transform.position.x<=tagetRunUp.position.x)
            {
                check=3;
                StartCoroutine(DelayStart());
            }
        }
        if(check==3)
        {
            // The 0.1 margin means an enemy still 0.05 below tagetFight already counts as arrived.
            if(enamy1.amin.transform.position.y>=tagetFight.position.y-0.1f)
            {
                check=4;
                StartCoroutine(DelayStart());
            }
        }
         if(check==5)
        {
            if(enamy2.amin.transform.position.x<=tagetRunUp.position.x)
            {
                check=6;
                StartCoroutine(DelayStart());
            }
        }
        if(check==6)
        {
            if(enamy2.amin.transform.position.y>=tagetFight.position.y-0.1f)
            {
                check=7;
                StartCoroutine(DelayStart());
            }
        }
        if(check==8)
        {
            if(boyMain.amin.transform.position.x>=tagetFight.position.x-1)
            {
                check=9;
                StartCoroutine(DelayStart());
            }
        }
        if(check==10)
        {
            if(enamy3.amin.transform.position.x>=boyMain.amin.transform.position.x-1.5f)
            {
                check=11;
                StartCoroutine(DelayPlay1());
            }
        }
    }
}
