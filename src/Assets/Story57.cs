/*
 * Plays a scripted cutscene as a chain of numbered stages held in the counter check. Each frame,
 * Update tests the one condition for the current stage, such as a character, vehicle or the camera
 * crossing an x position. When it fires, Update moves check on and often starts DelayStart, which
 * runs that stage's timed actions and may move check on again. Vehicles are steered through the
 * Rigidbody2D on the first child of byke, moto and car. Play, called from outside, starts
 * DelayPlay, which does anything only when check is 20.
 */
using UnityEngine;
using System.Collections;

public class Story57 : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it is only valid after this component has started.
    /// </summary>
    public static Story57 instance;
    /// <summary>
    /// Stage counter shared by Update, DelayStart and DelayPlay; every assignment in this class
    /// raises it, running from 0 up to 21.
    /// </summary>
    int check;
    public Playerlv3 playerGirl;
    public Playerlv3 playerBoyWalk;
    public Playerlv3 playerBoyByke;

    public Playerlv3 playerBoyMoto;

    public Playerlv3 playerBoyCar;
    /// <summary>
    /// Shared hand target: stage 0 gives the walking boy's left hand and the girl's right hand this
    /// same transform, and Update moves it while check is below 4.
    /// </summary>
    public Transform tagetIK;


    /// <summary>
    /// Checkpoints compared only on x: the camera pans only after the watched character passes one
    /// of them.
    /// </summary>
    public Transform camCheck1;
    public Transform camCheck2;
    public Transform camCheck3;

    public Transform camCheck4;
    public Transform camCheck5;

    public GameObject byke;
    public GameObject moto;
    public GameObject car;
    public GameObject cau;
    /// <summary>
    /// Arrival marks for the vehicles driving in leftward; Update compares each vehicle's first
    /// child against them with &lt;=.
    /// </summary>
    public Transform tagetByke;
    public Transform tagetMoto;
    public Transform tagetCar;

    void Start()
    {

        // Assigned before the first DelayStart run, which happens while check is still 0.
        instance = this;

        StartCoroutine(DelayStart());

    }

    public IEnumerator DelayStart()
    {
        // Each block that changes check sets a value that no later block tests, so one run of this
        // coroutine carries out at most one stage's block.
        if (check == 0)
        {
            playerGirl.IsGirl(true);
            playerGirl.OnWaking(true);
            playerBoyWalk.OnWaking(true);

            // IK is added at runtime to both walking characters' animator objects, with full hand
            // weight, so their hands reach for tagetIK. Stage 3 destroys these components.
            playerBoyWalk.amin.gameObject.AddComponent<EnamyIK>();
            playerBoyWalk.amin.GetComponent<EnamyIK>().handValue = 1;
            playerBoyWalk.amin.GetComponent<EnamyIK>().leftHand = tagetIK;
            playerGirl.amin.gameObject.AddComponent<EnamyIK>();
            playerGirl.amin.GetComponent<EnamyIK>().handValue = 1.0f;
            playerGirl.amin.GetComponent<EnamyIK>().rightHand = tagetIK;
            SoundManager.instance.sadLoveStory.loop = true;
            SoundManager.instance.sadLoveStory.Play();
            yield return new WaitForSeconds(0.1f);
            // Each rider's Playerlv3 root is parented to its vehicle's first child. Its collider
            // is turned off and its body made kinematic, so the rider moves with the vehicle
            // instead of under physics. The localPosition line that follows overwrites the zero
            // set just before it.
            playerBoyByke.amin.SetFloat("Blend", 0.25f);
            playerBoyByke.amin.SetTrigger("sitdown");
            playerBoyByke.amin.transform.Rotate(0, -90, 0);

            playerBoyByke.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyByke.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyByke.transform.SetParent(byke.transform.GetChild(0));
            playerBoyByke.transform.localPosition = Vector2.zero;
            playerBoyByke.transform.localPosition = new Vector3(-0.112f, 0.223f, -0.19f);
            playerBoyByke.transform.localEulerAngles = new Vector3(0, 0, -5);


            playerBoyMoto.amin.SetFloat("Blend", 0.25f);
            playerBoyMoto.amin.SetTrigger("sitdown");
            playerBoyMoto.amin.transform.Rotate(0, -90, 0);

            playerBoyMoto.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyMoto.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyMoto.transform.SetParent(moto.transform.GetChild(0));
            playerBoyMoto.transform.localPosition = Vector2.zero;
            playerBoyMoto.transform.localPosition = new Vector3(0.26f, 0.137f, -0.19f);
            playerBoyMoto.transform.localEulerAngles = new Vector3(0, 0, -5);

            playerBoyCar.amin.SetTrigger("sitdown");
            // Unlike the bike and moto riders, the car driver is turned with Turning and nudged
            // along local x with Translate instead of being given a fixed local position.
            playerBoyCar.Turning(90);
            playerBoyCar.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyCar.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyCar.transform.SetParent(car.transform.GetChild(0));
            playerBoyCar.transform.localPosition = Vector2.zero;
            playerBoyCar.transform.Translate(-0.3f, 0, 0);
        }


        if (check == 3)
        {

            // Freezing the bike holds it where Update stopped polling it at tagetByke.
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            // The animators stay off while the icons appear and are turned back on only after the
            // hand IK components are destroyed.
            playerGirl.amin.enabled = false;
            playerBoyWalk.amin.enabled = false;
            // CreateIcon runs before the one-second wait and Loadicon after it; the later stages
            // rely on the icon objects made here.
            playerBoyByke.CreateIcon();
            yield return new WaitForSeconds(1);
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("love");

            playerGirl.CreateIcon();
            playerBoyWalk.CreateIcon();
            yield return new WaitForSeconds(1);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("het");

            Destroy(playerGirl.amin.GetComponent<EnamyIK>());
            Destroy(playerBoyWalk.amin.GetComponent<EnamyIK>());


            playerGirl.amin.enabled = true;
            playerBoyWalk.amin.enabled = true;

            playerBoyWalk.amin.SetTrigger("idie");
            // Stage 4 hands control back to Update, which waits for the girl to walk past the
            // bike.
            check = 4;
        }
        if (check == 5)
        {

            playerGirl.amin.SetFloat("Blend", 0);
            playerGirl.amin.SetTrigger("sitdown");
            // Only the girl's animator transform is reparented onto the bike. Her Playerlv3 root,
            // with its collider off and body kinematic, stays behind; stages 7 and 12 later detach
            // that same animator transform.
            playerGirl.amin.transform.SetParent(byke.transform.GetChild(0));

            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;

            playerGirl.Turning(180);
            playerGirl.amin.transform.localPosition = new Vector3(-0.7f, -0.49f, -1.09f);
            yield return new WaitForSeconds(1);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("buon");
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyWalk.amin.SetFloat("Blend", 4);
            // The bike is unfrozen, its first child's x scale is set to -1, and it is pushed right
            // at 10 units per second. Update stage 5 then pans the camera once the bike rider
            // passes camCheck2.
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            byke.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
        }

        if (check == 7)
        {

            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyMoto.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("love");

            yield return new WaitForSeconds(1);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1);
            // The girl gets off the bike: she is unparented, dropped 0.2 units and set walking.
            // Update stage 8 waits for her to pass the moto.
            playerGirl.amin.transform.SetParent(null);
            playerGirl.amin.transform.Translate(new Vector3(0, -0.2f, 0));
            playerGirl.OnWaking(true);

            check = 8;
        }

        if (check == 9)
        {

            playerGirl.amin.SetFloat("Blend", 0);
            playerGirl.amin.SetTrigger("sitdown");
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("buon");
            // Same boarding steps as stage 5 but on the moto. Her collider and body were already
            // changed in stage 5, so they are not touched again.
            playerGirl.amin.transform.SetParent(moto.transform.GetChild(0));

            playerGirl.Turning(180);
            playerGirl.amin.transform.localPosition = new Vector3(-0.47f, -0.49f, -1.09f);
            yield return new WaitForSeconds(1);

            playerGirl.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("0");
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            check = 10;
        }
        if (check == 11)
        {
            // Update starts polling the car in stage 11 at once, but the car gets its leftward
            // velocity of -10 only after this two-second wait.
            yield return new WaitForSeconds(2);
            car.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
        }
        if (check == 12)
        {

            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyCar.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            playerBoyCar.icon.GetComponent<Icon>().Loadicon("love");

            yield return new WaitForSeconds(1);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1);
            playerGirl.amin.transform.SetParent(null);
            playerGirl.amin.transform.Translate(new Vector3(0, -0.2f, 0));
            playerGirl.OnWaking(true);

            check = 13;
        }

        if (check == 14)
        {
            playerGirl.amin.SetTrigger("sitdown");
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("buon");
            playerGirl.Turning(-90);
            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            // For the car, the animator transform gets a fixed local offset, and the girl is
            // turned by -90 instead of 180.
            playerGirl.amin.transform.SetParent(car.transform.GetChild(0));
            playerGirl.amin.transform.localPosition = Vector2.zero;
            playerGirl.amin.transform.localPosition = new Vector3(0.5f, -0.51f, 0.5f);

            yield return new WaitForSeconds(1);
            // Uses the AudioSource on the car root as it drives off at 10 units per second.
            car.GetComponent<AudioSource>().Play();
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyCar.icon.GetComponent<Icon>().Loadicon("0");

            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            car.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            check = 15;



        }
        if (check == 18)
        {
            // Adding a Rigidbody2D gives the first two children of cau a dynamic body under
            // gravity, so they start to fall. The car is frozen 0.62 seconds later.
            cau.transform.GetChild(0).gameObject.AddComponent<Rigidbody2D>();
            cau.transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            yield return new WaitForSeconds(0.62f);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            // The car driver's death calls are made while his car is frozen at the cau.
            playerBoyCar.Ondie();
            playerBoyCar.ShowDP3D();
            playerBoyCar.OnDieFocore3D(new Vector3(3, 0, 0));
            yield return new WaitForSeconds(1);

            playerGirl.Turning(90);
            playerGirl.amin.SetTrigger("idie");
            yield return new WaitForSeconds(1);
            playerGirl.amin.SetFloat("Blend", 0.14f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("help");

            // The three following characters are placed behind the cau so they arrive in turn. The
            // walker starts at cau x - 25 and stops at - 11 (14 units), the bike goes from - 22 to
            // - 8 (14 units), and the moto from - 15 to - 6 (9 units). All three stopping points
            // are checked in Update stage 19.
            playerBoyWalk.amin.transform.position = new Vector3(cau.transform.position.x - 25, playerBoyWalk.transform.GetChild(0).position.y, moto.transform.GetChild(0).position.z);
            playerBoyWalk.amin.SetFloat("Blend", 0);
            playerBoyWalk.OnWaking(true);
            byke.transform.GetChild(0).position = new Vector3(cau.transform.position.x - 22, byke.transform.GetChild(0).position.y, moto.transform.GetChild(0).position.z);
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            byke.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);


            moto.transform.GetChild(0).position = new Vector3(cau.transform.position.x - 15, moto.transform.GetChild(0).position.y, moto.transform.GetChild(0).position.z);
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            check = 19;
        }
        // Stage 20 is reached from Update once the walker arrives. After one second, Uimanager is
        // told the story's opening is complete.
        if (check == 20)
        {

            yield return new WaitForSeconds(1);
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0);

    }

    /// <summary>
    /// Entry point for the scene's second part; it has an effect only once check is 20.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());

    }

    public IEnumerator DelayPlay()
    {
        // check becomes 21 only after the first one-second wait.
        if (check == 20)
        {
            yield return new WaitForSeconds(1);
            check = 21;
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("tuc");
            playerBoyMoto.transform.SetParent(null);
            playerBoyMoto.amin.SetTrigger("idie");
            // The moto rider leaves his moto: he is unparented, set idle, shifted left and down,
            // and half a second later plays push with the animator at 8 times speed.
            playerBoyMoto.transform.Translate(-0.5f, -0.1f, 0);
            yield return new WaitForSeconds(0.5f);
            playerBoyMoto.amin.speed = 8;
            playerBoyMoto.amin.SetTrigger("push");
            playerBoyMoto.amin.SetFloat("Blend", 0);
            yield return new WaitForSeconds(0.3f);
            // 0.3 seconds into the push, the moto is unfrozen and launched right at 20 units per
            // second, double the speed used elsewhere. After another 0.3 seconds the animator
            // speed goes back to 1.
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(20, 0);
            yield return new WaitForSeconds(0.3f);
            playerBoyMoto.amin.speed = 1;
            yield return new WaitForSeconds(0.3f);
            SoundManager.instance.hitFight.Play();
            // With the hit sound, the car frozen at the cau is released and the girl dies.
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            playerGirl.Ondie();
            yield return new WaitForSeconds(1);
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("cuoi");
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("cuoi");
            // Resets the moto rider's local rotation, which is world rotation here because he was
            // unparented above.
            playerBoyMoto.transform.localEulerAngles = new Vector3(0, 0, 0);
            playerBoyMoto.OnWaking(false);
            yield return new WaitForSeconds(2);
            // The bike is unfrozen, its first child's x scale set to 1, and it is sent left at
            // -10.
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            byke.transform.GetChild(0).localScale = new Vector3(1, 1, 1);

            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
            yield return new WaitForSeconds(1);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1.5f);

            playerBoyWalk.OnWaking(false);
        }
        yield return new WaitForSeconds(0);
    }
    /// <summary>
    /// The ifs run in ascending stage order, so a stage set early in a frame can act in that same
    /// frame. For example, when check goes from 0 to 1, the camera pan under check == 1 already
    /// moves the camera on that frame.
    /// </summary>
    void Update()
    {
        if (check < 4)
        {
            // Places the hand target 0.3 left of and 0.9 above the walking boy's animator, with
            // the same z. This holds both characters' hands at that point until the IK is removed
            // in stage 3.
            tagetIK.position = new Vector3(playerBoyWalk.amin.transform.position.x - 0.3f, playerBoyWalk.amin.transform.position.y + 0.9f, playerBoyWalk.amin.transform.position.z);
        }

        if (check == 0)
        {
            if (playerBoyWalk.amin.transform.position.x > camCheck1.position.x)
            {
                check = 1;
            }
        }
        if (check == 1)
        {
            // Pans the camera at 50 units per second whatever the frame rate: at 60 fps that is
            // about 0.83 units a frame, so it reaches x 20 within the next few dozen frames.
            CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));

            if (CameraManager.instance.transform.position.x > 20)
            {
                // In this stage the byke root is flipped, while later stages set the first child's
                // scale. The first child's velocity of -10 then drives it toward tagetByke.
                byke.transform.localScale = new Vector3(-1, 1, 1);
                byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
                check = 2;
            }
        }
        if (check == 2)
        {
            // Uses <= because the bike approaches from the right, moving left.
            if (byke.transform.GetChild(0).position.x <= tagetByke.position.x)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 4)
        {
            if (playerGirl.amin.transform.position.x > byke.transform.GetChild(0).position.x)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 5)
        {
            // Stage 5 pans the camera only while the bike rider is past camCheck2. It moves to
            // stage 6 when the camera passes x 50 and the moto is sent in leftward.
            if (playerBoyByke.amin.transform.position.x > camCheck2.position.x)
            {

                CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));

                if (CameraManager.instance.transform.position.x > 50)
                {
                    moto.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
                    moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
                    check = 6;
                }
            }
        }
        if (check == 6)
        {
            if (moto.transform.GetChild(0).position.x <= tagetMoto.position.x)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }

        }
        if (check == 8)
        {
            if (playerGirl.amin.transform.position.x > moto.transform.GetChild(0).position.x)
            {
                check = 9;
                StartCoroutine(DelayStart());
            }
        }


        if (check == 10)
        {
            CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));

            // When the camera passes x 70, the change to stage 11 and the DelayStart run happen
            // together; that run waits two seconds before sending the car.
            if (CameraManager.instance.transform.position.x > 70)
            {
                check = 11;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 11)
        {
            if (car.transform.GetChild(0).position.x <= tagetCar.position.x)
            {

                check = 12;
                StartCoroutine(DelayStart());
            }

        }

        if (check == 13)
        {
            if (playerGirl.amin.transform.position.x > car.transform.GetChild(0).position.x)
            {
                check = 14;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 15)
        {

            // Stages 15 and 16 are two more camera pans, to x 90 and then x 120, each gated on the
            // car driver passing a checkpoint. No coroutine is started for them.
            if (playerBoyCar.amin.transform.position.x > camCheck4.position.x)
            {

                CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));

                if (CameraManager.instance.transform.position.x > 90)
                {
                    check = 16;
                }
            }
        }
        if (check == 16)
        {
            if (playerBoyCar.amin.transform.position.x > camCheck5.position.x)
            {

                CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));

                if (CameraManager.instance.transform.position.x > 120)
                {
                    check = 17;
                }
            }

        }
        if (check == 17)
        {
            // Fires when the car driver comes within 3 units of the cau's x; stage 18 then runs
            // its coroutine.
            if (playerBoyCar.amin.transform.position.x > cau.transform.position.x - 3)
            {

                check = 18;
                StartCoroutine(DelayStart());

            }


        }
        if (check == 19)
        {

            // These freeze checks run every frame during stage 19 and set the same constraint
            // again once reached. Only the walker's arrival at cau x - 11 ends the stage, so the
            // bike and moto are expected to stop first.
            if (byke.transform.GetChild(0).position.x >= cau.transform.position.x - 8)
            {

                byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;

            }


            if (moto.transform.GetChild(0).position.x >= cau.transform.position.x - 6)
            {

                moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            }


            if (playerBoyWalk.amin.transform.GetChild(0).position.x >= cau.transform.position.x - 11)
            {
                // Sets check to 20 before starting DelayStart, so that run takes the stage 20
                // block and later lets DelayPlay act.
                playerBoyWalk.amin.SetTrigger("idie");
                check = 20;

                StartCoroutine(DelayStart());

            }
        }
    }
}
