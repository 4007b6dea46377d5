/*
 * Level controller that plays a timed scenario chosen through KichBan. In every scenario the main
 * player pushes the ball, and 4 seconds later the player's rotation is frozen. Scenarios 2 and 3
 * then have playerRun briefly play a run animation with its model turned sideways. Scenario 3 also
 * tilts the triangle. Start publishes the static instance and, 0.5 s later, asks Uimanager to
 * complete the story start when the mode is story.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManagerTroll10 : MonoBehaviour
{
    public GameObject playerMain;
    public GameObject playerRun;
    public GameObject ball;

    public static ManagerTroll10 instance;
    public GameObject triangle;
    public int scrpt;
    void Start()
    {
        instance = this;
        // Invoke calls DelayCall by its name string, so renaming that method breaks this call
        // without a compile error.
        Invoke("DelayCall", 0.5f);
    }

    public void KichBan(int kb)
    {
        // Stored before the coroutine starts because Delay reads scrpt to pick its branch. Values
        // other than 1 to 3 run no steps at all.
        scrpt = kb;
        StartCoroutine(Delay());
        // Any info popup reached through its static instance is destroyed when a scenario starts.
        if (ObjectShowInfor.instance)
        {
            Destroy(ObjectShowInfor.instance.gameObject);
        }
    }
    void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    IEnumerator Delay()
    {
        if (scrpt == 1)
        {
            playerMain.GetComponent<Playerlv3>().OnPush(ball);
            yield return new WaitForSeconds(4);
            playerMain.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
        }
        if (scrpt == 2)
        {
            playerMain.GetComponent<Playerlv3>().OnPush(ball);
            yield return new WaitForSeconds(4);
            playerMain.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            yield return new WaitForSeconds(1);
            // Turning off playerRun's capsule takes it out of 2D collisions during its run.
            playerRun.GetComponent<CapsuleCollider2D>().enabled = false;
            playerRun.GetComponent<Playerlv3>().amin.SetTrigger("run");
            // A relative 90 degree turn on Y faces the model sideways for the run; the -90 below
            // undoes it.
            playerRun.GetComponent<Playerlv3>().amin.transform.Rotate(0, 90, 0);
            yield return new WaitForSeconds(1);
            playerRun.GetComponent<Playerlv3>().amin.SetTrigger("idie");
            playerRun.GetComponent<Playerlv3>().amin.transform.Rotate(0, -90, 0);
        }
        if (scrpt == 3)
        {
            playerMain.GetComponent<Playerlv3>().OnPush(ball);
            yield return new WaitForSeconds(4);
            playerMain.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            // A zero-second wait still yields, so the run steps begin on a later frame.
            yield return new WaitForSeconds(0);
            playerRun.GetComponent<CapsuleCollider2D>().enabled = false;
            playerRun.GetComponent<Playerlv3>().amin.SetTrigger("run");
            playerRun.GetComponent<Playerlv3>().amin.transform.Rotate(0, 90, 0);
            yield return new WaitForSeconds(0.6f);
            playerRun.GetComponent<Playerlv3>().amin.SetTrigger("idie");
            playerRun.GetComponent<Playerlv3>().amin.transform.Rotate(0, -90, 0);
            playerRun.GetComponent<Playerlv3>().amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.6f);
           
           // Ten steps of -1.5 degrees turn the triangle by -15 degrees around Z in total. Each
           // step waits at least 0.01 s, so the tilt is spread over several frames.
           for (int i = 0; i< 10; i++)
           {
                triangle.transform.Rotate(0, 0, -1.5f);
                yield return new WaitForSeconds(0.01f);
           }
          
        }
    }
    
    void Update()
    {
        
    }
}
