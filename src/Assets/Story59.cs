/*
 * Scripts a chain of kick knockouts as a state machine on check. Update compares the x positions
 * of the fighters' first animator children and, when a gap closes, raises check to an odd value
 * and restarts DelayStart or DelayPlay. Phases 1 and 3 each play one kick, knock the victim out,
 * start the next runner and set an even check that no branch matches, so one call runs one phase.
 * The sequence halts at check 5 with two animators frozen until Play is called, then ends with a
 * final kick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story59 : MonoBehaviour
{
    public static Story59 instance;
    /// <summary>
    /// 0 is setup and waiting; 1 and 3 run kicks then move to 2 and 4; 5 runs a kick and then waits
    /// for Play; 6 waits for the last gap; 7 runs the final kick.
    /// </summary>
    private int check;
    public Material mt;

    public Playerlv3 playerBlack;
    public Playerlv3 playerBlack1;
    public Playerlv3 playerBlue;
    public Playerlv3 playerBlue1;
    public Playerlv3 playerBlue2;
    private void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        // Scales the fighters up along the chain, from 1.3 to 2.5, so later fighters are larger,
        // and recolours the blue side with mt.
        if (check == 0)
        {
            playerBlack.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
            playerBlue1.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
            playerBlack1.transform.localScale = new Vector3(2f, 2f, 2f);
            playerBlue2.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
            playerBlack.Run(true);
            playerBlue.Run(false);
            playerBlue.ColorChange(mt);
            playerBlue1.ColorChange(mt);
            playerBlue2.ColorChange(mt);
        }
        if(check == 1)
        {
            playerBlack.amin.SetFloat("Blend", 0.5f);
            playerBlack.amin.SetTrigger("kick");
            // The 0.7 s wait lines the hit sound and knockout up with the kick animation.
            yield return new WaitForSeconds(0.7f);
            SoundManager.instance.hitFight.Play();
            playerBlue.Ondie();
            playerBlue.OnDieFocore3D(new Vector3(3f, 3f, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlack.amin.SetFloat("Blend", 1f);
            playerBlue1.Run(false);
            check = 2;
        }
        if(check == 3)
        {
            playerBlue1.amin.SetFloat("Blend", 0.125f);
            playerBlue1.Turning(0f);
            playerBlue1.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.7f);
            SoundManager.instance.hitFight.Play();
            playerBlack.Ondie();
            playerBlack.OnDieFocore3D(new Vector3(-4f, 4f, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlue1.amin.SetFloat("Blend", 1f);
            playerBlack1.Run(true);
            check = 4;
        }
        if(check == 5)
        {
            playerBlack1.amin.SetFloat("Blend", 0.25f);
            playerBlack1.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.hitFight.Play();
            playerBlue1.Ondie();
            playerBlue1.OnDieFocore3D(new Vector3(5f, 5f, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlack1.amin.SetFloat("Blend", 1f);
            yield return new WaitForSeconds(1f);
            playerBlue2.Run(false);
            
            yield return new WaitForSeconds(1f);
            // The two remaining fighters' animators are disabled to freeze them before the
            // story-complete call; Play turns them back on.
            playerBlack1.amin.enabled = false;
            playerBlue2.amin.enabled = false;
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0);
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        // Only check 5 or 7 does anything here, so Play at another phase only runs the final zero
        // wait.
        if(check == 5)
        {
            yield return new WaitForSeconds(1f);
            playerBlack1.amin.enabled = true;
            playerBlue2.amin.enabled = true;
            check = 6;
        }
        if(check == 7)
        {
            playerBlue2.amin.SetFloat("Blend", 0.25f);
            playerBlue2.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.hitFight.Play();
            playerBlack1.Ondie();
            playerBlack1.OnDieFocore3D(new Vector3(-5f, 5f, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlue2.amin.SetFloat("Blend", 1f);
            yield return new WaitForSeconds(1f);
            playerBlue2.amin.SetFloat("Blend", 0f);
            yield return new WaitForSeconds(1f);
            playerBlue2.OnWaking(false);
        }
        yield return new WaitForSeconds(0);
    }
    private void Update()
    {
        if(check == 0)
        {
            // Example: with playerBlue's child at x = 10, the kick starts once playerBlack's child
            // passes x = 5.
            if(playerBlack.amin.transform.GetChild(0).position.x > playerBlue.amin.transform.GetChild(0).position.x -5f)
            {
                check = 1;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 2)
        {
            if (playerBlack.amin.transform.GetChild(0).position.x > playerBlue1.amin.transform.GetChild(0).position.x - 2f)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 4)
        {
            if (playerBlack1.amin.transform.GetChild(0).position.x > playerBlue1.amin.transform.GetChild(0).position.x - 3f)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 6)
        {
            if (playerBlack1.amin.transform.GetChild(0).position.x > playerBlue2.amin.transform.GetChild(0).position.x - 4f)
            {
                check = 7;
                StartCoroutine(DelayPlay());
            }
        }
    }
}
