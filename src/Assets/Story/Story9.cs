/*
 * Runs a chair cutscene for three characters as a state machine on check. Update compares each
 * character's x with the chair and, when it passes a threshold, advances check and starts the
 * coroutine for that stage. DelayStat covers stages 0 to 7 and ends by saving slayerSit's local
 * position in post and reporting the story complete, which leaves check at 7. Play then runs
 * DelayPlay's stage-7 branch, which restores that position, plays the kick and the hit on
 * slayerIdie, and sets 8 so Update can start stage 9 once slayerWalk reaches the chair.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story9 : MonoBehaviour
{
    public static Story9 instance;
    public GameObject slayerSit, slayerWalk, slayerIdie;
    public Transform chair;

    /// <summary>
    /// Stage runs from 0 to 9. Update polls in stages 1, 2, 4, 6 and 8, and the other stages belong
    /// to a running coroutine.
    /// </summary>
    int check;

    /// <summary>
    /// Holds slayerSit's local position saved at the end of stage 7, which is written back when
    /// Play runs.
    /// </summary>
    Vector3 post;

    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DelayStat());
    }

    public void Play()
    {
        StartCoroutine(DelayPlay());
    }

    IEnumerator DelayPlay()
    {
        // Play does nothing unless the cutscene is in stage 7 or 9, because neither branch matches
        // otherwise.
        if (check == 7)
        {
            yield return new WaitForSeconds(1f);

            slayerSit.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, -120, 0);
            // Puts slayerSit back where stage 7 left it before the kick is triggered.
            slayerSit.GetComponent<Playerlv3>().amin.transform.localPosition = post;
            slayerSit.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.125f);
            slayerSit.GetComponent<Playerlv3>().amin.SetTrigger("kick");

            // The hit sound and the knock-back come 0.6 s after the kick trigger.
            yield return new WaitForSeconds(0.6f);

            SoundManager.instance.hit.Play();
            slayerIdie.GetComponent<Playerlv3>().BackPlayerToPosAmin();
            slayerIdie.GetComponent<CapsuleCollider2D>().enabled = false;

            slayerSit.GetComponent<CapsuleCollider2D>().enabled = false;

            slayerIdie.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(15, 22));
            slayerIdie.GetComponent<Playerlv3>().Ondie();


            yield return new WaitForSeconds(1f);
          
            slayerWalk.GetComponent<Playerlv3>().amin.enabled = true;
            slayerWalk.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            slayerSit.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            slayerIdie.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("0");
            // Stage 8 hands control back to Update, which waits for slayerWalk to reach the
            // chair's x.
            check = 8;

        }

        if (check == 9)
        {
            slayerWalk.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            slayerWalk.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");

        }

    }

    IEnumerator DelayStat()
    {

        if (check == 0)
        {

            Uimanager.instance.isChoose = false;
            Camera.main.orthographicSize = 5;

            slayerSit.GetComponent<Playerlv3>().CreateIcon();
            slayerWalk.GetComponent<Playerlv3>().CreateIcon();
            slayerIdie.GetComponent<Playerlv3>().CreateIcon();

            yield return new WaitForSeconds(0.1f);


            slayerWalk.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
            slayerSit.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");

            slayerWalk.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.375f);
            slayerWalk.GetComponent<Playerlv3>().OnWaking(false);
            slayerIdie.GetComponent<Playerlv3>().OnWaking(true);

            // Update then waits for slayerIdie to reach 2.7 units left of the chair.
            check = 1;
        }


        if (check == 2)
        {
            slayerIdie.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, -180, 0);
            slayerIdie.GetComponent<Playerlv3>().amin.SetTrigger("idie");
        }


        if (check == 3)
        {
            // Disabling the animator freezes slayerWalk in its current pose, and stage 5 turns it
            // back on at speed 0.7.
            slayerWalk.GetComponent<Playerlv3>().amin.enabled = false;
            yield return new WaitForSeconds(1.5f);
            slayerSit.GetComponent<Playerlv3>().amin.SetTrigger("idie");
            slayerSit.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("het");

            slayerSit.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);

            yield return new WaitForSeconds(1);
            slayerSit.GetComponent<Playerlv3>().OnWaking(false);
            // Stage 4 is set only after 2.5 s of waits, so Update starts watching slayerSit only
            // after it has begun walking.
            check = 4;

        }

        if (check == 5)
        {
            slayerSit.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
            slayerSit.GetComponent<Playerlv3>().amin.SetTrigger("hello");
            slayerSit.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1.5f);
            slayerWalk.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("loveone");
            slayerWalk.GetComponent<Playerlv3>().amin.enabled = true;
            slayerWalk.GetComponent<Playerlv3>().amin.speed = 0.7f;
            yield return new WaitForSeconds(1);
            slayerIdie.GetComponent<Playerlv3>().Run(true);
            check = 6;

        }

        if (check == 7)
        {
            slayerIdie.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            slayerIdie.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");

            slayerWalk.GetComponent<Playerlv3>().amin.enabled = false;
            yield return new WaitForSeconds(1.5f);
            slayerWalk.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");

            yield return new WaitForSeconds(1.5f);
            slayerIdie.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoito");

            yield return new WaitForSeconds(1.5f);
            slayerIdie.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 140, 0);
            slayerIdie.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.75f);
            slayerSit.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
            slayerSit.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.28f);



            yield return new WaitForSeconds(1);
            // Saved last, after the Blend changes, so DelayPlay restores this exact spot.
            post = slayerSit.GetComponent<Playerlv3>().amin.transform.localPosition;
            Uimanager.instance.OnOnCompleteStartStory();




        }



    }


    // Update is called once per frame
    void Update()
    {
        if (check == 1)
        {
            // Each threshold is an offset from the chair. This one is 2.7 to its left, and the
            // later tests use 2.2 to the right, 1.4 to the left, then the chair's own x.
            if (slayerIdie.GetComponent<Playerlv3>().amin.transform.position.x >= chair.position.x - 2.7f)
            {
                check = 2;
                StartCoroutine(DelayStat());
            }
        }

        // The tests are not else-if, so when stage 2 is set above, it is tested in the same frame.
        if (check == 2)
        {
            if (slayerWalk.GetComponent<Playerlv3>().amin.transform.position.x <= chair.position.x + 2.2f)
            {
                check = 3;
                StartCoroutine(DelayStat());
            }
        }

        if (check == 4)
        {
            if (slayerSit.GetComponent<Playerlv3>().amin.transform.position.x <= chair.position.x - 1.4f)
            {
                check = 5;
                StartCoroutine(DelayStat());
            }
        }

        if (check == 6)
        {
            if (slayerIdie.GetComponent<Playerlv3>().amin.transform.position.x >= chair.position.x)
            {
                check = 7;
                StartCoroutine(DelayStat());

            }
        }

        if (check == 8)
        {
            if (slayerWalk.GetComponent<Playerlv3>().amin.transform.position.x <= chair.position.x)
            {
                check = 9;
                // Stage 9 starts DelayPlay rather than DelayStat, because only DelayPlay has a
                // branch for it.
                StartCoroutine(DelayPlay());
            }
        }

    }
}
