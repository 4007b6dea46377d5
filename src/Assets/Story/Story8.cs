/*
 * Runs a staged cutscene as a state machine on check. DelayStat executes the branch for the
 * current value, and Update compares camera or character positions with the two chair markers to
 * advance check and restart DelayStat. The stages go 0 setup, 1 camera pan, 2–3 the main player
 * sits and the first couple appears, 4–5 that couple sits, 6–7 the second couple appears, and 8
 * they sit and the story is reported complete. Play is a separate entry point that moves the main
 * player onto the vehicle, which FixedUpdate then drives left while runXe is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story8 : MonoBehaviour
{
    public static Story8 instance;
    public GameObject playerMain, girld1, boyd1, girld2, boyd2, loveEffct1, loveEffct2, xeUi;
    public Transform chekShiDowGhe1, chekShiDowGhe2;
    /// <summary>
    /// Stage runs from 0 to 8. Update polls only in stages 1, 2, 3, 5 and 7, and the other stages
    /// belong to a running DelayStat branch.
    /// </summary>
    int check;

    /// <summary>
    /// Once true, FixedUpdate keeps driving the vehicle, and nothing in this class sets it back.
    /// </summary>
    bool runXe;

    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DelayStat());
    }

    IEnumerator DelayStat()
    {



        // Every branch is tested in turn, but no branch sets check to a value a later branch
        // matches, so one call runs exactly one stage.
        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            // WaitForSeconds uses scaled time, so at 1.5 the 4 s wait below lasts about 2.7 real
            // seconds.
            Time.timeScale = 1.5f;
            Uimanager.instance.isChoose = false;


            playerMain.GetComponent<Playerlv3>().CreateIcon();
            // Moves the camera 25 units right so the stage-1 pan in Update has distance to cover.
            CameraManager.instance.transform.Translate(25, 0, 0);
           

            girld1.SetActive(false);
            boyd1.SetActive(false);
            girld2.SetActive(false);
            boyd2.SetActive(false);


            girld1.GetComponent<Playerlv3>().IsGirl(true);
            girld2.GetComponent<Playerlv3>().IsGirl(true);
            yield return new WaitForSeconds(0.2f);

            playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
            playerMain.GetComponent<Playerlv3>().OnWaking(false);

            yield return new WaitForSeconds(4);
            // Setting 1 only after the waits keeps Update from starting the pan before setup ends.
            check = 1;
        }
        if (check == 3)
        {
            playerMain.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            playerMain.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            playerMain.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);

            girld1.SetActive(true);
            boyd1.SetActive(true);

            girld1.GetComponent<Playerlv3>().OnWaking(false);
            boyd1.GetComponent<Playerlv3>().OnWaking(false);
        }


        if (check == 4)
        {
            boyd1.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            boyd1.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            boyd1.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);

            girld1.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            girld1.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            girld1.GetComponent<Playerlv3>().amin.transform.Translate(-0.4f, -0.1f, 0);
            yield return new WaitForSeconds(1f);

            girld1.GetComponent<Playerlv3>().amin.transform.Rotate(0, 0, -11);
            boyd1.GetComponent<Playerlv3>().amin.transform.Rotate(0, 0, 8);
            loveEffct1.SetActive(true);

            yield return new WaitForSeconds(1.5f);

            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");

            yield return new WaitForSeconds(2f);

            playerMain.GetComponent<Playerlv3>().amin.transform.Translate(0, 0.1f, 0);

            playerMain.GetComponent<Playerlv3>().OnWaking(false);

            // Set after the main player starts walking again, so Update then watches for the
            // second chair marker.
            check = 5;

            yield return new WaitForSeconds(2f);

            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
        }

        if (check == 6)
        {
            playerMain.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            playerMain.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            playerMain.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);

            yield return new WaitForSeconds(1);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("fa");


            girld2.SetActive(true);
            boyd2.SetActive(true);

            girld2.GetComponent<Playerlv3>().OnWaking(true);
            boyd2.GetComponent<Playerlv3>().OnWaking(true);

            // Update now waits until boyd2's x reaches 0.9 units left of the second marker,
            // because that test uses >=.
            check = 7;
        }

        if (check == 8)
        {
            boyd2.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            boyd2.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            boyd2.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);

            girld2.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            girld2.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            girld2.GetComponent<Playerlv3>().amin.transform.Translate(0.4f, -0.1f, 0);

            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(1.5f);

            girld2.GetComponent<Playerlv3>().amin.transform.Rotate(0, 0, 11);
            boyd2.GetComponent<Playerlv3>().amin.transform.Rotate(0, 0, -8);
            loveEffct2.SetActive(true);

            yield return new WaitForSeconds(2f);

            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");

            yield return new WaitForSeconds(2f);
            Time.timeScale = 1;
            Uimanager.instance.OnOnCompleteStartStory();
        }

    }

    public void Play()
    {
        StartCoroutine(DelayPlay());
    }

    IEnumerator DelayPlay()
    {

        yield return new WaitForSeconds(1f);

        playerMain.GetComponent<Playerlv3>().Run(true);
        playerMain.GetComponent<CapsuleCollider2D>().enabled = false;

        yield return new WaitForSeconds(5);

        // Parenting amin to the vehicle's first child makes it move with the body that FixedUpdate
        // pushes. (1, -0.4, 1) is its offset in that child's space.
        playerMain.GetComponent<Playerlv3>().amin.transform.SetParent(xeUi.transform.GetChild(0));
        playerMain.GetComponent<Playerlv3>().amin.transform.localPosition = new Vector3(1, -0.4f, 1f);
        playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.25f);

        playerMain.GetComponent<Playerlv3>().OnSitDown(false);

        yield return new WaitForSeconds(0.5f);
        // Each of the four other characters gets BackPlayerToPosAmin followed by the same 0.1
        // downward nudge.
        boyd2.GetComponent<Playerlv3>().BackPlayerToPosAmin();
        boyd2.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);

        girld2.GetComponent<Playerlv3>().BackPlayerToPosAmin();
        girld2.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);

        boyd1.GetComponent<Playerlv3>().BackPlayerToPosAmin();
        boyd1.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);

        girld1.GetComponent<Playerlv3>().BackPlayerToPosAmin();
        girld1.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);



        runXe = true;
        yield return new WaitForSeconds(1f);
        SoundManager.instance.OnCar();
        yield return new WaitForSeconds(5f);

        loveEffct1.SetActive(false);
        loveEffct2.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        if (check == 1)
        {
            // deltaTime is scaled, so at timeScale 1.5 the camera moves 45 units per real second.
            // Starting from x = 25, the pan ends after about 0.83 s of game time.
            CameraManager.instance.transform.Translate(-30 * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x <= 0)
            {
                check = 2;


                // Snapping to a fixed spot removes any overshoot past 0 from the last step.
                CameraManager.instance.transform.position = new Vector3(0, -2.18f, 0);
            }
        }

        if (check == 2)
        {
            // The tests are not else-if, so a stage set here is also tested again later in the
            // same frame.
            if (playerMain.GetComponent<Playerlv3>().amin.transform.position.x <= chekShiDowGhe1.position.x)
            {
                check = 3;
                StartCoroutine(DelayStat());
            }
        }


        if (check == 3)
        {
            // boyd1 triggers 0.9 units to the right of the marker the main player used.
            if (boyd1.GetComponent<Playerlv3>().amin.transform.position.x <= chekShiDowGhe1.position.x + 0.9f)
            {
                check = 4;
                StartCoroutine(DelayStat());
            }
        }

        if (check == 5)
        {
            if (playerMain.GetComponent<Playerlv3>().amin.transform.position.x <= chekShiDowGhe2.position.x)
            {
                check = 6;
                StartCoroutine(DelayStat());
            }
        }


        if (check == 7)
        {
            if (boyd2.GetComponent<Playerlv3>().amin.transform.position.x >= chekShiDowGhe2.position.x-0.9f)
            {
                check = 8;
                StartCoroutine(DelayStat());
            }
        }
    }






    private void FixedUpdate()
    {
        if (runXe)
        {
            // Only x is overridden, so the body's own y velocity still applies. Setting it on
            // every physics step holds the -5 speed against drag or impacts.
            xeUi.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-5, xeUi.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity.y);

        }
    }
}
