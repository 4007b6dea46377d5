/*
 * Plays a scripted two-part cutscene as a state machine driven by the integer check. Update polls
 * character and prop positions each frame and, when one crosses a threshold, advances check and
 * starts DelayStart or DelayPlay again. Each coroutine runs only the block matching the current
 * check: it plays timed animations, icons and effects, then sets check to the next value that
 * Update waits on. The intro ends by calling Uimanager's OnOnCompleteStartStory. Play starts the
 * second part, in which mainPlayer carries ghe, throws it with a Rigidbody2D and knocks dBoy2
 * down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story36 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this object's Start has run.
    /// </summary>
    public static Story36 instance;
    public Playerlv3 mainPlayer;
    public Playerlv3 dBoy1;
    public Playerlv3 dBoy2;
    public Playerlv3 dGirl1;
    public Playerlv3 dGirl2;
    /// <summary>
    /// Only the x positions of these two markers are read; Update compares them with each
    /// character's position to decide when a walk is finished.
    /// </summary>
    public Transform tagetGhe1;
    public Transform tagetGhe2;
    public GameObject loveEffct1;
    public GameObject loveEffct2;
    /// <summary>
    /// Pinned to mainPlayer's right-hand bone while check is 9 or 10, then thrown by the physics
    /// body added in DelayPlay.
    /// </summary>
    public GameObject ghe;


    /// <summary>
    /// Stage counter shared by Update and both coroutines. Update acts on 0, 2, 4, 6, 9, 10 and 11;
    /// the coroutines act on 1, 3, 5, 7, 8, 10 and 12. Its default of 0 makes Start's first
    /// DelayStart call and the first Update frame both use the opening stage.
    /// </summary>
    int check;
    void Start()
    {
        instance = this;
        // Subtracts from the current size, so with a size of 5 the view becomes 2.5, zooming in.
        Camera.main.orthographicSize = Camera.main.orthographicSize - 2.5f;
        StartCoroutine(DelayStart());
    }

    public IEnumerator DelayStart()
    {
        // The ifs are tested in order in one call, but each block ends by setting a value that no
        // later if here tests, so one call runs one block. Block 0 leaves check unchanged; Update
        // moves it on.
        if (check == 0)
        {
            mainPlayer.amin.SetTrigger("sitdown");
            dBoy1.OnWaking(false);
            dGirl1.IsGirl(true);
            dGirl2.IsGirl(true);
            dGirl1.OnWaking(false);
            yield return new WaitForSeconds(0.5f);
            mainPlayer.CreateIcon();
        }
        if (check == 1)
        {
            // dBoy1 has reached the first chair: the model is turned to 180 degrees and lowered
            // 0.1 to sit.
            dBoy1.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            dBoy1.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            dBoy1.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);


            dGirl1.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            dGirl1.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            dGirl1.GetComponent<Playerlv3>().amin.transform.Translate(-0.4f, -0.1f, 0);

            yield return new WaitForSeconds(1);
            dGirl1.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.5f);
            dGirl1.GetComponent<Playerlv3>().amin.transform.Rotate(0, 0, -11);
            dBoy1.GetComponent<Playerlv3>().amin.transform.Rotate(0, 0, 8);
            loveEffct1.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            mainPlayer.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(2f);
            mainPlayer.GetComponent<Playerlv3>().amin.transform.Translate(0, 0.1f, 0);
            mainPlayer.GetComponent<Playerlv3>().OnWaking(false);
            // Hands control back to Update, which waits for mainPlayer to reach tagetGhe2.
            check = 2;
        }
        if (check == 3)
        {
            mainPlayer.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            mainPlayer.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            mainPlayer.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);
            yield return new WaitForSeconds(1f);
            mainPlayer.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("fa");
            yield return new WaitForSeconds(1.5f);
            dGirl2.GetComponent<Playerlv3>().OnWaking(true);
            // Update now waits for dGirl2 to pass 1.6 to the right of tagetGhe2.
            check = 4;
        }
        if (check == 5)
        {
            dGirl2.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            dGirl2.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            dGirl2.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);
            yield return new WaitForSeconds(1.5f);
            mainPlayer.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1.5f);
            mainPlayer.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            dGirl2.CreateIcon();
            dGirl2.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.5f);
            yield return new WaitForSeconds(1.5f);
            dGirl2.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("loveone");
            dBoy2.GetComponent<Playerlv3>().OnWaking(true);
            // Update now waits for dBoy2 to pass 0.5 to the right of tagetGhe2.
            check = 6;
        }
        if (check == 7)
        {
            dBoy2.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            dBoy2.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            dBoy2.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);
            yield return new WaitForSeconds(1.5f);
            dBoy2.CreateIcon();
            mainPlayer.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(1.5f);
            dGirl2.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1.5f);
            dBoy2.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            dBoy2.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 165, 0);
            yield return new WaitForSeconds(1.5f);
            dGirl2.GetComponent<Playerlv3>().transform.Translate(-0.2f, 0, 0);
            dBoy2.GetComponent<Playerlv3>().transform.Translate(0.2f, 0, 0);
            dGirl2.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("loveone");
            yield return new WaitForSeconds(1.5f);
            mainPlayer.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
            loveEffct2.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            dBoy2.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("0");
            dGirl2.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("0");
            // check stays 7, which Update does not test, so nothing further happens until Play is
            // called.
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }

    public void Play()
    {
        // Set before the coroutine starts so DelayPlay's first block matches.
        check = 8;
        StartCoroutine(DelayPlay());
    }

     IEnumerator DelayPlay()
    {
        if (check == 8)
        {
            yield return new WaitForSeconds(1f);
            // Set before OnWaking so Update begins pinning ghe to the hand on the next frame.
            check = 9;
            mainPlayer.OnWaking(false);
        }
        if (check == 10)
        {
            mainPlayer.Turning(90);
            mainPlayer.amin.SetFloat("Blend", 1f);
            mainPlayer.amin.SetTrigger("nem");
            // check is still 10 during this wait, so Update keeps ghe on the hand and the throw
            // starts from wherever the animation has moved it.
            yield return new WaitForSeconds(1f);
          
            // Reached once, because check leaves 10 right after. The chair is sent right at 15
            // units per second while spinning at 500 degrees per second.
            ghe.AddComponent<Rigidbody2D>();
            ghe.GetComponent<Rigidbody2D>().angularVelocity = 500f;
            ghe.GetComponent<Rigidbody2D>().velocity = new Vector2(15, 0);
            // Ends the hand pinning; from now on only physics moves ghe, and Update waits for it
            // to reach dBoy2.
            check = 11;
        }
        if (check == 12)
        {
            mainPlayer.GetComponent<CapsuleCollider2D>().enabled = false;
            dBoy2.BackPlayerToPosAminXY();
            SoundManager.instance.hitFight.Play();
            dBoy2.Ondie();
            dBoy2.OnDieFocore2D(new Vector2(20, 0));
            dGirl2.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1f);
            dBoy1.amin.SetFloat("Blend",0);
            dGirl1.amin.SetFloat("Blend", 0);
            dGirl2.amin.SetFloat("Blend", 0);
            dBoy1.Run(true);
            yield return new WaitForSeconds(0.5f);
            dGirl1.Run(false);
            yield return new WaitForSeconds(0.5f);
            dGirl2.Run(true);
            loveEffct1.SetActive(false);
            loveEffct2.SetActive(false);
        }
    }

    private void Update()
    {
        
        if(check == 0)
        {
            // Child 1 of each animator's transform is used as the position probe. With tagetGhe1
            // at x = 3 this fires once the probe's x is 3.2 or less.
            if (dBoy1.amin.transform.GetChild(1).position.x <= tagetGhe1.position.x + 0.2f)
            {
                check = 1;
                StartCoroutine(DelayStart());
            }
        }
        // This branch can also run in the same frame that the check == 0 branch set check to 1; it
        // does not, since only 0, 2, 4, 6, 9, 10 and 11 are tested.
        if (check == 2)
        {
            if (mainPlayer.amin.transform.GetChild(1).position.x <= tagetGhe2.position.x)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 4)
        {
            if (dGirl2.amin.transform.GetChild(1).position.x >= tagetGhe2.position.x + 1.6f)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 6)
        {
            if (dBoy2.amin.transform.GetChild(1).position.x >= tagetGhe2.position.x +0.5f)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 9)
        {
            ghe.transform.position = mainPlayer.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            // Fires when mainPlayer has walked 5 units left of tagetGhe2; with tagetGhe2 at x = 2
            // that is x of -3 or less.
            if (mainPlayer.amin.transform.GetChild(1).position.x <= tagetGhe2.position.x - 5)
            {
                check = 10;
                StartCoroutine(DelayPlay());
            }
        }
        // Keeps the chair in the hand during the throw animation, after the check == 9 branch has
        // handed off.
        if (check == 10)
        {
            ghe.transform.position = mainPlayer.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
        }
        if (check == 11)
        {
            // Counts as a hit once the chair's x is within 0.3 to the left of dBoy2's probe or
            // past it.
            if (ghe.transform.position.x >= dBoy2.amin.transform.GetChild(1).position.x - 0.3f)
            {
                check = 12;
                StartCoroutine(DelayPlay());
            }
        }
    }
}
