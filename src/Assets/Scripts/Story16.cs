/*
 * Plays a scripted scene between two Playerlv3 characters: each walks through a door to a seat,
 * then one picks up and throws an object that breaks a box and knocks the other down. check is the
 * stage counter. Update advances it when an animator transform passes a marker, and DelayStart or
 * DelayPlay then runs the branch for the new stage. Play continues the scene after the intro stage
 * (6), and checkNem controls whether the thrown object follows a hand.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story16 : MonoBehaviour
{
    public static Story16 instance;
    public Playerlv3 enamyBoy,enamyGirl;
    public Transform tagetdorGirl, tagetdorBoy,tagetBCGirl,tagetBCBoyl,tagetNem,boxRb;
    public int check = 0;
    /// <summary>
    /// 1 means tagetBCGirl follows enamyGirl's right hand each frame; 2 means it has been released
    /// to physics.
    /// </summary>
    int checkNem = 0;
    public GameObject sound;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DelayStart());
        Time.timeScale = 1.5f;
    }
    public IEnumerator DelayStart()
    {
        if(check ==0)
        {
            yield return new WaitForSeconds(0.1f);
            enamyGirl.IsGirl(true);
            enamyGirl.amin.SetFloat("Blend", 0.125f);
            enamyGirl.OnWaking(true);
        }
        if(check == 1)
        {
            // check is set to 2 inside the coroutine; Update has no test for 1, so 1 is only a
            // hand-off. The animator is paused for 0.3 s while DoorOpen shows the open door.
            check = 2;
            enamyGirl.amin.enabled = false;
            StartCoroutine(DoorOpen(tagetdorGirl.gameObject));
            yield return new WaitForSeconds(0.3f);
            enamyGirl.amin.enabled = true;
        }
        if (check == 4)
        {
            check = 5;
            enamyBoy.amin.enabled = false;
            StartCoroutine(DoorOpen(tagetdorBoy.gameObject));
            yield return new WaitForSeconds(0.3f);
            enamyBoy.amin.enabled = true;

        }
        // The last intro stage: icon and animation exchanges, then both animators are frozen and
        // the UI is told the intro is complete. check stays 6 until Play.
        if(check==6)
        {
            enamyBoy.OnSitDown(true);
            yield return new WaitForSeconds(1f);
            enamyBoy.CreateIcon();
            yield return new WaitForSeconds(1.5f);
            enamyBoy.amin.Play("SittingMain");
            enamyBoy.icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(1.5f);
            enamyBoy.icon.GetComponent<Icon>().Loadicon("0");
            enamyBoy.amin.SetInteger("16check", 1);
            enamyBoy.Turning(-90f);
            yield return new WaitForSeconds(1.5f);
            enamyBoy.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            enamyGirl.amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.5f);
            enamyGirl.transform.Translate(-0.2f,0,0);
            enamyGirl.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            enamyGirl.icon.GetComponent<Icon>().Loadicon("het");
            enamyBoy.icon.GetComponent<Icon>().Loadicon("het");
            enamyGirl.Turning(90);
            yield return new WaitForSeconds(0.5f);
            enamyGirl.amin.enabled = false;
            enamyBoy.amin.enabled = false;
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);

        }
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        // Runs when Play is called at stage 6. Setting checkNem to 1 makes tagetBCGirl follow
        // enamyGirl's hand, and the door children are swapped without DoorOpen, so this door stays
        // open.
        if(check ==6)
        {
            yield return new WaitForSeconds(1);
            enamyGirl.icon.GetComponent<Icon>().Loadicon("tuc");
            yield return new WaitForSeconds(1.5f);
            enamyGirl.icon.GetComponent<Icon>().Loadicon("0");
            enamyGirl.amin.enabled = true;
            check = 7;
            checkNem = 1;
            enamyGirl.Run(false);       
            yield return new WaitForSeconds(0.2f);
            tagetdorGirl.GetChild(0).gameObject.SetActive(false);
            tagetdorGirl.GetChild(1).gameObject.SetActive(true);


        }
        if (check==8)
        {
            enamyGirl.Turning(90);
            enamyGirl.amin.SetFloat("Blend", 1);
            enamyGirl.amin.SetTrigger("nem");
            enamyBoy.amin.enabled = true;
            enamyBoy.amin.SetInteger("16check", 2);
            yield return new WaitForSeconds(1f);
            // Release: setting checkNem to 2 stops the hand tracking, and physics throws the
            // object at (20, 2.5) with mass 3.
            tagetBCGirl.gameObject.AddComponent<Rigidbody2D>();
            tagetBCGirl.GetComponent<Rigidbody2D>().mass = 3;
            tagetBCGirl.GetComponent<Rigidbody2D>().velocity = new Vector2(20, 2.5f);
            tagetBCGirl.GetComponent<Rigidbody2D>().angularVelocity = 500;
            checkNem = 2;
            check = 9;
        }
        if (check==10)
        {
            SoundManager.instance.hitFight.Play();
            // Each of the four pieces under boxRb gets its own Rigidbody2D, so the box falls
            // apart.
            boxRb.GetChild(0).GetChild(0).GetChild(0).gameObject.AddComponent<Rigidbody2D>();
            boxRb.GetChild(0).GetChild(0).GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            boxRb.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            boxRb.GetChild(2).gameObject.AddComponent<Rigidbody2D>();
            yield return new WaitForSeconds(0.04f);
            // 0.04 scaled seconds later, enamyBoy is killed and pushed with (5, 0).
            enamyBoy.BackPlayerToPosAminXY();
            enamyBoy.Ondie();
            enamyBoy.OnDieFocore2D(new Vector2(5,0));
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (check==0)
        {
            if (enamyGirl.amin.transform.position.x > tagetdorGirl.position.x - 0.3f)
            {
                check = 1;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 2)
        {
            if (enamyGirl.amin.transform.position.x > tagetBCGirl.position.x-0.4f)
            {
                check = 3;
                enamyGirl.OnSitDown(false);
                enamyBoy.OnWaking(false);
            }
        }
        if (check==3)
        {
            // enamyBoy comes from the right, so his tests use less-than.
            if(enamyBoy.amin.transform.position.x < tagetdorBoy.position.x + 0.3f)
            {
                check = 4;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 5)
        {
            if(enamyBoy.amin.transform.position.x < tagetBCBoyl.position.x + 0.4f)
            {
                check = 6;
                StartCoroutine(DelayStart());
            }
        }
        if(checkNem==1)
        {
            tagetBCGirl.position = enamyGirl.amin.GetBoneTransform(HumanBodyBones.RightHand).position; 
        }
        if(check ==7)
        {
            if(enamyGirl.amin.transform.position.x< tagetNem.position.x)
            {
                check = 8;
                StartCoroutine(DelayPlay());
            }
        }
        if(check == 9)
        {
            // If tagetBCBoyl is at x 10, the hit fires once the thrown object passes x 8.
            if(tagetBCGirl.position.x > tagetBCBoyl.position.x -2)
            {
                check = 10;
                StartCoroutine(DelayPlay());
            }
        }
    }

    /// <summary>
    /// Shows child 1 in place of child 0 for 1 scaled second, then swaps them back.
    /// </summary>
    IEnumerator DoorOpen(GameObject door)
    {
        door.transform.GetChild(0).gameObject.SetActive(false);
        door.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        door.transform.GetChild(0).gameObject.SetActive(true);
        door.transform.GetChild(1).gameObject.SetActive(false);
    }
}
