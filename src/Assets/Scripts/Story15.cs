/*
 * Plays a scripted scene in which three Playerlv3 characters act in turn: an intro, a chase, a
 * throw and a closing greeting. The integer check is the stage counter. Update advances check when
 * a character's animator transform crosses one of the marker transforms, and it calls DelayStart
 * or DelayPlay, which run only the branch that matches the new stage. Play is the public entry
 * that continues the scene after the intro stage (4) or at stage 10. checkTrom runs a second track
 * beside check, and nem runs a sub-stage for the throw.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story15 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static Story15 instance;
    public Playerlv3 enamyTrom;
    public Playerlv3 enamyGirl;
    public Playerlv3 enamyDuoi;
    public Transform postGhe;
    /// <summary>
    /// Positions along x that mark stage changes; postDich is also given a Rigidbody2D later and
    /// thrown, so it works both as a marker and as a moving object.
    /// </summary>
    public Transform postRunCheck,postRunCheck1,postRunCheck3,postRunCheck4,postRunCheck5,postUpCheck6,postDownCheck7,postLeoCheck8,postDich;
    /// <summary>
    /// Carried object: Update copies a hand bone position onto it each frame for whichever
    /// character holds it, and its first child is the piece knocked loose in the throw.
    /// </summary>
    public GameObject tui;
    /// <summary>
    /// Stage counter. Update tests stages in source order, so one frame can pass through several
    /// stages if each test already holds.
    /// </summary>
    public int check = 0;
    /// <summary>
    /// Second track for enamyTrom that starts at stage 22 and is tested every frame, whatever the
    /// value of check.
    /// </summary>
    public int checkTrom = 0;
    public GameObject sound, sound1;
    /// <summary>
    /// World position of the first child of tui, saved just before physics moves it so stage 28 can
    /// put it back.
    /// </summary>
    Vector3 postTui;
    /// <summary>
    /// Throw sub-stage: 1 postDich follows enamyDuoi's hand, 2 postDich is in flight, 3 after the
    /// hit, 4 tui follows enamyDuoi, 5 tui follows enamyGirl.
    /// </summary>
    int nem = 0; 
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Time.timeScale is global and scales WaitForSeconds and Time.deltaTime, so a 1f wait
        // lasts about 0.67 real seconds and the camera pans run 1.5 times faster in real time.
        Time.timeScale = 1.5f;
        StartCoroutine(DelayStart());
    }
    /// <summary>
    /// Runs only the branch for the current check, so callers must set check before starting it;
    /// stage 3 has no branch.
    /// </summary>
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            enamyGirl.amin.SetFloat("Blend", 0.125f);
            enamyGirl.OnWaking(false);
            enamyDuoi.OnWaking(true);
            // enamyTrom stays hidden until stage 2 turns it back on.
            enamyTrom.amin.gameObject.SetActive(false);
            enamyGirl.IsGirl(true);
        }
        if (check == 1)
        {
            enamyGirl.Turning(180);
            enamyGirl.amin.SetFloat("Blend", 0.5f);
            enamyGirl.amin.SetTrigger("sitdown");
            // tui is parked at fixed coordinates, and no Update block moves it during stages 1 to
            // 3; at stage 4 it moves to enamyTrom's hand.
            tui.transform.position = new Vector3(0.274f, 1.917f, 0);
        }
        if (check == 2)
        {
            enamyDuoi.Turning(180);
            enamyDuoi.amin.SetTrigger("idie");
            enamyTrom.amin.gameObject.SetActive(true);
            enamyTrom.OnWaking(false);
            enamyTrom.CreateIcon();
        }
        // Ends the intro: the icons change, all three animators are disabled to freeze their
        // poses, then the UI is told the intro is complete. check stays 4 until Play continues the
        // scene.
        if (check == 4)
        {
            enamyTrom.Turning(90);
            yield return new WaitForSeconds(1f);
            enamyDuoi.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            enamyDuoi.amin.SetFloat("Blend", 0.28f);
            enamyTrom.Run(true);
            enamyTrom.Run(true);
            enamyTrom.amin.SetFloat("Blend", 0);
            enamyDuoi.Turning(90f);
            enamyDuoi.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(0.5f);
            enamyTrom.amin.enabled = false;
            yield return new WaitForSeconds(0.5f);
            enamyDuoi.amin.enabled = false;
            enamyGirl.amin.enabled = false;
            yield return new WaitForSeconds(1.5f);       
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }
    }
    /// <summary>
    /// Public continuation point; DelayPlay acts only when check is 4 or 10 at the time it starts.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
        sound1.SetActive(true);
    }
    public IEnumerator DelayPlay()
    {
        if (check == 4)
        {
            
            yield return new WaitForSeconds(1.5f);
            enamyDuoi.icon.GetComponent<Icon>().Loadicon("0");
            enamyTrom.icon.GetComponent<Icon>().Loadicon("0");
            enamyGirl.CreateIcon();
            yield return new WaitForSeconds(0.05f);
            enamyGirl.icon.GetComponent<Icon>().Loadicon("het");
            // Re-enables the animators that stage 4 of DelayStart disabled.
            enamyDuoi.amin.enabled = true;
            enamyGirl.amin.enabled = true;
            enamyTrom.amin.enabled = true;
            enamyDuoi.amin.SetFloat("Blend", 0);
            enamyDuoi.amin.SetFloat("Blend", 0);
            enamyDuoi.Run(true);
            
            yield return new WaitForSeconds(1f);
            enamyGirl.amin.SetFloat("Blend", 1f);
            enamyGirl.Run(true);
            enamyGirl.amin.speed = 0.85f;
            // check becomes 5 only after the whole sequence, about 2.55 scaled seconds, so the
            // stage 5 test in Update waits for it.
            check = 5;
        }
        // Reached from Update at stage 9; after 1 scaled second, stage 11 starts the camera pan.
        if (check == 10)
        {
            enamyGirl.amin.SetFloat("Blend", 0.28f);
            enamyGirl.amin.SetTrigger("idie");
            enamyGirl.icon.GetComponent<Icon>().Loadicon("met");

            yield return new WaitForSeconds(1f);
            check = 11;
        }
    }
    // Update is called once per frame
    void Update()
    {

        // Stage 0: tui rides enamyGirl's right hand until she moves left past postGhe.
        if (check==0)
        {
            tui.transform.position = enamyGirl.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            if (enamyGirl.amin.transform.position.x < postGhe.position.x)
            {
                check = 1;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 1)
        {
            if(enamyDuoi.amin.transform.position.x > postGhe.position.x-2)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if(check==2)
        {
            // enamyTrom comes from the right, so the tests use less-than; within 6 units of
            // postGhe only its blend and icon change.
            if(enamyTrom.amin.transform.position.x < postGhe.position.x +6)
            {
                check = 3;
                enamyTrom.amin.SetFloat("Blend", 0.75f);
                enamyTrom.icon.GetComponent<Icon>().Loadicon("liec");
            }
        }
        // From stage 4 until the hit sets nem to 3, tui follows enamyTrom's left hand. This block
        // comes before the throw tests, so in the frame nem becomes 3 tui has already moved to the
        // hand.
        if(check>=4 && nem < 3)
        {
            tui.transform.position = enamyTrom.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        // Comes after the stage 2 block, so if enamyTrom is already within 1 unit of postGhe,
        // stages 2 to 3 to 4 all happen in one frame.
        if (check==3)
        {          
            
            if (enamyTrom.amin.transform.position.x < postGhe.position.x + 1)
            {
                check = 4;
                StartCoroutine(DelayStart());
            }
        }
        if (check==5)
        {
            
            if (enamyGirl.amin.transform.position.x > postRunCheck.position.x)
            {
                check = 6;
                enamyTrom.amin.Play("chay15");
                enamyDuoi.amin.Play("chay15");
            }
        }
        if (check==6)
        {
            // Translate uses the camera's local x at 60 units per scaled second; the overshoot is
            // clamped by snapping to exactly enamyTrom's x plus 7.
            CameraManager.instance.transform.Translate(60* Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x >= enamyTrom.amin.transform.position.x+7 )
            {
                check = 7;
                CameraManager.instance.transform.position = new Vector3(enamyTrom.amin.transform.position.x + 7, CameraManager.instance.transform.position.y, CameraManager.instance.transform.position.z);
            }
        }
        if(check== 7)
        {
            // Stages 7 to 9 wait for each character in turn to pass postRunCheck1. The 15check
            // value set here is reset to 0 by DelayAni after 0.3 s, so it acts as a short pulse.
            if (enamyTrom.amin.transform.position.x > postRunCheck1.position.x)
            {
                check = 8;
                enamyTrom.amin.SetInteger("15check", 1);
                StartCoroutine(DelayAni(enamyTrom));
            }
        }
        if(check== 8)
        {
            if (enamyDuoi.amin.transform.position.x > postRunCheck1.position.x)
            {
                check = 9;
                enamyDuoi.amin.SetInteger("15check", 1);
                StartCoroutine(DelayAni(enamyDuoi));
            }
        }
        if(check==9)
        {
            if (enamyGirl.amin.transform.position.x > postRunCheck1.position.x)
            {
                check = 10;
                StartCoroutine(DelayPlay());
            }
        }
        if(check==12)
        {
            if(enamyTrom.amin.transform.position.x > postRunCheck3.position.x && check ==12)
            {
                check = 13;
                enamyTrom.amin.SetInteger("15check", 1);
                StartCoroutine(DelayAni(enamyTrom));
            }
        }
        if(check==13)
        {
            if (enamyDuoi.amin.transform.position.x > postRunCheck3.position.x)
            {
                check = 14;
                enamyDuoi.amin.SetInteger("15check", 1);
                StartCoroutine(DelayAni(enamyDuoi));
            }
        }
        if(check == 14)
        {
            if (enamyTrom.amin.transform.position.x > postRunCheck4.position.x)
            {
                check = 15;
                enamyTrom.amin.SetInteger("15check", 2);
                StartCoroutine(DelayAni(enamyTrom));
            }
        }
        if (check==15)
        {
            if (enamyDuoi.amin.transform.position.x > postRunCheck4.position.x-1)
            {
                check = 16;
                enamyDuoi.amin.SetInteger("15check", 3);
                StartCoroutine(DelayAni(enamyDuoi));
                // Stage 16 has no Update test; after 3 scaled seconds DelayWaiting moves check to
                // 17, which starts the camera pan.
                StartCoroutine(DelayWaiting(3, 17));
            }
        }
        if(check == 18)
        {
            // The negative offsets make these stages fire slightly before the marker, 0.6 units
            // for enamyTrom and 0.4 for enamyDuoi.
            if (enamyTrom.amin.transform.position.x > postRunCheck5.position.x - 0.6f)
            {
                check = 19;
                enamyTrom.amin.SetInteger("15check", 4);
                StartCoroutine(DelayAni(enamyTrom));               
            }
        }
        if (check == 19)
        {
            if (enamyDuoi.amin.transform.position.x > postRunCheck5.position.x-0.4f)
            {
                check = 20;
                enamyDuoi.amin.SetInteger("15check", 4);
                StartCoroutine(DelayAni(enamyDuoi));
                
            }
        }
        if (check == 20)
        {
            // Stages 20 to 23 set Turning(0) with 15check 5 at postUpCheck6 and return to
            // Turning(90) with 15check 0 at postDownCheck7; these values are set directly, not
            // pulsed through DelayAni.
            if(enamyTrom.amin.transform.position.x > postUpCheck6.position.x)
            {
                check = 21;
                enamyTrom.Turning(0);
                enamyTrom.amin.SetInteger("15check", 5);
                
            }
        }
        if (check == 21)
        {
            if (enamyDuoi.amin.transform.position.x > postUpCheck6.position.x)
            {
                check = 22; 
                enamyDuoi.Turning(0);
                enamyDuoi.amin.SetInteger("15check", 5);
            }
        }
       
        if (check == 22)
        {
            if (enamyTrom.amin.transform.position.x > postDownCheck7.position.x)
            {
                check = 23;
                enamyTrom.Turning(90f);
                enamyTrom.amin.SetInteger("15check", 0);
                // Starts the checkTrom track, so enamyTrom's action at postLeoCheck8 does not wait
                // for enamyDuoi's stages.
                checkTrom = 1;
            }
        }
        if (check == 23)
        {
            if (enamyDuoi.amin.transform.position.x > postDownCheck7.position.x)
            {
                check = 24;
                enamyDuoi.Turning(90f);
                enamyDuoi.amin.SetInteger("15check", 0);

            }
        }
        if (checkTrom == 1)
        {
            if (enamyTrom.amin.transform.position.x > postLeoCheck8.position.x)
            {
                checkTrom = 2;
                Debug.Log("cccccc");
                enamyTrom.amin.SetInteger("15check", 6);
                StartCoroutine(DelayAni(enamyTrom));
            }

        }
        if (check == 24)
        {
            if (enamyDuoi.amin.transform.position.x > postLeoCheck8.position.x)
            {
                check = 25;
                enamyDuoi.amin.SetInteger("15check", 6);
                StartCoroutine(DelayAni(enamyDuoi));
                // Stage 25 has no Update test; after 1.5 scaled seconds check becomes 26 and the
                // camera pans to postDich.
                StartCoroutine(DelayWaiting(1.5f, 26));


            }
        }

        // Sits after the stage 12 to 25 blocks, so the frame that sets check to 12 does not run
        // the stage 12 test; that test runs on the next frame. Pans at 100 units per scaled second
        // and clamps at postRunCheck3 plus 10.
        if (check== 11)
        {
            CameraManager.instance.transform.Translate(100 * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x >= postRunCheck3.position.x + 10)
            {
                check = 12;
                CameraManager.instance.transform.position = new Vector3(postRunCheck3.position.x + 10, CameraManager.instance.transform.position.y, CameraManager.instance.transform.position.z);
            }
        }
        if(check==17)
        {
            CameraManager.instance.transform.Translate(100 * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x >= postRunCheck5.position.x + 10)
            {
                check = 18;
                // Moves enamyDuoi 9 units back along its local x, then puts both characters on
                // postRunCheck5's y and z 0 before the stage 18 and 19 tests run.
                enamyDuoi.transform.Translate(-9, 0, 0);         
                FixPosition(enamyDuoi);
                FixPosition(enamyTrom);
                CameraManager.instance.transform.position = new Vector3(postRunCheck5.position.x + 10, CameraManager.instance.transform.position.y, CameraManager.instance.transform.position.z);
            }
        }
        if(check==26)
        {
            CameraManager.instance.transform.Translate(100 * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x >= postDich.position.x + 6)
            {
                check = 27;
                // Moves enamyTrom 10 units back along its local x.
                enamyTrom.transform.Translate(-10, 0, 0);
                
                CameraManager.instance.transform.position = new Vector3(postDich.position.x + 6, CameraManager.instance.transform.position.y, CameraManager.instance.transform.position.z);
            }
        }
       
        // During nem 1 the marker postDich follows enamyDuoi's left hand, so it becomes the held
        // object until DelayNem sets nem to 2 after 1 scaled second.
        if(nem == 1)
        {
            postDich.position = enamyDuoi.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if(check== 27)
        {
            // postDich is still a fixed marker at this point because nem is still 0.
            if(enamyDuoi.amin.transform.position.x > postDich.position.x)
            {
               
                check = 28;
                nem = 1;
                enamyDuoi.amin.SetInteger("15check", 7);
                StartCoroutine(DelayAni(enamyDuoi));
                StartCoroutine(DelayNem());
            }
        }
        if(nem == 2)
        {
            // Hit test: if enamyTrom is at x 50, it fires once the flying postDich reaches x 49.8
            // or more.
            if (postDich.position.x >= enamyTrom.amin.transform.position.x - 0.2)
            {
                nem = 3;
                // Saved before the child gets a Rigidbody2D so stage 28 can restore it.
                postTui = tui.transform.GetChild(0).position;
                // postDich bounces back with (3, 5), and the child of tui flies off with (-2, 4),
                // spinning at -500 degrees per second.
                postDich.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 5);
                tui.transform.GetChild(0).gameObject.AddComponent<Rigidbody2D>();;
                tui.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-2, 4);
                tui.transform.GetChild(0).GetComponent<Rigidbody2D>().angularVelocity = -500;
                enamyTrom.amin.SetTrigger("die");
                SoundManager.instance.hitFight.Play();
                enamyTrom.Ondie();
            }
        }
        
        if(nem == 4)
        {
            tui.transform.position = enamyDuoi.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if (nem == 5)
        {
            tui.transform.position = enamyGirl.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if (check == 28)
        {
            // Stage 28 waits until enamyDuoi walks past the x of the fallen child.
            if(enamyDuoi.amin.transform.position.x> tui.transform.GetChild(0).position.x)
            {
                check = 29;
                nem = 4;
                enamyDuoi.Turning(-90);
                enamyDuoi.amin.SetInteger("15check", 8);
                // Puts enamyGirl 18 units left of enamyDuoi at his height, keeping her own z, and
                // has her run toward him.
                enamyGirl.amin.transform.position = new Vector3(enamyDuoi.amin.transform.position.x - 18f, enamyDuoi.amin.transform.position.y,enamyGirl.amin.transform.position.z);
                enamyGirl.amin.SetFloat("Blend", 1f);
                enamyGirl.Run(true);
                // The script has not moved tui since nem became 3, so restoring the saved world
                // position and zero rotation puts the child back where it was on tui. Removing its
                // Rigidbody2D stops the fall, and nem 4 then carries tui on enamyDuoi's hand from
                // the next frame.
                tui.transform.GetChild(0).position = postTui;
                tui.transform.GetChild(0).eulerAngles = new Vector3(0, 0, 0);
                Destroy(tui.transform.GetChild(0).GetComponent<Rigidbody2D>());
            }
        }
        if(check == 29)
        {
            // When enamyGirl is within 2 units of enamyDuoi, tui moves to her hand (nem 5) and End
            // runs.
            if(enamyGirl.amin.transform.position.x > enamyDuoi.amin.transform.position.x- 2)
            {
                nem = 5;
                check = 30;
                StartCoroutine(End());
            }
        }
    }
    /// <summary>
    /// Freezes enamyDuoi's animator during the greeting and re-enables it after 3 scaled seconds in
    /// total.
    /// </summary>
    IEnumerator End()
    {
        enamyGirl.amin.SetFloat("Blend", 0);
        enamyGirl.amin.SetTrigger("idie");
        enamyDuoi.amin.enabled = false;
        yield return new WaitForSeconds(1.0f);
        enamyGirl.amin.SetTrigger("hello");
        enamyGirl.icon.GetComponent<Icon>().Loadicon("loveone");
        enamyDuoi.icon.GetComponent<Icon>().Loadicon("cuoi");
        yield return new WaitForSeconds(2f);
        enamyDuoi.amin.enabled = true;
        enamyGirl.OnWaking(false);
    }
    /// <summary>
    /// After 1 scaled second, stops postDich following the hand by setting nem to 2, then launches
    /// it to the right at (25, 2) with a spin.
    /// </summary>
    IEnumerator DelayNem()
    {
        yield return new WaitForSeconds(1f);
        nem = 2;
        postDich.gameObject.AddComponent<Rigidbody2D>();
        postDich.GetComponent<Rigidbody2D>().velocity = new Vector2(25, 2);
        postDich.GetComponent<Rigidbody2D>().angularVelocity = 500;
    }
    /// <summary>
    /// Overwrites check whatever it holds; it is used only from stages 16 and 25, which have no
    /// Update test that could change check during the wait.
    /// </summary>
    IEnumerator DelayWaiting(float timeDelay , int valueChange)
    {
        yield return new WaitForSeconds(timeDelay);
        check = valueChange;
    }

    private void LateUpdate()
    {
       
    }
    /// <summary>
    /// Resets 15check to 0 after 0.3 scaled seconds, so each nonzero value set before it acts as a
    /// pulse.
    /// </summary>
    IEnumerator DelayAni(Playerlv3 enamy)
    {
        yield return new WaitForSeconds(0.3f);
        enamy.amin.SetInteger("15check", 0);
    }
    /// <summary>
    /// Keeps the animator transform's x but sets its y to postRunCheck5's y and its z to 0.
    /// </summary>
    public void FixPosition(Playerlv3 enamy)
    {
        enamy.amin.transform.position = new Vector3(enamy.amin.transform.position.x, postRunCheck5.position.y, 0);
    }
}
