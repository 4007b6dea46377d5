/*
 * Plays a scripted fight cutscene between the black characters (enamyBlack) and the blue
 * characters (enamyBlue), all Playerlv3, and ends by calling
 * Uimanager.instance.OnOnCompleteStartStory. The integer check is the main stage counter. Update
 * polls character and camera positions against the target transforms, advances check, and restarts
 * DelayStart or DelayPlay; each branch of those coroutines acts only for the stage value that
 * holds when the coroutine starts. Four more counters drive side sequences for enamyBlack[1],
 * enamyBlue[1], enamyBlue[2] and enamyBlack[2]; these are started from inside the main stages, and
 * DelayStart4 hands control back to check by setting it to 14. coBlack and coBlue follow their
 * holders' hands until each is placed at tagetCo, and SetCo shows one of them at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story37 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other code can reach public members such as Play through it.
    /// </summary>
    public static Story37 instance;
    public Transform tagetUpRed;
    public Transform tagetUpBlue;
    public Transform tagetFight;
    public Transform tagetCo;
    public Transform handCo;
    public GameObject coBlack;
    public GameObject coBlue;
    /// <summary>
    /// The code below uses indices up to enamyBlue[3] and enamyBlack[2], so these lists need at
    /// least four and three entries. At stage 6, every blue entry's first child's first child must
    /// carry a SkinnedMeshRenderer.
    /// </summary>
    public List<Playerlv3> enamyBlue = new List<Playerlv3> { };
    public List<Playerlv3> enamyBlack = new List<Playerlv3> { };
    /// <summary>
    /// Main stage counter. It only moves forward, from 0 to 19. Update sets most values after
    /// position tests; DelayStart sets 1, 5, 9, 11 and 13, DelayStart4 sets 14, and DelayPlay sets
    /// 18.
    /// </summary>
    private int check;
    /// <summary>
    /// Side-sequence counters stay 0 until a main stage or another side sequence sets them to 1,
    /// and after that they only increase. See Update for what each step waits for.
    /// </summary>
    private int checkEnamyBlack1;
    private int checkEnamyBlue1;
    private int checkEnamyBlue2;
    private int checkEnamyBlack2;
    public Material mtBlue;
    public GameObject sound;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Time.timeScale is global, and this code never resets it. At 1.5, every WaitForSeconds
        // and every Time.deltaTime step here runs faster in real time: WaitForSeconds(3) lasts 2
        // real seconds.
        Time.timeScale = 1.5f;
        StartCoroutine(DelayStart());
    }

    /// <summary>
    /// Start runs this at stage 0, and Update restarts it at stages 2, 3, 4, 6, 7, 8, 10, 12 and
    /// 17. The branches are separate ifs, but the values they assign (1, 5, 9, 11, 13) have no
    /// branch of their own, so one call runs at most one branch.
    /// </summary>
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            yield return new WaitForSeconds(.1f);
            handCo = enamyBlack[0].amin.GetBoneTransform(HumanBodyBones.LeftHand);

            enamyBlack[0].OnWaking(true);
            yield return new WaitForSeconds(3);
            enamyBlack[0].Run(true);
            // Stage 1 begins only after about 3.1 scaled seconds; until then Update just keeps
            // coBlack on enamyBlack[0]'s left hand.
            check = 1;
        }
        if (check == 2)
        {
            enamyBlack[0].amin.SetFloat("Blend", 2);
        }
        if (check == 3)
        {
            enamyBlack[0].amin.SetFloat("Blend", 0);
            enamyBlack[0].OnWaking(true);
        }
        if (check == 4)
        {
            enamyBlack[0].amin.SetFloat("Blend", 2);
            enamyBlack[0].Turning(180);
            enamyBlack[0].amin.SetTrigger("idie");
            yield return new WaitForSeconds(.1f);
            // check is already 4, so Update no longer moves coBlack back to the hand, and this
            // placement stays.
            coBlack.transform.position = tagetCo.position;
            yield return new WaitForSeconds(.5f);
            // Stage 5 starts the camera pan in Update.
            check = 5;
        }
        // Gives every blue character mtBlue, then sends enamyBlue[0] running with Run(false).
        if (check == 6)
        {
            for (int i = 0; i < enamyBlue.Count; i++)
            {
                enamyBlue[i].transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().material = mtBlue;
            }

            enamyBlue[0].Run(false);
        }
        if (check == 7)
        {

            enamyBlue[0].amin.SetFloat("Blend", 2);
            // Starts enamyBlack[1]'s side sequence, which Update then tracks through
            // checkEnamyBlack1.
            checkEnamyBlack1 = 1;
            enamyBlack[1].Run(true);
        }
        if (check == 8)
        {

            enamyBlue[0].amin.SetFloat("Blend", 0);
            enamyBlue[0].Run(false);
            // Skips straight to 9, where Update waits for the two leaders to come within 3 units.
            // It also starts enamyBlue[1]'s side sequence.
            check = 9;
            checkEnamyBlue1 = 1;
        }
        // After the 0.6 s jump wind-up, enamyBlack[0]'s CapsuleCollider2D is disabled before Ondie
        // and the (-20, 5) force are applied. enamyBlue[0] is then snapped to the fight line and
        // walks on.
        if (check == 10)
        {
            enamyBlue[0].amin.SetFloat("Blend", 1);
            enamyBlue[0].amin.SetTrigger("jump");
            yield return new WaitForSeconds(.6f);
            enamyBlack[0].GetComponent<CapsuleCollider2D>().enabled = false;
            enamyBlack[0].BackPlayerToPosAminXY();

            SoundManager.instance.hitFight.Play();

            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate1());
            enamyBlack[0].Ondie();

            enamyBlue[0].amin.SetTrigger("idie");
            enamyBlack[0].transform.GetChild(2).localPosition = new Vector3(.15f, .843f, 0);

            enamyBlack[0].OnDieFocore2D(new Vector2(-20, 5));
            yield return new WaitForSeconds(.5f);
            enamyBlue[0].amin.SetFloat("Blend", 0);


            FixPosition(enamyBlue[0]);
            yield return new WaitForSeconds(.2f);
            enamyBlue[0].OnWaking(true);
            yield return new WaitForSeconds(.2f);
            // At 11, Update waits for enamyBlue[0] to get within 0.5 of tagetCo on x.
            check = 11;

        }
        if (check == 12)
        {
            enamyBlue[0].amin.SetFloat("Blend", 2);
            enamyBlue[0].Turning(180);
            enamyBlue[0].amin.SetTrigger("idie");
            yield return new WaitForSeconds(.1f);
            coBlue.transform.position = tagetCo.position;
            // This is set synchronously right after the placement above, so Update never pulls
            // coBlue back to enamyBlue[0]'s hand. SetCo(false) then shows coBlue and hides
            // coBlack.
            check = 13;
            yield return new WaitForSeconds(.02f);

            SetCo(false);
        }
        // Stand-off before the last duel. The pair turn to face each other, get icons loaded with
        // "tucgian", and enamyBlack[2] steps 0.5 left; then coBlack is hidden and DelayPlay runs
        // its stage 17 branch. A 0.1 s wait separates CreateIcon from the first read of icon.
        if (check == 17)
        {
            enamyBlue[3].amin.SetFloat("Blend", 0);
            enamyBlue[3].amin.SetTrigger("idie");
            yield return new WaitForSeconds(.02f);
            enamyBlue[3].amin.SetFloat("Blend", 1);
            enamyBlack[2].amin.SetFloat("Blend", 1);
            enamyBlue[3].Turning(180);
            enamyBlack[2].Turning(0);

            yield return new WaitForSeconds(1);
            enamyBlack[2].CreateIcon();
            enamyBlue[3].CreateIcon();

            yield return new WaitForSeconds(0.1f);
            enamyBlack[2].icon.GetComponent<Icon>().Loadicon("tucgian");
            enamyBlue[3].icon.GetComponent<Icon>().Loadicon("tucgian");


            enamyBlack[2].transform.Translate(-0.5f, 0, 0);

            yield return new WaitForSeconds(1.5f);

            coBlack.SetActive(false);
            FixPosition(enamyBlack[2]);
            StartCoroutine(DelayPlay());
        }
    }


    /// <summary>
    /// true shows coBlack and hides coBlue; false does the reverse. DelayStart2 and DelayStart4
    /// pass true; stage 12, DelayStart3 and DelayPlay1 pass false.
    /// </summary>
    void SetCo(bool iscoDenWin)
    {
        if (iscoDenWin)
        {
            coBlack.SetActive(true);
            coBlue.SetActive(false);
        }
        else
        {
            coBlack.SetActive(false);
            coBlue.SetActive(true);
        }
    }
    /// <summary>
    /// Keeps the animator's x and z and replaces only y with tagetFight's y. For example, an
    /// animator at (3.2, 1.7, 0) with tagetFight at y 0.9 ends up at (3.2, 0.9, 0).
    /// </summary>
    void FixPosition(Playerlv3 player)
    {
        player.amin.transform.position = new Vector3(player.amin.transform.position.x, tagetFight.position.y, player.amin.transform.position.z);
    }
    /// <summary>
    /// DelayPlay1 neither reads nor changes check, so it runs independently of the stage sequence.
    /// In it, enamyBlue[3] knocks out enamyBlack[2] with force (-20, -5), and coBlue is shown.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay1());
    }
    public IEnumerator DelayPlay1()

    {
        yield return new WaitForSeconds(1);
        enamyBlack[2].amin.Play("idie");
        enamyBlue[3].amin.Play("dung day");

        yield return new WaitForSeconds(1.5f);

        enamyBlue[3].amin.SetFloat("Blend", 8);
        enamyBlue[3].amin.Play("jump");
        enamyBlack[2].Turning(-90);

        yield return new WaitForSeconds(1.2f);
        OndieEnamy(enamyBlack[2], new Vector2(-20, -5));

        yield return new WaitForSeconds(1.5f);
        SetCo(false);
    }
    /// <summary>
    /// Like DelayStart, this acts on check as it stands at the start. Stage 17's branch is started
    /// from DelayStart; stage 19's is started by Update once the pair are under 1.2 units apart.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        if (check == 17)
        {
            yield return new WaitForSeconds(0.1f);
            enamyBlack[2].icon.GetComponent<Icon>().Loadicon("0");
            enamyBlue[3].icon.GetComponent<Icon>().Loadicon("0");
            yield return new WaitForSeconds(1);
            enamyBlue[3].Turning(-90);
            enamyBlack[2].Turning(90);

            enamyBlue[3].amin.SetFloat("Blend", 0);
            enamyBlack[2].amin.SetFloat("Blend", 0);
            enamyBlue[3].amin.SetTrigger("nga");
            enamyBlack[2].amin.SetTrigger("nga");

            // Ten steps of 0.06 units, 0.02 s apart, move each character 0.6 units, so together
            // they close 1.2 units over about 0.2 scaled seconds.
            for (int i = 0; i < 10; i++)
            {
                yield return new WaitForSeconds(0.02f);
                enamyBlue[3].transform.Translate(0.06f, 0, 0);
                enamyBlack[2].transform.Translate(-0.06f, 0, 0);
            }

            yield return new WaitForSeconds(0.1f);
            SoundManager.instance.hitFight.Play();

            CameraManager.instance.Vibrate();
            yield return new WaitForSeconds(1);
            enamyBlue[3].amin.SetBool("false", false);

            enamyBlue[3].amin.SetTrigger("day");
            enamyBlack[2].amin.SetTrigger("day");
            yield return new WaitForSeconds(2.5f);
            enamyBlue[3].amin.SetFloat("Blend", 0.625f);
            enamyBlack[2].amin.SetFloat("Blend", 0.625f);
            enamyBlue[3].OnWaking(false);
            enamyBlack[2].OnWaking(true);
            FixPosition(enamyBlack[2]);
            FixPosition(enamyBlue[3]);
            // OnWaking(true) is repeated ten times at 0.1 s intervals, about 1 scaled second,
            // before stage 18 lets Update test the distance.
            for (int i = 0; i < 10; i++)
            {
                yield return new WaitForSeconds(0.1f);
                enamyBlack[2].OnWaking(true);
            }

            check = 18;


        }
        // Final exchange: a kick, a boxing move, then another kick, each with hitFight.
        // enamyBlue[3] is pushed back 0.6 units, and 2.5 scaled seconds later the cutscene reports
        // completion and disables the sound object.
        if (check == 19)
        {

            enamyBlack[2].amin.SetTrigger("idie");
            enamyBlack[2].amin.Play("Kick");
            enamyBlack[2].amin.SetFloat("Blend", 1);
            enamyBlack[2].Turning(90);

            yield return new WaitForSeconds(.45f);

            SoundManager.instance.hitFight.Play();

            enamyBlue[3].amin.SetTrigger("hit");
            yield return new WaitForSeconds(.7f);
            enamyBlue[3].Turning(180);
            enamyBlue[3].amin.Play("Boxing");
            yield return new WaitForSeconds(.3f);

            SoundManager.instance.hitFight.Play();

            enamyBlack[2].amin.SetFloat("Blend", 0);
            enamyBlack[2].amin.Play("hit");
            yield return new WaitForSeconds(.7f);
            enamyBlack[2].Turning(90);
            enamyBlack[2].amin.Play("Kick");
            enamyBlack[2].amin.SetFloat("Blend", 2);
            yield return new WaitForSeconds(.5f);

            SoundManager.instance.hitFight.Play();


            enamyBlue[3].transform.Translate(-.6f, 0, 0);
            enamyBlue[3].Turning(-90);
            enamyBlue[3].amin.Play("hitno");


            yield return new WaitForSeconds(1.5f);
            enamyBlack[2].OnWaking(false);

            yield return new WaitForSeconds(1);

            print("xxxxxxxx");

            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }
    }
    /// <summary>
    /// Runs once, when Update moves checkEnamyBlack1 to 3. enamyBlack[1] jumps, enamyBlue[0] is
    /// knocked out with force (20, 5), and SetCo(true) shows coBlack.
    /// </summary>
    IEnumerator DelayStart2()
    {
        if (checkEnamyBlack1 == 3)
        {
            enamyBlack[1].amin.SetFloat("Blend", 0);
            yield return new WaitForSeconds(.35f);
            enamyBlack[1].Turning(0);
            enamyBlack[1].amin.SetFloat("Blend", 7);
            enamyBlack[1].amin.SetTrigger("jump");
            yield return new WaitForSeconds(.35f);

            SoundManager.instance.hitFight.Play();
            enamyBlue[0].BackPlayerToPosAminXY();
            enamyBlue[0].Ondie();

            // These steps repeat OndieEnamy inline, with an added "idie" trigger.
            enamyBlue[0].amin.SetTrigger("idie");
            enamyBlue[0].transform.GetChild(2).localPosition = new Vector3(.15f, .843f, 0);
            enamyBlue[0].OnDieFocore2D(new Vector2(20, 5));


            yield return new WaitForSeconds(.35f);
            FixPosition(enamyBlack[1]);
            SetCo(true);
        }

    }
    /// <summary>
    /// Runs once, when checkEnamyBlue1 reaches 4. enamyBlue[1] jumps and knocks out enamyBlack[1]
    /// with (-20, -5), then coBlue is shown and enamyBlue[1] is turned and snapped to the fight
    /// line.
    /// </summary>
    IEnumerator DelayStart3()
    {
        if (checkEnamyBlue1 == 4)
        {
            enamyBlue[1].amin.SetFloat("Blend", 0);
            yield return new WaitForSeconds(.12f);
            enamyBlue[1].amin.SetFloat("Blend", 8);
            enamyBlue[1].amin.SetTrigger("jump");

            yield return new WaitForSeconds(1.2f);
            SoundManager.instance.hitFight.Play();
            enamyBlack[1].BackPlayerToPosAminXY();
            enamyBlack[1].Ondie();

            enamyBlack[1].amin.SetTrigger("idie");
            enamyBlack[1].transform.GetChild(2).localPosition = new Vector3(.15f, .843f, 0);
            enamyBlack[1].OnDieFocore2D(new Vector2(-20, -5));


            yield return new WaitForSeconds(1f);
            SetCo(false);
            yield return new WaitForSeconds(1);
            enamyBlue[1].Turning(180);


            FixPosition(enamyBlue[1]);

        }

    }
    /// <summary>
    /// Started by Update when checkEnamyBlack2 reaches 4. It runs on fixed timers and does not wait
    /// for checkEnamyBlue2. enamyBlack[2] knocks out enamyBlue[1] with (20, 5) and then
    /// enamyBlue[2] with (-20, 5), shows coBlack, and sets check to 14, which makes Update send
    /// enamyBlue[3] in.
    /// </summary>
    public IEnumerator DelayStart4()
    {
        enamyBlack[2].amin.SetTrigger("idie");
        enamyBlack[2].amin.SetFloat("Blend", 4);
        FixPosition(enamyBlue[2]);
        enamyBlue[2].transform.Translate(.5f, 0, 0);

        enamyBlue[2].amin.SetFloat("Blend", 0);
        enamyBlack[2].amin.SetTrigger("jump");
        yield return new WaitForSeconds(.2f);
        enamyBlue[2].amin.SetFloat("Blend", 11);
        enamyBlue[2].amin.SetTrigger("jump");
        yield return new WaitForSeconds(1);
        OndieEnamy(enamyBlue[1], new Vector2(20, 5));
        yield return new WaitForSeconds(1.5f);
        enamyBlue[2].OnWaking(true);
        yield return new WaitForSeconds(1.1f);
        FixPosition(enamyBlue[2]);
        enamyBlack[2].amin.SetFloat("Blend", 0);
        yield return new WaitForSeconds(.3f);
        enamyBlack[2].Turning(150);

        enamyBlack[2].amin.SetFloat("Blend", 7);
        enamyBlack[2].amin.SetTrigger("jump");
        yield return new WaitForSeconds(.15f);
        enamyBlack[2].amin.transform.Translate(0, .3f, 0);
        yield return new WaitForSeconds(.26f);

        OndieEnamy(enamyBlue[2], new Vector2(-20, 5));


        yield return new WaitForSeconds(.4f);
        enamyBlack[2].amin.SetTrigger("idie");
        yield return new WaitForSeconds(.25f);
        enamyBlack[2].Turning(180);


        SetCo(true);

        check = 14;

        yield return new WaitForSeconds(.3f);
        FixPosition(enamyBlack[2]);
    }
    /// <summary>
    /// Shared knockout: plays hitFight, calls BackPlayerToPosAminXY and Ondie, moves child 2 to a
    /// fixed local offset, then applies the given force through OnDieFocore2D.
    /// </summary>
    void OndieEnamy(Playerlv3 enamy, Vector2 focore)
    {
        SoundManager.instance.hitFight.Play();
        enamy.BackPlayerToPosAminXY();
        enamy.Ondie();

        enamy.transform.GetChild(2).localPosition = new Vector3(.15f, .843f, 0);
        enamy.OnDieFocore2D(focore);
    }
    /// <summary>
    /// All blocks are plain ifs in ascending order, so a counter advanced in one block is tested
    /// again by the next block in the same frame. Characters started with Run(true) wait for x to
    /// reach tagetUpRed, those started with Run(false) wait for x to fall to tagetUpBlue, and all
    /// then wait for y to reach tagetFight.
    /// </summary>
    private void Update()
    {
        if (checkEnamyBlack1 == 1)
        {
            if (enamyBlack[1].amin.transform.position.x >= tagetUpRed.position.x)
            {
                checkEnamyBlack1 = 2;
                enamyBlack[1].amin.SetFloat("Blend", 2);
            }
        }
        if (checkEnamyBlack1 == 2)
        {
            if (enamyBlack[1].amin.transform.position.y >= tagetFight.position.y)
            {
                checkEnamyBlack1 = 3;
                StartCoroutine(DelayStart2());
            }
        }
        // Step 1 of checkEnamyBlue1, checkEnamyBlue2 and checkEnamyBlack2 lasts one frame: it
        // calls Run and moves on.
        if (checkEnamyBlue1 == 1)
        {
            checkEnamyBlue1 = 2;
            enamyBlue[1].Run(false);
        }
        if (checkEnamyBlue1 == 2)
        {
            if (enamyBlue[1].amin.transform.position.x <= tagetUpBlue.position.x)
            {
                checkEnamyBlue1 = 3;
                enamyBlue[1].amin.SetFloat("Blend", 2);
                // enamyBlue[1] reaching tagetUpBlue starts both the enamyBlue[2] and the
                // enamyBlack[2] side sequences.
                checkEnamyBlue2 = 1;
                checkEnamyBlack2 = 1;
            }
        }
        if (checkEnamyBlue1 == 3)
        {
            if (enamyBlue[1].amin.transform.position.y >= tagetFight.position.y)
            {
                checkEnamyBlue1 = 4;
                StartCoroutine(DelayStart3());
            }
        }

        if (checkEnamyBlue2 == 1)
        {
            checkEnamyBlue2 = 2;
            enamyBlue[2].Run(false);
        }
        if (checkEnamyBlue2 == 2)
        {
            if (enamyBlue[2].amin.transform.position.x <= tagetUpBlue.position.x)
            {
                checkEnamyBlue2 = 3;
                enamyBlue[2].amin.SetFloat("Blend", 2);
            }
        }
        if (checkEnamyBlue2 == 3)
        {
            if (enamyBlue[2].amin.transform.position.y >= tagetFight.position.y)
            {
                checkEnamyBlue2 = 4;
            }
        }
        if (checkEnamyBlack2 == 1)
        {
            checkEnamyBlack2 = 2;
            enamyBlack[2].Run(true);
        }
        if (checkEnamyBlack2 == 2)
        {
            if (enamyBlack[2].amin.transform.position.x >= tagetUpRed.position.x)
            {
                checkEnamyBlack2 = 3;
                enamyBlack[2].amin.SetFloat("Blend", 2);
            }
        }
        // Arrival on the fight line stops enamyBlack[2] and starts DelayStart4, exactly once,
        // since the counter moves on to 4.
        if (checkEnamyBlack2 == 3)
        {
            if (enamyBlack[2].amin.transform.position.y >= tagetFight.position.y)
            {
                checkEnamyBlack2 = 4;

                enamyBlack[2].amin.SetFloat("Blend", 0);
                enamyBlack[2].amin.SetTrigger("idie");


                StartCoroutine(DelayStart4());
            }
        }

        // coBlack follows enamyBlack[0]'s left-hand bone until stage 4 places it; coBlue follows
        // enamyBlue[0]'s right-hand bone until stage 13.
        if (check < 4)
        {
            coBlack.transform.position = enamyBlack[0].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }

        if (check < 13)
        {
            coBlue.transform.position = enamyBlue[0].amin.GetBoneTransform(HumanBodyBones.RightHand).position;
        }

        if (check == 1)
        {
            if (enamyBlack[0].amin.transform.position.x >= tagetUpRed.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 2)
        {
            if (enamyBlack[0].amin.transform.position.y >= tagetFight.position.y)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 3)
        {
            if (enamyBlack[0].amin.transform.position.x >= tagetCo.position.x - .5f)
            {
                check = 4;
                StartCoroutine(DelayStart());
            }
        }
        // Pans the camera right at 15 units per scaled second. Starting from x = 0, it passes 5.7
        // after about 0.38 scaled seconds, roughly 0.25 real seconds.
        if (check == 5)
        {
            CameraManager.instance.transform.Translate(15 * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x >= 5.7f)
            {
                check = 6;
                StartCoroutine(DelayStart());

            }
        }
        if (check == 6)
        {
            if (enamyBlue[0].amin.transform.position.x <= tagetUpBlue.position.x)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 7)
        {
            if (enamyBlue[0].amin.transform.position.y >= tagetFight.position.y)
            {
                check = 8;
                StartCoroutine(DelayStart());
            }
        }

        // Vector2.Distance drops z, so only the x/y gap between the two animators must fall under
        // 3.
        if (check == 9)
        {
            if (Vector2.Distance(enamyBlue[0].amin.transform.position, enamyBlack[0].amin.transform.position) < 3)
            {
                check = 10;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 11)
        {
            if (enamyBlue[0].amin.transform.position.x >= tagetCo.position.x - .5f)
            {
                check = 12;
                StartCoroutine(DelayStart());
            }
        }
        // Stage 14 comes from DelayStart4; this one-frame step sends enamyBlue[3] running.
        if (check == 14)
        {
            enamyBlue[3].Run(false);
            check = 15;
        }
        if (check == 15)
        {
            if (enamyBlue[3].amin.transform.position.x <= tagetUpBlue.position.x)
            {
                check = 16;
                enamyBlue[3].amin.SetFloat("Blend", 2);
            }
        }
        if (check == 16)
        {
            if (enamyBlue[3].amin.transform.position.y >= tagetFight.position.y)
            {
                check = 17;
                StartCoroutine(DelayStart());
            }
        }

        // Stage 18 comes from DelayPlay's stage 17 branch.
        if (check == 18)
        {
            if (Vector2.Distance(enamyBlue[3].amin.transform.position, enamyBlack[2].amin.transform.position) < 1.2f)
            {
                check = 19;
                StartCoroutine(DelayPlay());
            }
        }

    }
}
