/*
 * Plays a scripted story scene as a state machine driven by the integer check field. Start
 * launches DelayStart, which runs only the block matching the current check. Each block plays a
 * timed sequence of animations, icons, moves and physics, then usually sets check to a waiting
 * value. Update polls that waiting value against a position, rope point or angle, advances check
 * and calls DelayStart again for the next block. Every index of boy from 0 to 7 is used, so the
 * list needs at least eight entries, and Play only does anything once check has reached 23.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story18 : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake; if several Story18 objects exist, it points at the last one to
    /// run Awake.
    /// </summary>
    public static Story18 instance;
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Phase counter shared by DelayStart, DelayPlay and Update. It is public and serialized, so
    /// its starting value comes from the Inspector. Start only does work when it is 0; any other
    /// value makes Start's coroutine skip every block and leaves Update to wait for its matching
    /// condition.
    /// </summary>
    public int check;
    public Playerlv3 girl;
    public List<Playerlv3> boy = new List<Playerlv3>();
    /// <summary>
    /// Its x position is the finish line for most phases. Some phases compare against it with an
    /// offset of -0.3 or -5.
    /// </summary>
    public Transform tagetStop;
    /// <summary>
    /// Target that the rope end (dayIk child 1) slides to during phase 13.
    /// </summary>
    public Transform tagetday;
    public GameObject neo;
    public GameObject dayIk;
    public GameObject cauCam;
    public GameObject cau;
    public GameObject cauGay;
    public GameObject car;
    public GameObject sound;
    private void Start()
    {
        StartCoroutine(DelayStart());
    }
    /// <summary>
    /// Each call runs at most one block, because each block ends by setting check to a waiting
    /// value that no later if in this method tests. Blocks 16 and 23 leave check unchanged and rely
    /// on Update or DelayPlay to go on.
    /// </summary>
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            // Scales game time, so every later WaitForSeconds and animation runs 1.5 times faster
            // in real time. For example, the 1.5 s waits below pass in about 1 s.
            Time.timeScale = 1.5f;
            girl.IsGirl(true);
            girl.amin.Play("idie hello18");
            // Hides every boy's animator object; each boy reappears only when RunEnamy or this
            // block reactivates it.
            for (int i = 0; i < boy.Count; i++)
            {
                boy[i].amin.gameObject.SetActive(false);
            }
            boy[0].Turning(90f);
            boy[0].amin.gameObject.SetActive(true);
            boy[0].amin.Play("walking18");
            // Waiting value; Update moves to 2 once boy 0 passes tagetStop.
            check = 1;
        }
        if (check == 2)
        {
            boy[0].amin.SetFloat("Blend", 1);
            boy[0].amin.SetTrigger("idie");
            boy[0].CreateIcon();
            girl.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            girl.icon.GetComponent<Icon>().Loadicon("loveone");
            yield return new WaitForSeconds(1f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);
            // The two waits add up to 1.8 s of scaled time before the icon is cleared.
            yield return new WaitForSeconds(1.5f);
            boy[0].icon.GetComponent<Icon>().Loadicon("0");
            boy[0].amin.SetFloat("Blend", 1);
            boy[0].amin.SetTrigger("walking");
            yield return new WaitForSeconds(2.5f);
            boy[0].amin.SetFloat("Blend", 0);
            boy[0].amin.SetTrigger("run");
            check = 3;
        }
        if (check == 4)
        {
            boy[0].amin.SetInteger("check", 0);
            yield return new WaitForSeconds(0.5f);
            boy[0].BackPlayerToPosAminXY();
            boy[0].amin.transform.Translate(0, 1, 0);
            // Assigning constraints replaces the earlier ones, leaving only rotation frozen, so
            // the velocity (2, -3) can carry him right and down.
            boy[0].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            boy[0].GetComponent<Rigidbody2D>().velocity = new Vector2(2, -3);
            yield return new WaitForSeconds(1);
            girl.icon.GetComponent<Icon>().Loadicon("buon");
            yield return new WaitForSeconds(1f);
            // Brings in the next boy. The 0.01 s wait that follows comes before touching the icon
            // created by RunEnamy.
            RunEnamy(boy[1]);
            yield return new WaitForSeconds(0.01f);
            boy[1].icon.GetComponent<Icon>().Loadicon("love1");
            check = 5;
        }
        if (check == 6)
        {
            girl.icon.GetComponent<Icon>().Loadicon("loveone");
            boy[1].icon.GetComponent<Icon>().Loadicon("0");
            boy[1].amin.speed = 1;
            boy[1].amin.SetInteger("check", 0);
            yield return new WaitForSeconds(0.15f);
            // The loop breaks after the moves of i == 27, so there are 28 steps: 28 × 0.19 = 5.32
            // units sideways, plus a downward 0.1 on the 12 steps where i is 16 to 27, 1.2 units
            // in all. Translate works in the object's local space.
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(0.012f);
                boy[1].transform.Translate(0.19f, 0, 0);
                if (i > 15)
                {
                    boy[1].transform.Translate(0, -0.1f, 0);

                }
                if (i == 27)
                {
                    break;
                }
            }
            SoundManager.instance.hitFight.Play();
            boy[1].Ondie();
            boy[1].OnDieFocore3D(new Vector3(5, 0));
            boy[1].ShowDP3D();
            RunEnamy(boy[2]);
            yield return new WaitForSeconds(0.01f);
            boy[2].icon.GetComponent<Icon>().Loadicon("love1");
            check = 7;
        }
        if (check == 8)
        {
            boy[2].icon.GetComponent<Icon>().Loadicon("0");
            boy[2].amin.speed = 1;
            boy[2].amin.SetInteger("check", 0);
            yield return new WaitForSeconds(0.15f);
            // Twelve steps of (0.18, 0.18) move boy 2 2.16 units along each local axis before the
            // hit.
            for (int i = 0; i < 12; i++)
            {
                yield return new WaitForSeconds(0.012f);
                boy[2].transform.Translate(0.18f, 0.18f, 0);
            }
            SoundManager.instance.hitFight.Play();
            boy[2].Ondie();
            // Child 2 is repositioned after Ondie, and the capsule collider is switched off so the
            // body stops colliding before the force is applied.
            boy[2].transform.GetChild(2).localPosition = new Vector3(0, 1.14f);
            boy[2].GetComponent<CapsuleCollider2D>().enabled = false;
            boy[2].OnDieFocore3D(new Vector3(10f, 5f));
            boy[2].ShowDP3D();
            RunEnamy(boy[3]);
            yield return new WaitForSeconds(0.01f);
            boy[3].icon.GetComponent<Icon>().Loadicon("0");
            check = 9;
        }
        if (check == 10)
        {
            boy[3].amin.SetInteger("check", 0);
            yield return new WaitForSeconds(0.15f);
            // Nine diagonal steps plus the extra 0.18 below lift boy 3 1.62 units sideways and 1.8
            // units up before he drops.
            for (int i = 0; i < 9; i++)
            {
                yield return new WaitForSeconds(0.012f);
                boy[3].transform.Translate(0.18f, 0.18f, 0);
            }
            boy[3].transform.Translate(0, 0.18f, 0);
            boy[3].amin.SetInteger("check", 1);
            yield return new WaitForSeconds(0.5f);
            // A newly added Rigidbody2D is dynamic by default, so neo falls under gravity while
            // spinning at 200 degrees per second.
            neo.AddComponent<Rigidbody2D>();
            neo.GetComponent<Rigidbody2D>().angularVelocity = 200;
            yield return new WaitForSeconds(0.2f);
            // Forty steps of 0.2 lower boy 3 by 8 units over about 1 s of scaled time.
            for (int i = 0; i < 40; i++)
            {
                yield return new WaitForSeconds(0.025f);
                boy[3].transform.Translate(0, -0.2f, 0);
            }
            SoundManager.instance.hitFight.Play();

            boy[3].BackPlayerToPosAminXY();
            boy[3].Ondie();
            boy[3].transform.GetChild(2).localPosition = new Vector3(0, 1.14f);
            boy[3].OnDieFocore2D(new Vector3(0, 2));
            boy[3].GetComponent<CapsuleCollider2D>().enabled = false;
            RunEnamy(boy[4]);
            yield return new WaitForSeconds(0.01f);
            boy[4].icon.GetComponent<Icon>().Loadicon("0");
            boy[4].amin.SetFloat("Blend", 0f);
            // Shows the rope end. Update keeps it on boy 4's left-hand bone while check is 11 or
            // 12, which needs a humanoid Animator for GetBoneTransform.
            dayIk.transform.GetChild(1).gameObject.SetActive(true);
            check = 11;
        }
        if (check == 12)
        {
            boy[4].amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.1f);
            boy[4].amin.SetInteger("check", 2);
            yield return new WaitForSeconds(1f);
            dayIk.transform.GetChild(0).gameObject.SetActive(true);
            dayIk.GetComponent<LineRenderer>().enabled = true;
            // Two points have to exist before Update calls SetPosition on indices 0 and 1 from
            // phase 13 onward.
            dayIk.GetComponent<LineRenderer>().positionCount = 2;
            check = 13;
        }
        if (check == 14)
        {
            boy[4].amin.SetFloat("Blend", 3);
            boy[4].amin.speed = 1.5f;
            boy[4].amin.SetTrigger("walking");
            boy[4].transform.Translate(0, 0.1f, 0);
            // Boy 4 walks for 7 s of scaled time before boy 5 is sent in.
            yield return new WaitForSeconds(7);
            RunEnamy(boy[5]);
            yield return new WaitForSeconds(0.01f);
            boy[5].amin.SetFloat("Blend", 0f);
            boy[5].icon.GetComponent<Icon>().Loadicon("0");
            // Update pins cauCam to boy 5's left hand during phase 15.
            cauCam.SetActive(true);
            check = 15;
        }
        // Has no wait and sets no new check. The phase ends when Update sees the angle of cau drop
        // below 25 and sets 17.
        if (check == 16)
        {
            boy[5].amin.SetTrigger("idie");
            cauCam.SetActive(false);
            // Swaps the hand-held prop for the physics object cau and pushes it right at 3 units
            // per second.
            cau.SetActive(true);
            cau.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
        }
        if (check == 17)
        {
            SoundManager.instance.hitFight.Play();
            boy[4].Ondie();
            boy[4].GetComponent<CapsuleCollider2D>().enabled = false;
            boy[4].OnDieFocore3D(new Vector3(0, 0));
            boy[4].ShowDP3D();
            Debug.Log("vvv");
            yield return new WaitForSeconds(0.5f);
            boy[5].amin.SetFloat("Blend", 3);
            boy[5].amin.speed = 1.5f;
            boy[5].amin.SetTrigger("walking");
            boy[5].transform.Translate(0, 0.2f, 0);
            yield return new WaitForSeconds(4);
            RunEnamy(boy[6]);
            yield return new WaitForSeconds(0.01f);
            boy[6].icon.GetComponent<Icon>().Loadicon("0");
            boy[6].amin.SetFloat("Blend", 0f);
            check = 18;
        }
        if (check == 19)
        {
            boy[6].amin.SetFloat("Blend", 3);
            boy[6].amin.speed = 1.5f;
            boy[6].amin.SetTrigger("walking");
            boy[6].transform.Translate(0, 0.2f, 0);
            yield return new WaitForSeconds(5);
            // Replaces cau with cauGay, then sinks boys 5 and 6 by 30 × 0.18 = 5.4 units together.
            cau.SetActive(false);
            cauGay.SetActive(true);
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(0.025f);
                boy[6].transform.Translate(0, -0.18f, 0);
                boy[5].transform.Translate(0, -0.18f, 0);

            }
            SoundManager.instance.hitFight.Play();
            boy[5].BackPlayerToPosAminXY();
            boy[5].Ondie();
            boy[5].transform.GetChild(2).localPosition = new Vector3(0, 1.14f);
            boy[5].OnDieFocore2D(new Vector3(-3, 0));
            boy[6].BackPlayerToPosAminXY();
            boy[6].Ondie();
            boy[6].transform.GetChild(2).localPosition = new Vector3(0, 1.14f);
            boy[6].OnDieFocore2D(new Vector3(3, 0));
            yield return new WaitForSeconds(1);
            car.SetActive(true);
            boy[7].Turning(90f);
            boy[7].amin.gameObject.SetActive(true);
            boy[7].amin.Play("idie hello18");
            yield return new WaitForSeconds(0.01f);
            boy[7].amin.SetTrigger("sitdown");
            boy[7].GetComponent<CapsuleCollider2D>().enabled = false;
            boy[7].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            // Parenting boy 7 to the car's first child makes him ride along with it. The kinematic
            // body and disabled collider keep physics from pulling him off.
            boy[7].transform.SetParent(car.transform.GetChild(0));
            boy[7].transform.localPosition = Vector2.zero;
            boy[7].transform.Translate(-0.3f, 0, 0);
            // The car moves right at 10 units per second; Update starts phase 21 when boy 7 is
            // within 5 units of tagetStop.
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10f, 0);
            check = 20;
        }
        if (check == 21)
        {
            // Freezing all constraints stops the car where phase 21 began.
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints =
                        RigidbodyConstraints2D.FreezeAll;
            boy[7].CreateIcon();
            yield return new WaitForSeconds(0.1f);
            boy[7].icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            girl.icon.GetComponent<Icon>().Loadicon("loveone");
            yield return new WaitForSeconds(1f);
            boy[7].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);
            boy[7].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);
            boy[7].icon.GetComponent<Icon>().Loadicon("love1");
            boy[7].amin.SetTrigger("walking");
            check = 22;
        }
        if (check == 23)
        {
            // Disabling the Animator freezes boy 7's pose until DelayPlay turns it back on.
            boy[7].amin.enabled = false;
            boy[7].icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1.5f);
            // Reports the end of the opening sequence to Uimanager.instance. Check stays at 23,
            // which is the value DelayPlay needs.
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }

    }
    /// <summary>
    /// Puts a boy on stage: turns him, reactivates his animator object, starts the run animation at
    /// Blend 1 and creates his icon. Callers wait 0.01 s before they use en.icon.
    /// </summary>
    private void RunEnamy(Playerlv3 en )
    {
        en.Turning(90f);
        en.amin.gameObject.SetActive(true);
        en.amin.SetFloat("Blend", 1);
        en.amin.Play("Run 18");
        en.CreateIcon();
    }
    /// <summary>
    /// Starts DelayPlay. It has an effect only when check is already 23, so calling it earlier does
    /// nothing.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        if (check == 23)
        {
            yield return new WaitForSeconds(0.5f);
            boy[7].amin.SetFloat("Blend", 1);
            boy[7].amin.enabled = true;
            // The Animator is re-enabled here, after being frozen in block 23, so the idle trigger
            // below can play.
            yield return new WaitForSeconds(2f);
            boy[7].amin.SetTrigger("idie");
            yield return new WaitForSeconds(1.5f);
            boy[7].icon.GetComponent<Icon>().MakeText("Hey...");
            yield return new WaitForSeconds(1.5f);
            boy[7].icon.GetComponent<Icon>().MakeText("I Have money");
            yield return new WaitForSeconds(1.5f);
            girl.icon.GetComponent<Icon>().Loadicon("love");
            girl.Turning(-90f);
            girl.amin.SetFloat("Blend", 3);
            girl.amin.speed = 1.5f;
            girl.amin.SetTrigger("walking");
            girl.transform.Translate(0, 0.1f, 0);
            // The girl walks for 8 s of scaled time, then her attack state is chosen with the
            // integer check parameter 3.
            yield return new WaitForSeconds(8f);
            girl.amin.speed = 1f;
            girl.amin.SetInteger("check", 3);
            yield return new WaitForSeconds(1f);
            // Fifteen steps of 0.18 lower her by 2.7 units before the hit.
            for (int i = 0; i < 15; i++)
            {
                yield return new WaitForSeconds(0.025f);
                girl.transform.Translate(0, -0.18f, 0);
            }
            SoundManager.instance.hitFight.Play();
            // The die component is switched off before girl.Ondie() runs.
            SoundManager.instance.die.enabled = false ;
            girl.BackPlayerToPosAminXY();
            girl.Ondie();
            // Child 2's position and its -60 degree tilt are set after Ondie.
            girl.transform.GetChild(2).localPosition = new Vector3(0, -1.7f);
            girl.transform.GetChild(2).localEulerAngles = new Vector3(0, 0, -60);
            girl.OnDieFocore2D(new Vector3(-3,0));
            yield return new WaitForSeconds(1f);
            boy[7].icon.GetComponent<Icon>().MakeText("Im Sory...");
            yield return new WaitForSeconds(2f);
            boy[7].icon.GetComponent<Icon>().Loadicon("cuoi");
            boy[7].amin.SetFloat("Blend", 0);
            boy[7].Turning(-90f);
            boy[7].amin.SetTrigger("walking");
            yield return new WaitForSeconds(1.5f);
            boy[7].amin.SetTrigger("sitdown");
            boy[7].GetComponent<CapsuleCollider2D>().enabled = false;
            boy[7].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            // Boy 7 is seated in the car again the same way as in phase 19.
            boy[7].transform.SetParent(car.transform.GetChild(0));
            boy[7].transform.localPosition = Vector2.zero;
            boy[7].transform.Translate(-0.3f, 0, 0);
            // Clearing the FreezeAll from phase 21 lets the car move again. The x scale of -1
            // mirrors it, and the velocity (-10, 0) drives it off to the left.
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints =
                    RigidbodyConstraints2D.None;
            car.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10f, 0);
            boy[7].Turning(90f);
        }

    }
    /// <summary>
    /// Polls each waiting phase and starts the next one. StartCoroutine runs the new block up to
    /// its first yield inside this call, and the later ifs in this method also see the new check in
    /// the same frame. For example, at 15→16 block 16 activates cau at once, and the angle test for
    /// 16 below already runs this frame.
    /// </summary>
    private void Update()
    {
        if (check == 1)
        {
            // Phases 1 to 9 wait for the active boy's animator to cross tagetStop's x.
            if (boy[0].amin.transform.position.x > tagetStop.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 3)
        {
            if (boy[0].amin.transform.position.x > tagetStop.position.x)
            {
                check = 4;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 5)
        {
            if (boy[1].amin.transform.position.x > tagetStop.position.x)
            {
                check = 6;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 7)
        {
            if (boy[2].amin.transform.position.x > tagetStop.position.x)
            {
                check = 8;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 9)
        {
            if (boy[3].amin.transform.position.x > tagetStop.position.x)
            {
                check = 10;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 11)
        {
            dayIk.transform.GetChild(1).position = boy[4].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            // Boy 4 stops 0.3 units short of tagetStop.
            if (boy[4].amin.transform.position.x > tagetStop.position.x - 0.3)
            {
                check = 12; 
                StartCoroutine(DelayStart());
            }
        }
        if (check == 12)
        {
            dayIk.transform.GetChild(1).position = boy[4].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if(check == 13)
        {
            // Moves the rope end at 20 units per second of scaled time. MoveTowards returns the
            // target exactly once it is within reach, so the equality test can succeed.
            dayIk.transform.GetChild(1).position = Vector3.MoveTowards(dayIk.transform.GetChild(1).position, tagetday.position, Time.deltaTime * 20);
            if( dayIk.transform.GetChild(1).position == tagetday.position)
            {
                check = 14;
                StartCoroutine(DelayStart());
            }

        }
        // From phase 13 through 19 the line is redrawn every frame between the two dayIk children.
        if (check == 14 || check == 13 || check == 15 || check == 16 || check == 17 || check == 18 || check == 19)
        {
            dayIk.GetComponent<LineRenderer>().SetPosition(0, dayIk.transform.GetChild(1).position);
            dayIk.GetComponent<LineRenderer>().SetPosition(1, dayIk.transform.GetChild(0).position);
        }
        if (check == 15)
        {
            cauCam.transform.position = boy[5].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            if (boy[5].amin.transform.position.x > tagetStop.position.x - 0.3)
            {
                check = 16;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 16)
        {
            // localEulerAngles gives z in the range 0 to 360, so the test passes only for angles
            // from 0 up to 25 degrees.
            if(cau.transform.localEulerAngles.z < 25)
            {
                check = 17;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 18)
        {
            if (boy[6].amin.transform.position.x > tagetStop.position.x - 0.3)
            {
                check = 19;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 20)
        {
            // Phase 20 triggers 5 units before tagetStop, while the car is still moving at 10
            // units per second.
            if (boy[7].amin.transform.position.x > tagetStop.position.x - 5)
            {
                check = 21;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 22)
        {
            if (boy[7].amin.transform.position.x > tagetStop.position.x)
            {
                check = 23;
                StartCoroutine(DelayStart());
            }
        }
    }
}
