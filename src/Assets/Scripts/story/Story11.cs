/*
 * Plays a scripted chase-and-fight scene as a chain of stages held in the integer check. Each
 * frame, Update tests a distance, an x position or the camera's position for the current stage.
 * When the threshold is met it bumps check and starts DelayStart or DelayPlay, which run the block
 * for that stage and usually bump check again to hand control back to Update. Start raises
 * Time.timeScale to 1.5 and enters stage 0, and the stages up to 16 follow one another without
 * outside input. The gunfight from stage 16 on begins only when Play is called, and its last stage
 * restores normal time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story11 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so a later-awoken copy of this component replaces it.
    /// </summary>
    public static Story11 instance;
    public Playerlv3 enamyMain,enamy1,enamy2;
    public GameObject enamy3;
    public Transform tagetLeoTuong,tagetCheck2;
    public float distinct;
    /// <summary>
    /// Stage counter from 0. Update polls 1, 2, 4, 6, 7, 8, 10, 12, 13, 15, 17 and 19; DelayStart
    /// acts on 0, 2, 3, 5, 7, 8, 9, 11, 14 and 16; DelayPlay acts on 16, 18 and 20. No block sets
    /// check to a value tested later in the same method, so one coroutine run executes at most one
    /// block.
    /// </summary>
    int check;
    public GameObject bullet;
    
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    private void Start()
    {
        // WaitForSeconds and Time.deltaTime both use scaled time, so every delay below is shorter
        // in real time: a 2 s wait lasts about 1.33 real seconds until stage 20 sets the scale
        // back to 1.
        Time.timeScale = 1.5f;
        StartCoroutine(DelayStart());
    }

    /// <summary>
    /// Runs only the block matching check. Blocks that leave check unchanged (2, 7 and 8) wait for
    /// Update to move on, and stage 16 waits for Play.
    /// </summary>
    public IEnumerator DelayStart()
    {
        // Stage 0 runs from Start only: after 0.1 s it sets both characters moving, then hands off
        // to Update at stage 1.
        if (check == 0)
        {
            Uimanager.instance.isChoose = false;
            yield return new WaitForSeconds(0.1f);
            enamyMain.amin.SetFloat("Blend", 0);
            enamyMain.OnWaking(true);
            enamy1.OnWaking(false);
            check = 1;
        }
        if (check == 2)
        {
            enamy1.Run(false);
        }
        // Stage 3 keeps check at 3 for about 1.1 s of scaled time while the jump, hit sound and
        // Ondie play out; Update has no test for 3, so nothing interrupts it, and stage 4 is set
        // only after enamy1 dies.
        if (check == 3)
        {
            enamy1.amin.Play("chay lao nga lv11");
            enamyMain.amin.SetFloat("Blend", 1);
            enamyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.1f);
            enamyMain.OnWaking(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.5f);
            enamy1.Ondie();
            check = 4;
            enamyMain.amin.SetFloat("Blend", 0);
            enamyMain.Run(true);
        }
        // Stage 5 starts once enamyMain's x passes tagetLeoTuong; after the Blend 2 jump and 2 s,
        // stage 6 lets Update pan the camera to x 19.
        if (check == 5)
        {
            enamyMain.amin.SetFloat("Blend", 2);
            enamyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(2f);
            check = 6;
        }
        if (check == 7)
        {
            enamy2.amin.SetFloat("Blend", 0.28f);
            enamy2.amin.transform.localEulerAngles = new Vector3(0, -90, 0);
            enamyMain.amin.SetFloat("Blend", 0f);
            enamyMain.Run(true);
        }
        // Stage 8 (within 13 units of enamy2) stops enamy2 until the pair are within 7 units.
        if (check == 8)
        {
            enamy2.amin.SetFloat("Blend", 0f);
            enamy2.Run(false);
        }
        // Stage 9: both jump together; enamy2 stops after 1 s and runs again 2 s later, then stage
        // 10 waits for a distance of 9 or less.
        if (check == 9)
        {
            enamy2.amin.SetFloat("Blend", 1);
            enamy2.amin.SetTrigger("jump");
            enamyMain.amin.SetFloat("Blend", 3);
            enamyMain.amin.SetTrigger("jump");

            yield return new WaitForSeconds(1);
            enamy2.amin.SetFloat("Blend", 0f);
            enamy2.Run(false);
            yield return new WaitForSeconds(2);
            enamy2.Run(true);
            check = 10;
            enamyMain.amin.transform.localEulerAngles = new Vector3(0, -90, 0);
        }
        // Stage 11: the hit sound and enamy2's Ondie come 1 s after the Blend 4 jump, and stage 12
        // is set about 4 s of scaled time after the block starts.
        if (check == 11)
        {
            enamyMain.amin.SetFloat("Blend", 4);
            enamyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(1);
            SoundManager.instance.hitFight.Play();
            enamy2.amin.SetFloat("Blend", 2);
            enamy2.amin.transform.localEulerAngles =  new Vector3(0, -10, 0);
            enamy2.Ondie();
            yield return new WaitForSeconds(1);
            enamyMain.amin.transform.Translate(0, 0.4f, 0);
            yield return new WaitForSeconds(1f);
            enamyMain.amin.SetFloat("Blend", 0f);
            // Zeroes only amin's local z and keeps its x and y before running resumes.
            enamyMain.amin.transform.localPosition = new Vector3(enamyMain.amin.transform.localPosition.x, enamyMain.amin.transform.localPosition.y, 0);
            enamyMain.Run(true);
            yield return new WaitForSeconds(1);
            check = 12;
        }
        // Stage 14 starts once enamyMain passes tagetCheck2's x; after the jump amin is turned to
        // 20° and stage 15 pans the camera to x 56.
        if(check == 14)
        {
            enamyMain.amin.SetFloat("Blend", 1);
            enamyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(1f);
            enamyMain.amin.transform.localEulerAngles = new Vector3(0, 20, 0);
            check = 15;
        }
        // Stage 16 aims enamy3's gun at enamyMain and freezes its 2D body, then ends the intro;
        // check stays 16 until Play is called.
        if(check == 16)
        {
            enamy3.GetComponent<GetGun>().DirectionGun(enamyMain.amin.transform.position);
            enamy3.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();
        }

    }
    /// <summary>
    /// Has an effect only when check is 16, 18 or 20; otherwise DelayPlay finishes without doing
    /// anything.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }    
    public IEnumerator DelayPlay()
    {
        if(check == 16)
        {
            yield return new WaitForSeconds(1f);
            Vector3 target = new Vector3(enamyMain.amin.transform.position.x,
                    enamyMain.amin.transform.position.y + 1,
                    enamyMain.amin.transform.position.z
                    );    
            enamy3.GetComponent<GetGun>().DirectionGun(target
                );
            // Fires at the point 1 unit above amin; after the Blend 5 jump and 1.3 s the run
            // trigger resumes, and stage 17 waits for enamy3 within 9.5 units.
            enamy3.GetComponent<GetGun>().OnshootDirection(target,1);
            enamyMain.amin.SetFloat("Blend", 5);
            enamyMain.amin.SetTrigger("jump");
            enamyMain.amin.transform.localEulerAngles = new Vector3(0, 90, 0);
            yield return new WaitForSeconds(1.3f);
            enamyMain.amin.SetFloat("Blend", 0);
            enamyMain.amin.SetTrigger("run");
            check = 17;
        }
        if(check == 18)
        {
            enamyMain.amin.SetFloat("Blend", 6);
            enamyMain.amin.SetTrigger("jump");
            enamyMain.amin.transform.localEulerAngles = new Vector3(0, 90, 0);
            yield return new WaitForSeconds(0.9f);
            // Unlike stage 16, the z here comes from the enamyMain root rather than from amin.
            Vector3 target = new Vector3(enamyMain.amin.transform.position.x,
                    enamyMain.amin.transform.position.y + 1,
                    enamyMain.transform.position.z
                    );
            enamy3.GetComponent<GetGun>().DirectionGun(target
                );
            enamy3.GetComponent<GetGun>().OnshootDirection(target,1);
            // Looks up the fired shot by its clone name; Update at stage 19 reads its position, so
            // an object with that name must exist at this point.
            bullet = GameObject.Find("Bullet(Clone)");
            check = 19;
            yield return new WaitForSeconds(1);

        }
        // Stage 20 moves the root to where amin is, using this object's z, then resets amin's and
        // child 2's local poses; the child index depends on the hierarchy order.
        if(check == 20)
        {
            yield return new WaitForSeconds(0.15f);
            enamyMain.transform.position = new Vector3(enamyMain.amin.transform.position.x,
                enamyMain.amin.transform.position.y, transform.position.z);
            enamyMain.amin.transform.localPosition = new Vector3(0, 0, 0.66f);
            enamyMain.transform.GetChild(2).localPosition = new Vector3(0.67f,0.6f,0);
            enamyMain.transform.GetChild(2).localEulerAngles = new Vector3(0, 0, 44.681f);
            yield return new WaitForSeconds(0.25f);
            // Ends the 1.5x speed set in Start and sets the physics step to 0.02 s.
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
        }
    }
    // Update is called once per frame
    private void Update()
    {
        // Stages 1 and 2 chain on the distance between the two animated bodies, first 17 units or
        // less and then 6.5 or less; Vector2.Distance drops z, so only x and y count.
        if (check == 1 && Vector2.Distance(enamyMain.amin.transform.position, enamy1.amin.transform.position) <= 17f) { check = 2; StartCoroutine(DelayStart()); }
        if (check == 2 && Vector2.Distance(enamyMain.amin.transform.position, enamy1.amin.transform.position) <= 6.5f) { check = 3; StartCoroutine(DelayStart()); }
        if(check == 4)
        {
            if(enamyMain.amin.transform.position.x >= tagetLeoTuong.position.x)
            {
                check = 5;
                StartCoroutine(DelayStart());    
            }    
        }  
        
        if(check == 6)
        {
            // At a 1.5 time scale this pans 45 units per real second; the test runs after the
            // move, so the camera can end up to one frame's step past 19.
            CameraManager.instance.transform.Translate(30 * Time.deltaTime, 0, 0);
            if(CameraManager.instance.transform.position.x >= 19f)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }    
        }    

        if(check == 7 && Vector2.Distance(enamyMain.amin.transform.position, enamy2.amin.transform.position) <= 13f)
        {
            check = 8;
            StartCoroutine(DelayStart());
        }    
        if (check == 8 && Vector2.Distance(enamyMain.amin.transform.position, enamy2.amin.transform.position) <= 7f)
        {
            check = 9;
            StartCoroutine(DelayStart());
        }

        if(check == 10 && Vector2.Distance(enamyMain.amin.transform.position, enamy2.amin.transform.position) <= 9f)
        {
            check = 11;
            StartCoroutine(DelayStart());
        }      
        // Stage 12 pans to x 45.1 and sets 13 without starting a coroutine; stage 13 then only
        // waits for tagetCheck2.
        if(check == 12)
        {
            CameraManager.instance.transform.Translate(30 * Time.deltaTime, 0, 0);
            if(CameraManager.instance.transform.position.x >= 45.1f)
            {
                check = 13;
            }    
        }    
        if(check == 13)
        {
            if(enamyMain.amin.transform.position.x >= tagetCheck2.position.x)
            {
                check = 14;
                StartCoroutine(DelayStart());
            }    
        }    
        if(check == 15)
        {
            CameraManager.instance.transform.Translate(30 * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x >= 56)
            {
                check = 16;
                StartCoroutine(DelayStart());
            }    
        }    
        // Measures to the amin of enamy3's Enamy component, fetched again every frame while check
        // is 17.
        if(check == 17 && Vector2.Distance(enamyMain.amin.transform.position, enamy3.GetComponent<Enamy>().amin.transform.position) <= 9.5f)
        {
            check = 18;
            StartCoroutine(DelayPlay());
        }
        // Fires once enamyMain's x is at most 0.2 beyond the bullet's: with the bullet at x 10.0,
        // it fires when x is 10.2 or less.
        if(check == 19)
        {
            if(enamyMain.amin.transform.position.x <= bullet.transform.position.x + 0.2f)
            {
                check = 20;
                StartCoroutine(DelayPlay());
            }    
        }    

    }
}
