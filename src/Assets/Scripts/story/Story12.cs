/*
 * Plays a short scene in stages tracked by check. Update waits for the girl, then the boy, then
 * boyMain to reach x positions near the doors and the bc transforms. At each threshold it bumps
 * check and restarts DelayStart, which runs the block for that stage. Door openings run as a
 * separate DoorOpen coroutine while the walker's Animator is paused for 0.3 s. The last intro
 * stage shows icons, ends the intro and turns off sound, and Play then runs the attack, which
 * relies on those icons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story12 : MonoBehaviour
{
    public static Story12 instance;
    public Playerlv3 girl,boy,boyMain;
    public Transform doorGirl,bcGirl,bcBoy,doorBoy;
    /// <summary>
    /// Stage counter from 0: Update polls 0, 2, 4, 6 and 8, and DelayStart acts on 0, 1, 3, 5, 7
    /// and 9. Stage 0 never sets check itself; Update moves it to 1.
    /// </summary>
    int check;
    public GameObject sound;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DelayStart());
    }

    public IEnumerator DelayStart()
    {
        if(check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            girl.IsGirl(true);
            girl.OnWaking(true);
            yield return new WaitForSeconds(1f);
            boy.OnWaking(false);
        }    
        if(check == 1)
        {
            // check is set before the wait, so Update can move on to stage 2 and watch the boy
            // while this block is still running.
            check = 2;
            // Disabling the Animator freezes the girl's pose for 0.3 s while the door swaps to its
            // open child.
            girl.amin.enabled = false;
            StartCoroutine(DoorOpen(doorGirl.gameObject));
            yield return new WaitForSeconds(0.3f);
            girl.amin.enabled = true;
        }    
        if(check == 3)
        {
            check = 4;
            boy.amin.enabled = false;
            StartCoroutine(DoorOpen(doorBoy.gameObject));
            yield return new WaitForSeconds(0.3f);
            boy.amin.enabled = true;
        }    
        if(check == 5)
        {
            check = 6;
            girl.OnSitDown(false);
        }    
        if(check == 7)
        {
            // Stage 7 starts once the boy reaches bcBoy; boyMain gets the "idie" trigger 3 s later
            // and OnWaking(true) 1 s after that, then stage 8 begins.
            boy.OnSitDown(true);
            boyMain.OnWaking(false);
            yield return new WaitForSeconds(3f);
            boyMain.amin.SetTrigger("idie");
            yield return new WaitForSeconds(1f);
            boyMain.OnWaking(true);
            check = 8;
        }    
        // Stage 9 ends the intro; no Update branch tests 9, so nothing follows until Play.
        if(check == 9)
        {
            boyMain.amin.enabled = false;
            StartCoroutine(DoorOpen(doorGirl.gameObject));
            yield return new WaitForSeconds(0.3f);
            boyMain.amin.enabled = true;
            yield return new WaitForSeconds(1f);
            boyMain.amin.SetTrigger("idie");
            girl.amin.SetFloat("Blend", 0.75f);
            girl.CreateIcon();
            boyMain.CreateIcon();
            // The 0.1 s wait follows CreateIcon before Loadicon uses the icons; girl.icon created
            // here is also read by DelayPlay.
            yield return new WaitForSeconds(0.1f);
            girl.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1.5f);
            boyMain.icon.GetComponent<Icon>().Loadicon("cuoito");
            yield return new WaitForSeconds(1.5f);
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }    
    }
    /// <summary>
    /// Hides child 0 and shows child 1 for 1 s, then restores them, so each door needs both
    /// children in that order.
    /// </summary>
    IEnumerator DoorOpen(GameObject door)
    {
        door.transform.GetChild(0).gameObject.SetActive(false);
        door.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        door.transform.GetChild(0).gameObject.SetActive(true);
        door.transform.GetChild(1).gameObject.SetActive(false);
    }    
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }    
    /// <summary>
    /// Must run after stage 9, since it reads girl.icon.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(1f);
        girl.icon.GetComponent<Icon>().Loadicon("tucgian");
        girl.amin.SetTrigger("idie");
        yield return new WaitForSeconds(1f);
        girl.amin.SetFloat("Blend", 1);
        girl.amin.SetTrigger("jump");
        yield return new WaitForSeconds(0.6f);
        SoundManager.instance.hitFight.Play();
        boyMain.BackPlayerToPosAmin();
        boyMain.Ondie();
        // After Ondie, a 2D force of (-40, 5) pushes boyMain left and up; all three colliders are
        // then disabled.
        boyMain.OnDieFocore2D(new Vector2(-40, 5));
        girl.GetComponent<CapsuleCollider2D>().enabled = false;
        boy.GetComponent<CapsuleCollider2D>().enabled = false;
        boyMain.GetComponent<CapsuleCollider2D>().enabled = false;
        // Adding Rigidbody2D makes these two grandchildren of doorGirl dynamic bodies that gravity
        // pulls down; the door's child order must match.
        doorGirl.GetChild(0).GetChild(0).gameObject.AddComponent<Rigidbody2D>();
        doorGirl.GetChild(0).GetChild(1).gameObject.AddComponent<Rigidbody2D>();
        yield return new WaitForSeconds(0.1f);
        girl.amin.transform.Translate(0,0.1f,0);
        yield return new WaitForSeconds(0.5f);
        girl.Turning(180);
    }    
    // Update is called once per frame
    void Update()
    {
        // The girl counts as at the door once her x is within 0.5 of it or past it; the boy's
        // tests use <= and +, so he is tested approaching from the right.
        if (check == 0)
        {
            if (girl.amin.transform.position.x >= doorGirl.position.x - 0.5f)
            {
                check = 1;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 2)
        {
            if (boy.amin.transform.position.x <= doorBoy.position.x + 0.5f)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 4)
        {
            if(girl.amin.transform.position.x >= bcGirl.position.x - 0.2f)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }    
        }
        if (check == 6)
        {
            if (boy.amin.transform.position.x <= bcBoy.position.x + 0.2f)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 8)
        {
            if (boyMain.amin.transform.position.x >= doorGirl.position.x - 0.3f)
            {
                check = 9;
                StartCoroutine(DelayStart());
            }
        }
    }
}
