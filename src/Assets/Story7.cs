/*
 * Plays a scripted cutscene as a state machine driven by the integer check. DelayStart and
 * DelayPlay each run one staged block of animation triggers, reparenting, physics changes and
 * icons for the current even value, then set check to the next odd value. Update polls object
 * positions every frame. When a target x is crossed, it moves check to the next even value and
 * restarts the matching coroutine. DelayStart covers stages 0 to 8 and then reports completion to
 * Uimanager. Play continues through DelayPlay for stages 8 and 10, and the last Update branch
 * breaks the byke and car apart.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Story7 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so each newly awoken Story7 replaces the previous reference.
    /// </summary>
    public static Story7 instance;
    public GameObject playerBoy, playerBoyCar, playerGirl, byke, lovePaticCal;
    public Transform tagetByke, tagetWalking, tagetTakeHand, tagetIK;
    public Material mtGirl;
    public GameObject sky, car;
    public Transform tagetCar;
    /// <summary>
    /// Stage counter. At 0, 2, 4, 6 and 8 a coroutine block runs, and at 10 DelayPlay runs while
    /// Update also pins the byke. At 1, 3, 5, 7, 9 and 11 Update waits for a position threshold
    /// before advancing. At 12 no branch matches.
    /// </summary>
    private int check = 0;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // Begins stage 0, since check starts at 0.
        StartCoroutine(DelayStart());
    }


    /// <summary>
    /// Each call runs only the block matching the current check. Blocks are tested in ascending
    /// order, and each block sets check to an odd value, so a single call never falls through into
    /// a later block.
    /// </summary>
    public IEnumerator DelayStart()
    {

        if (check == 0)
        {
            // The first wait comes after isChoose is cleared and before any Playerlv3 members are
            // used.
            Uimanager.instance.isChoose = false;
            yield return new WaitForSeconds(0.1f);
            playerBoy.GetComponent<Playerlv3>().CreateIcon();
            playerGirl.GetComponent<Playerlv3>().CreateIcon();
            playerBoyCar.GetComponent<Playerlv3>().CreateIcon();
            playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.25f);
            // Seats the boy on the byke body (child 0 of byke). Its collider is disabled and its
            // rigidbody made kinematic, so it rides as a child with no physics of its own.
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            playerBoy.GetComponent<Playerlv3>().amin.transform.Rotate(0, -90, 0);
            playerBoy.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoy.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoy.transform.SetParent(byke.transform.GetChild(0));
            playerBoy.transform.localPosition = Vector2.zero;
            playerBoy.transform.localPosition = new Vector3(-0.112f, 0.223f, -0.19f);
            playerBoy.transform.localEulerAngles = new Vector3(0, 0, -5f);
            playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0f);
            playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            // The girl gets the same seated setup on the byke body, plus the mtGirl material on
            // the SkinnedMeshRenderer two levels down.
            playerGirl.GetComponent<Playerlv3>().vay.SetActive(true);
            playerGirl.transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().material = mtGirl;
            playerGirl.transform.SetParent(byke.transform.GetChild(0));
            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerGirl.transform.localPosition = new Vector3(-0.425f, 0.138f, -1.09f);
            yield return new WaitForSeconds(1);
            // After one second, playerBoyCar is seated in the car body (child 0 of car) in the
            // same way.
            playerBoyCar.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
                playerBoyCar.GetComponent<Playerlv3>().amin.transform.Rotate(0, 90, 0);
                playerBoyCar.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyCar.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyCar.transform.SetParent(car.transform.GetChild(0));
                playerBoyCar.transform.localPosition = Vector2.zero;
                playerBoyCar.transform.Translate(-0.3f, 0, 0);
                // Sends the byke body right at 10 units per second. With check 1, Update waits
                // until its x reaches tagetByke.
                byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            check = 1;
        }
        if (check == 2)
        {
            // Stage 2 freezes the byke body in place, then switches both riders to walking at
            // fixed rotations and offsets.
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0f);
            playerBoy.GetComponent<Playerlv3>().transform.localEulerAngles = new Vector3(0, 0, 0);
            playerBoy.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
            playerBoy.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.22f, 0);
            playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("walking");
            playerBoy.GetComponent<Playerlv3>().amin.speed = 0.7f;
            playerGirl.GetComponent<Playerlv3>().transform.localEulerAngles = new Vector3(0, 0, 0);
            playerGirl.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
            playerGirl.GetComponent<Playerlv3>().amin.transform.Translate(-0.8f, -0.22f, 0);
            playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.125f);
            playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("walking");
            // Adds EnamyIK to each animator object with leftHand set to tagetIK. Update moves
            // tagetIK to 0.3 left of and 0.9 above the boy's animator every frame. For example, a
            // boy at (5, 1, 0) puts the target at (4.7, 1.9, 0).
            playerBoy.GetComponent<Playerlv3>().amin.gameObject.AddComponent<EnamyIK>();
            playerBoy.GetComponent<Playerlv3>().amin.GetComponent<EnamyIK>().handValue = 1f;
            playerBoy.GetComponent<Playerlv3>().amin.GetComponent<EnamyIK>().leftHand = tagetIK;
            yield return new WaitForSeconds(0.2f);
            playerGirl.GetComponent<Playerlv3>().amin.gameObject.AddComponent<EnamyIK>();
            playerGirl.GetComponent<Playerlv3>().amin.GetComponent<EnamyIK>().handValue = 1f;
            playerGirl.GetComponent<Playerlv3>().amin.GetComponent<EnamyIK>().leftHand = tagetIK;
            // Looping is set before Play, which starts two seconds later together with the sky
            // Animator. Check 3 then waits for the boy animator's first child to reach
            // tagetWalking.
            SoundManager.instance.sadLoveStory.loop = true;
            yield return new WaitForSeconds(2);
            SoundManager.instance.sadLoveStory.Play();
            sky.GetComponent<Animator>().enabled = true;
            check = 3;
        }
        if (check == 4)
        {
            // Stage 4 turns off both IK components before both characters switch to sitting and
            // turn to 180 degrees.
            playerGirl.GetComponent<Playerlv3>().amin.GetComponent<EnamyIK>().enabled = false;
            playerBoy.GetComponent<Playerlv3>().amin.GetComponent<EnamyIK>().enabled = false;
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            playerBoy.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            playerBoy.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.2f, 0);
            playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0f);
            playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            playerGirl.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            playerGirl.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.2f, 0.38f);
            yield return new WaitForSeconds(3);
            // Tilts the girl by 11 and the boy by -8 degrees around z. The opposite rotations
            // after the car pass undo this, so the two pairs must stay matched.
            playerGirl.GetComponent<Playerlv3>().amin.transform.Rotate(0, 0, 11);
            playerBoy.GetComponent<Playerlv3>().amin.transform.Rotate(0, 0, -8);
            lovePaticCal.SetActive(true);
            yield return new WaitForSeconds(12);
            sky.SetActive(false);
            SoundManager.instance.sadLoveStory.Stop();
            // A localScale.x of -1 mirrors the car body while it drives right at 6.
            car.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(6, 0);
            yield return new WaitForSeconds(2);
            lovePaticCal.SetActive(false);
            playerGirl.GetComponent<Playerlv3>().amin.transform.Rotate(0, 0, -11);
            playerBoy.GetComponent<Playerlv3>().amin.transform.Rotate(0, 0, 8);
            playerGirl.GetComponent<Playerlv3>().amin.transform.Translate(0.1f, 0, 0);
            yield return new WaitForSeconds(1);
            // A timed exchange of icons between girl and boy, with each key passed to
            // Icon.Loadicon.
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(2);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(1.5f);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("xe");
            yield return new WaitForSeconds(1.5f);
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("nomoney");
            yield return new WaitForSeconds(1.5f);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("buon");
            // Restores the car's facing and drives it left at 10. Check 5 waits until its x is at
            // or left of tagetCar.
            car.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);

            check = 5;
        }
        if (check == 6)
        {
            // Stage 6 stops the car with FreezeAll, plays an icon exchange, and then sends the
            // girl walking. Check 7 waits until her animator reaches tagetCar's x.
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyCar.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1.5f);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("het");
            playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.125f);
            playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("walking");
            playerGirl.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
            check = 7;
        }
        if (check == 8)
        {
            // Stage 8 seats the girl in the car body with her collider off and a kinematic
            // rigidbody, then reports completion. Check stays 8, the value DelayPlay requires.
            playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            playerGirl.GetComponent<Playerlv3>().amin.transform.Rotate(0, 180, 0);
            playerGirl.GetComponent<Playerlv3>().amin.transform.localPosition = Vector3.zero;
            playerGirl.GetComponent<Playerlv3>().amin.transform.Translate(0.5f, -0.5f, 0);
            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerGirl.transform.SetParent(car.transform.GetChild(0));
            playerGirl.transform.localPosition = Vector2.zero;
            Uimanager.instance.OnOnCompleteStartStory();
    }
}
    /// <summary>
    /// Has an effect only when check is 8 or 10. At any other value DelayPlay matches no block and
    /// ends at once.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    /// <summary>
    /// Runs stage 8 when started by Play and stage 10 when started from Update. Each stage is a
    /// separate coroutine started after check changes.
    /// </summary>
    IEnumerator DelayPlay()
    {
        if (check == 8)
        {
            // Unfreezes and mirrors the car, drives it right at 10 with its AudioSource playing,
            // then reverses it at 15 to the left.
            yield return new WaitForSeconds(2);
            car.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            car.GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(2);
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("buon");
            yield return new WaitForSeconds(2);
            car.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-15, 0);
            yield return new WaitForSeconds(0.5f);
            playerBoy.GetComponent<Playerlv3>().amin.transform.Rotate(0, 90, 0);
            playerBoy.GetComponent<Playerlv3>().amin.transform.Translate(0, 0.22f, 0);
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("run");
            playerBoy.GetComponent<Playerlv3>().amin.speed = 1f;
            // Detaches the running boy from the byke. Check 9 then waits until his animator's
            // first child is at or left of the byke body's x.
            playerBoy.transform.SetParent(null);
            check = 9;
        }
        // While check is 10, Update pins the byke body to tagetTakeHand every frame, so the byke
        // follows that point during the "nem" animation.
        if (check == 10)
        {
            playerBoy.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("nem");
            playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 1f);
            yield return new WaitForSeconds(1);
            // Check must leave 10 before the byke is given velocity. Otherwise Update would keep
            // snapping it back to tagetTakeHand and cancel the launch at (25, 4).
            check = 11;
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(25, 4);
            yield return new WaitForSeconds(2);
            playerBoy.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, -90, 0);
            playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.25f);
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("walking");
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Each branch advances check before starting the coroutine, so the same threshold cannot
        // fire again on the next frame.
        if (check == 1)
        {
            if (byke.transform.GetChild(0).position.x >= tagetByke.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 3)
        {
            if (playerBoy.GetComponent<Playerlv3>().amin.transform.GetChild(0).position.x >= tagetWalking.position.x)
            {
                check = 4;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 5)
        {
            if (car.transform.GetChild(0).position.x <= tagetCar.position.x)
            {
                check = 6;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 7)
        {
            if (playerGirl.GetComponent<Playerlv3>().amin.transform.position.x >= tagetCar.position.x)
            {
                check = 8;
                // Reaching check 8 starts DelayStart's final block.
                Debug.Log("cccccxx");
                StartCoroutine(DelayStart());
            }
        }
        if (check == 9)
        {
            if (playerBoy.GetComponent<Playerlv3>().amin.transform.GetChild(0).position.x <= byke.transform.GetChild(0).position.x)
            {
                check = 10;
                // Starts DelayPlay's stage 10 block.
                StartCoroutine(DelayPlay());
            }
        }
        if (check == 10)
        {
            byke.transform.GetChild(0).position = tagetTakeHand.position;
        }
        if (check == 11)
        {
            // Fires once the byke body is within one unit left of the car body or beyond it. For
            // example, with the car at x = 20, it fires when the byke reaches x = 19.
            if (byke.transform.GetChild(0).position.x >= car.transform.GetChild(0).position.x - 1f)
            {
                check = 12;
                // Disabling the four wheel joints lets the wheels separate from both bodies.
                byke.transform.GetChild(0).GetChild(0).GetComponent<WheelJoint2D>().enabled = false;
                byke.transform.GetChild(0).GetChild(1).GetComponent<WheelJoint2D>().enabled = false;
                car.transform.GetChild(0).GetChild(1).GetComponent<WheelJoint2D>().enabled = false;
                car.transform.GetChild(0).GetChild(0).GetComponent<WheelJoint2D>().enabled = false;
                // Detaching reindexes the remaining children. The two GetChild(2) calls detach the
                // children at indices 2 and 3, and then indices 1 and 0 are detached. The
                // descending order keeps every index valid.
                car.transform.GetChild(0).GetChild(2).SetParent(null);
                car.transform.GetChild(0).GetChild(2).SetParent(null);
                car.transform.GetChild(0).GetChild(1).SetParent(null);
                car.transform.GetChild(0).GetChild(0).SetParent(null);
                // Calls No on the TNT component of byke body child 2, then shifts that child and
                // detaches it.
                byke.transform.GetChild(0).GetChild(2).GetComponent<TNT>().No();
                byke.transform.GetChild(0).GetChild(2).Translate(0.3f, -1.5f, 0);
                byke.transform.GetChild(0).GetChild(2).SetParent(null);
                playerBoyCar.GetComponent<CapsuleCollider2D>().enabled = true;
                // Invoke finds DelayFix by name, so renaming that method breaks this call without
                // any compile error.
                Invoke("DelayFix", 0.1f);
            }
        }
        // Runs every frame in every stage, keeping the IK target ahead of and above the boy.
        tagetIK.position = new Vector3(playerBoy.GetComponent<Playerlv3>().amin.transform.position.x - 0.3f, playerBoy.GetComponent<Playerlv3>().amin.transform.position.y + 0.9f, playerBoy.GetComponent<Playerlv3>().amin.transform.position.z);
    }
    /// <summary>
    /// Runs 0.1 s after the crash. It re-enables the girl's collider and shifts her 0.5 left and
    /// 0.5 up in her local space.
    /// </summary>
    private void DelayFix()
    {
        playerGirl.GetComponent<CapsuleCollider2D>().enabled = true;
        playerGirl.transform.Translate(-0.5f, 0.5f, 0);
    }
}
