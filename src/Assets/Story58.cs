/*
 * Runs a scripted cutscene as a chain of numbered stages kept in the shared field `check`. Update
 * polls positions every frame (characters, vehicles, the camera). When a threshold is crossed it
 * raises `check` and starts DelayStart or DelayPlay. Those coroutines run the timed animation,
 * icon and physics steps for that stage, and many of them raise `check` again at the end.
 * DelayStart covers stages 0 to 20 and DelayPlay covers 20 to 29. Update's tests are separate ifs
 * in rising order, so a stage set by an earlier test is acted on by a later test in the same
 * frame.
 */
using UnityEngine;
using System.Collections;

public class Story58 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is only valid once this component's Start has run.
    /// </summary>
    public static Story58 instance;
    /// <summary>
    /// Stage counter that Update, DelayStart and DelayPlay all read and write. It starts at 0, and
    /// each stage's block only runs while it holds that exact value.
    /// </summary>
    int check;
    public Playerlv3 playerGirl;
    public Playerlv3 playerBoyWalk;
    public Playerlv3 playerBoyByke;
    public Playerlv3 playerBoyMoto;
    public Playerlv3 playerBoyCar;
    public Playerlv3 playerBoyTau;
    /// <summary>
    /// Shared hand target. Stage 0 points the walking boy's left hand and the girl's right hand at
    /// it, and Update keeps it next to the walking boy while `check` is below 4.
    /// </summary>
    public Transform tagetIK;
    /// <summary>
    /// Once the actor named in each test passes these markers' x, Update starts moving the camera.
    /// </summary>
    public Transform camCheck1;
    public Transform camCheck2;
    public Transform camCheck3;
    public Transform camCheck4;
    public Transform camCheck5;
    /// <summary>
    /// Stage 25 ends once this marker's x is greater than the girl's x.
    /// </summary>
    public Transform stopCheck;
    /// <summary>
    /// Stage 26 ends once `tau` has moved left past this marker's x.
    /// </summary>
    public Transform tauCheck;
    public GameObject byke;
    public GameObject moto;
    public GameObject car;
    public GameObject cau;
    public GameObject tau;
    /// <summary>
    /// Arrival markers: a vehicle driving left is caught when its first child reaches or passes the
    /// matching marker's x.
    /// </summary>
    public Transform tagetByke;
    public Transform tagetMoto;
    public Transform tagetCar;
    /// <summary>
    /// Its first two children are moved to hand bones and to the car from stage 20 onward.
    /// </summary>
    public GameObject day;

    private void Start()
    {
        // Set before the coroutine starts so that other scripts can reach this component during
        // the first stage.
        instance = this;
        StartCoroutine(DelayStart());
    }
    /// <summary>
    /// Each call runs only the block whose stage matches `check` when that block is reached, so
    /// Update restarts this same coroutine once per stage.
    /// </summary>
    public IEnumerator DelayStart()
    {
        // Stage 0 sets up the scene. Hand IK joins the walking pair, and the byke, moto and car
        // riders are seated on their vehicles.
        if (check == 0)
        {
            playerGirl.IsGirl(true);
            playerGirl.OnWaking(true);

            playerBoyWalk.OnWaking(true);
            // Each IK component is added and then looked up again with GetComponent. This works
            // because each animator object receives only one here.
            playerBoyWalk.amin.gameObject.AddComponent<EnamyIK>();
            playerBoyWalk.amin.GetComponent<EnamyIK>().handValue = 1.0f;
            playerBoyWalk.amin.GetComponent<EnamyIK>().leftHand = tagetIK;
            playerGirl.amin.gameObject.AddComponent<EnamyIK>();
            playerGirl.amin.GetComponent<EnamyIK>().handValue = 1.0f;
            playerGirl.amin.GetComponent<EnamyIK>().rightHand = tagetIK;


            SoundManager.instance.sadLoveStory.loop = true;
            SoundManager.instance.sadLoveStory.Play();


            // The short wait lets the first frame pass before the animators get triggers and the
            // riders are reparented.
            yield return new WaitForSeconds(0.1f);
            // Scales all later scaled time. Every WaitForSeconds and every Time.deltaTime movement
            // below runs 1.5 times faster, so a 1.0 s wait lasts about 0.67 s of real time.
            Time.timeScale = 1.5f;
            playerBoyByke.amin.SetFloat("Blend", 0.25f);
            playerBoyByke.amin.SetTrigger("sitdown");

            // The rider is turned sideways and made kinematic with no collider, so it is carried
            // by the vehicle's first child instead of simulating on its own.
            playerBoyByke.amin.transform.Rotate(0.0f, -90f, 0.0f);
            playerBoyByke.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyByke.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            // Seated riders follow their vehicle's first child, which is the object that later
            // gets velocity and constraints.
            playerBoyByke.transform.SetParent(byke.transform.GetChild(0));
            playerBoyByke.transform.localPosition = Vector2.zero;
            playerBoyByke.transform.localPosition = new Vector3(-0.112f, 0.223f, -0.19f);
            playerBoyByke.transform.localEulerAngles = new Vector3(0.0f, 0.0f, -5f);


            playerBoyMoto.amin.SetFloat("Blend", 0.25f);
            playerBoyMoto.amin.SetTrigger("sitdown");

            playerBoyMoto.amin.transform.Rotate(0.0f, -90f, 0.0f);
            playerBoyMoto.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyMoto.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyMoto.transform.SetParent(moto.transform.GetChild(0));
            playerBoyMoto.transform.localPosition = Vector2.zero;
            playerBoyMoto.transform.localPosition = new Vector3(0.26f, 0.137f, -0.19f);
            playerBoyMoto.transform.localEulerAngles = new Vector3(0.0f, 0.0f, -5f);

            // The car rider is turned through Turning and then shifted 0.3 units along its own x,
            // instead of being given a fixed local position.
            playerBoyCar.amin.SetTrigger("sitdown");
            playerBoyCar.Turning(90.0f);
            playerBoyCar.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyCar.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyCar.transform.SetParent(car.transform.GetChild(0));
            playerBoyCar.transform.localPosition = Vector2.zero;
            playerBoyCar.transform.Translate(-0.3f, 0.0f, 0.0f);



        }


        // Stage 3 is reached when byke arrives at tagetByke. It shows the reaction icons, removes
        // the hand IK and ends at stage 4, where Update waits for the girl to pass the byke.
        if (check == 3)
        {
            // FreezeAll stops the byke's first child exactly where it arrived, keeping its
            // leftward velocity from carrying it further.
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            // The two animators are disabled during the icon waits and re-enabled only after their
            // IK components are destroyed.
            playerGirl.amin.enabled = false;
            playerBoyWalk.amin.enabled = false;

            playerBoyByke.CreateIcon();
            yield return new WaitForSeconds(1.0f);
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("love");

            playerGirl.CreateIcon();
            playerBoyWalk.CreateIcon();
            yield return new WaitForSeconds(1.0f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");

            yield return new WaitForSeconds(1.0f);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("het");

            // The IK is removed before Update stops moving tagetIK at stage 4, so no hand is left
            // pointing at a frozen target.
            Destroy(playerGirl.amin.GetComponent<EnamyIK>());
            Destroy(playerBoyWalk.amin.GetComponent<EnamyIK>());
            playerGirl.amin.enabled = true;
            playerBoyWalk.amin.enabled = true;
            playerBoyWalk.amin.SetTrigger("idie");
            check = 4;
        }
        // Stage 5 seats the girl behind the byke rider and sends the byke right at 10 units per
        // second. `check` is left at 5 so that Update can follow the byke with the camera.
        if (check == 5)
        {
            playerGirl.amin.SetFloat("Blend", 0.0f);
            playerGirl.amin.SetTrigger("sitdown");

            // Only the girl's animator object is parented to the byke, so her Playerlv3 root stays
            // where it is while the visible body rides along.
            playerGirl.amin.transform.SetParent(byke.transform.GetChild(0));
            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerGirl.Turning(180f);
            playerGirl.amin.transform.localPosition = new Vector3(-0.7f,-0.49f,-1.09f);
            yield return new WaitForSeconds(1.0f);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("buon");
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");

            playerBoyByke.icon.GetComponent<Icon>().Loadicon("0");
            // Blend is set to 4.0 here and again in stage 27.
            playerBoyWalk.amin.SetFloat("Blend", 4.0f);
            // The constraints must be released before the velocity is set, or the frozen body
            // would not move. The scale flip turns the vehicle to face right.
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            byke.transform.GetChild(0).localScale = new Vector3(-1.0f, 1.0f, 1.0f);
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10.0f,0.0f);


        }


        // Stage 7 repeats stage 3 for the moto. Both vehicles are frozen, icons play, and the girl
        // is unparented, lowered 0.2 and made to walk. The block ends at stage 8.
        if (check == 7)
        {
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyMoto.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.0f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.0f);
            // SetParent(null) keeps her world position, so the 0.2 drop happens from where she sat
            // on the byke.
            playerGirl.amin.transform.SetParent(null);
            playerGirl.amin.transform.Translate(new Vector3(0.0f, -0.2f, 0.0f));
            playerGirl.OnWaking(true);
            check = 8;
        }
        // Stage 9 moves the girl onto the moto, mirroring stage 5, and this time raises `check` to
        // 10 itself.
        if (check == 9)
        {
            playerGirl.amin.SetFloat("Blend", 0.0f);
            playerGirl.amin.SetTrigger("sitdown");
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("buon");

            // The local offset is applied after parenting, so it is measured from the moto's first
            // child.
            playerGirl.amin.transform.SetParent(moto.transform.GetChild(0));
            playerGirl.Turning(180f);
            playerGirl.amin.transform.localPosition = new Vector3(-0.47f, -0.49f, -1.09f);
            yield return new WaitForSeconds(1.0f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");

            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("0");
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).localScale = new Vector3(1.0f, 1.0f, 1.0f);
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10.0f, 0.0f);
            check = 10;
        }
        // Stage 11 waits 2 s and then sends the car's first child left. Update is already watching
        // for it to reach tagetCar, which leads to stage 12.
        if (check == 11)
        {
            yield return new WaitForSeconds(2.0f);
            car.transform.GetChild(0).localScale = new Vector3(-1.0f, 1.0f, 1.0f);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10.0f, 0.0f);
        }
        // Stage 12 freezes the moto and the car, plays the car rider's and the girl's icons, and
        // sets the girl walking. This is the same pattern as stages 3 and 7.
        if (check == 12)
        {
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyCar.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            playerBoyCar.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.0f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.0f);
            playerGirl.amin.transform.SetParent(null);
            playerGirl.amin.transform.Translate(new Vector3(0.0f, -0.2f, 0.0f));
            playerGirl.OnWaking(true);
            check = 13;

        }
        // Stage 14 seats the girl in the car, starts the car's AudioSource and drives the car
        // right. The block ends at stage 15.
        if (check == 14)
        {
            playerGirl.amin.SetTrigger("sitdown");
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("buon");
            playerGirl.Turning(-90.0f);
            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerGirl.amin.transform.SetParent(car.transform.GetChild(0));
            playerGirl.amin.transform.localPosition = Vector2.zero;
            // The first assignment of Vector2.zero is overwritten at once, so the second offset is
            // the one that counts.
            playerGirl.amin.transform.localPosition = new Vector3(0.5f, -0.51f, 0.5f);
            yield return new WaitForSeconds(1.0f);
            car.GetComponent<AudioSource>().Play();
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");

            playerBoyCar.icon.GetComponent<Icon>().Loadicon("0");
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            car.transform.GetChild(0).localScale = new Vector3(1.0f, 1.0f, 1.0f);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10.0f, 0.0f);
            check = 15;
            

        }
        // Stage 18 begins when the car rider comes within 3 units of `cau`. It ends the ride,
        // stages the girl's call for help, and sends the walking boy, byke and moto toward `cau`.
        if (check == 18)
        {
            // A newly added Rigidbody2D is a dynamic body with gravity, so both `cau` children
            // start falling.
            cau.transform.GetChild(0).gameObject.AddComponent<Rigidbody2D>();
            cau.transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            yield return new WaitForSeconds(0.62f);
            // 0.62 s of scaled time after the fall starts, the car is frozen wherever it has
            // reached.
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyCar.Ondie();
            playerBoyCar.ShowDP3D();
            playerBoyCar.OnDieFocore3D(new Vector3(3.0f,0.0f,0.0f));
            yield return new WaitForSeconds(1.0f);
            playerGirl.Turning(90.0f);
            playerGirl.amin.SetTrigger("idie");
            yield return new WaitForSeconds(1.0f);
            playerGirl.amin.SetFloat("Blend", 0.14f);
            playerGirl.icon.GetComponent<Icon>().MakeText("Help me... !");
            // The walking boy is placed 25 units left of `cau`. For example, with `cau` at x = 130
            // he starts at 105, and Update stops him once his first child reaches 119 (130 - 11).
            playerBoyWalk.amin.transform.position = new Vector3(cau.transform.position.x - 25, playerBoyWalk.transform.GetChild(0).position.y, moto.transform.GetChild(0).position.z);
            playerBoyWalk.amin.SetFloat("Blend", 0.0f);
            playerBoyWalk.OnWaking(true);

            // The byke starts 22 units left of `cau` and the moto 15. Update freezes them at `cau`
            // - 8 and `cau` - 6, so all three arrive in a row behind the boy's stopping point.
            byke.transform.GetChild(0).position = new Vector3(cau.transform.position.x - 22, byke.transform.GetChild(0).position.y, moto.transform.GetChild(0).position.z);
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            byke.transform.GetChild(0).localScale = new Vector3(-1.0f, 1.0f, 1.0f);
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10.0f, 0.0f);

            // The z of every repositioned object is copied from the moto's first child, which
            // keeps the three in one depth plane.
            moto.transform.GetChild(0).position = new Vector3(cau.transform.position.x - 15, moto.transform.GetChild(0).position.y, moto.transform.GetChild(0).position.z);
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).localScale = new Vector3(1.0f, 1.0f, 1.0f);
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10.0f, 0.0f);

            check = 19;
        }
        // Stage 20 plays the girl's lines one second apart, then love icons, and then hands
        // control to Uimanager. `check` stays 20, which is the value DelayPlay's first block
        // needs.
        if (check == 20)
        {
            playerGirl.icon.GetComponent<Icon>().MakeText("Help me... !");
            yield return new WaitForSeconds(1.0f);
            playerGirl.icon.GetComponent<Icon>().MakeText("Hey baby... !");
            yield return new WaitForSeconds(1.0f);
            playerGirl.icon.GetComponent<Icon>().MakeText("Im srory... !");
            yield return new WaitForSeconds(1.0f);
            playerGirl.icon.GetComponent<Icon>().MakeText("I Love you... !");
            yield return new WaitForSeconds(1.0f);
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(0.3f);
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(0.3f);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.0f);
            // From here the story waits for a Play call. Nothing in this class moves past stage 20
            // until DelayPlay runs.
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0.0f);

    }
    /// <summary>
    /// Public entry for the second half. It does anything only while `check` matches one of
    /// DelayPlay's stages.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());

    }
    /// <summary>
    /// This works like DelayStart, with one block per stage. Stages 24, 26, 27 and 29 are started
    /// from Update, and a block may change `check` partway through so that Update works alongside
    /// the coroutine.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        // Stage 20 animates the byke rider: he pushes the moto, the moto rider dies, and the `day`
        // children are attached to his hand. `check` is raised twice from inside this block.
        if (check == 20)
        {
            yield return new WaitForSeconds(1.0f);
            playerBoyByke.OnWaking(true);
            yield return new WaitForSeconds(1.5f);
            playerBoyByke.amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.5f);
            // Animator speed 8 makes the push animation play eight times faster. It is set back to
            // 1 after the push lands.
            playerBoyByke.amin.speed = 8.0f;
            playerBoyByke.amin.SetTrigger("push");
            playerBoyByke.amin.SetFloat("Blend", 0.0f);
            yield return new WaitForSeconds(0.3f);
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(9.0f, 0.0f);
            yield return new WaitForSeconds(0.3f);
            // Sets the Uimanager timer to 30 before the moto rider dies.
            Uimanager.instance.timedelay = 30.0f;
            playerBoyMoto.Ondie();
            playerBoyByke.amin.speed = 1.0f;
            yield return new WaitForSeconds(0.5f);
            // GetBoneTransform needs `amin` to be a humanoid Animator. Both `day` children start
            // at the byke rider's left hand.
            day.transform.GetChild(0).position = playerBoyByke.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            day.transform.GetChild(1).position = playerBoyByke.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            playerBoyByke.amin.SetTrigger("nem");
            day.transform.GetChild(2).gameObject.SetActive(false);
            yield return new WaitForSeconds(0.8f);
            // At 21, Update moves the second `day` child toward the car while the first child
            // follows the right hand. The coroutine moves to 23 after 0.8 s whether or not Update
            // has reached 22.
            check = 21;
            yield return new WaitForSeconds(0.8f);
            playerBoyByke.amin.SetFloat("Blend", 1.0f);
            // At 23, Update creeps the car along and waits for the walking boy to close in on the
            // byke rider.
            check = 23;
            yield return new WaitForSeconds(1.0f);
            playerBoyWalk.OnWaking(true);
        }
        // Stage 24 runs once the walking boy is within 1.5 units of the byke rider's x. It plays
        // the kick, kills the byke rider with a push of 5 on x, and leaves `check` at 25.
        if(check == 24)
        {
            playerBoyWalk.amin.SetFloat("Blend", 0.25f);
            playerBoyWalk.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.5f);
            // OnDieFocore3D is given a 5 unit x vector here, against 3 for the car rider in stage
            // 18.
            playerBoyByke.Ondie();
            playerBoyByke.OnDieFocore3D(new Vector3(5.0f,0.0f,0.0f));
            playerBoyWalk.OnWaking(true);
            yield return new WaitForSeconds(0.8f);
            playerBoyWalk.amin.SetTrigger("idie");
            playerBoyWalk.amin.SetFloat("Blend", 1.0f);
            check = 25;

        }
        // Stage 26 is started once the girl is left of stopCheck. `check` stays 26, so Update
        // keeps moving `tau` while this block runs.
        if (check == 26)
        {
            playerBoyWalk.amin.SetFloat("Blend", 0.85f);
            yield return new WaitForSeconds(0.8f);
            // Animator states are played by name, so states called "leo len" and "idle" must exist
            // in her controller.
            playerGirl.amin.Play("leo len");
            playerGirl.amin.transform.SetParent(null);
            yield return new WaitForSeconds(1.3f);
            playerGirl.amin.SetFloat("Blend", 0.85f);
            playerGirl.amin.transform.Translate(0.0f, 0.3f, 0.0f);
            playerGirl.amin.Play("idle");
            playerGirl.icon.GetComponent<Icon>().Loadicon("love1");
        }
        // Stage 27 is started when `tau` passes tauCheck. The `tau` rider and the girl exchange
        // icons, and the girl runs toward him.
        if(check == 27)
        {
            playerBoyTau.Turning(-90.0f);
            playerBoyTau.amin.SetFloat("Blend", 0.14f);
            playerBoyTau.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            playerBoyTau.icon.GetComponent<Icon>().Loadicon("love");

            yield return new WaitForSeconds(1.0f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1.0f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            playerGirl.Turning(-90.0f);
            yield return new WaitForSeconds(1.5f);
            playerGirl.amin.SetFloat("Blend", 0.0f);
            // `check` becomes 28 before Run starts. From the same frame on, Update is already
            // testing her distance to the `tau` rider.
            check = 28;
            playerGirl.Run(true);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1.0f);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("buon");
            playerBoyWalk.amin.SetFloat("Blend", 4.0f);
        }
        // Stage 29 runs when the girl is within 0.7 units of the `tau` rider. She is parented to
        // `tau`, and at 30 Update carries `tau` away to the right.
        if(check == 29)
        {
            playerGirl.amin.SetFloat("Blend", 0.85f);
            playerBoyTau.amin.SetFloat("Blend", 0.85f);
            playerGirl.amin.Play("idle");
            yield return new WaitForSeconds(1.0f);
            // Parenting is what makes her move with `tau`. Stage 30 only translates `tau` itself.
            playerGirl.amin.transform.SetParent(tau.transform);
            check = 30;
            yield return new WaitForSeconds(6.0f);
            playerBoyWalk.amin.SetFloat("Blend", 0.25f);
            playerBoyWalk.OnWaking(false);
        }

        yield return new WaitForSeconds(0.0f);

    }



    /// <summary>
    /// Polls the scene each frame and moves stages forward on position thresholds. The stages in
    /// between are set by the coroutines.
    /// </summary>
    private void Update()
    {
        
        // Keeps tagetIK 0.3 left of and 0.9 above the walking boy, so both IK hands follow him
        // until stage 4.
        if (check < 4)
        {
            
            tagetIK.position = new Vector3(playerBoyWalk.amin.transform.position.x-0.3f,playerBoyWalk.amin.transform.position.y+0.9f,playerBoyWalk.amin.transform.position.z);
        }

        // Stage 0 waits for the walking boy to pass camCheck1. The camera block below then runs in
        // the same frame.
        if (check == 0)
        {
            if (playerBoyWalk.amin.transform.position.x > camCheck1.position.x)
            {
                check = 1;
            }
        }

        if (check == 1)
        {
            // The camera pans right at 50 units per scaled second, about 1.25 units per frame at
            // 60 fps with timeScale 1.5, until its x passes 20. The byke is then sent left.
            CameraManager.instance.transform.Translate(new Vector3(50.0f * Time.deltaTime, 0.0f, 0.0f));
            if (CameraManager.instance.transform.position.x > 20f)
            {
                byke.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10.0f, 0.0f);
                check = 2;
            }
        }
        // When the byke's first child reaches tagetByke, stage 3 runs in DelayStart.
        if (check == 2)
        {
            if (byke.transform.GetChild(0).position.x <= tagetByke.position.x)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        // The girl walking past the byke's x moves the story to stage 5, where she boards the
        // byke.
        if (check == 4)
        {
            if (playerGirl.amin.transform.position.x > byke.transform.GetChild(0).position.x)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
            
        }
        // The camera only pans once the byke rider has passed camCheck2. At x > 50 the moto is
        // sent left.
        if (check == 5)
        {

            if (playerBoyByke.amin.transform.position.x > camCheck2.position.x)
            {
                CameraManager.instance.transform.Translate(new Vector3(50.0f * Time.deltaTime, 0.0f, 0.0f));
                if (CameraManager.instance.transform.position.x > 50f)
                {
                    moto.transform.GetChild(0).localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                    moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10.0f, 0.0f);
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
        // Stage 10 pans with no actor check and hands off to DelayStart at camera x > 70. The
        // stage 11 test below then runs in the same frame.
        if (check == 10)
        {


            CameraManager.instance.transform.Translate(new Vector3(50.0f * Time.deltaTime, 0.0f, 0.0f));
            if (CameraManager.instance.transform.position.x > 70f)
            {
                check = 11;
                StartCoroutine(DelayStart());
            }
        }
        // Catches the car arriving at tagetCar, which moves the story to stage 12.
        if(check == 11)
        {
            if(car.transform.GetChild(0).position.x <= tagetCar.position.x)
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
        // Stages 15 and 16 follow the car in two legs, gated by camCheck4 and camCheck5, up to
        // camera x of 90 and then 120.
        if (check == 15)
        {
            if (playerBoyCar.amin.transform.position.x > camCheck4.position.x)
            {
                CameraManager.instance.transform.Translate(new Vector3(50.0f * Time.deltaTime, 0.0f, 0.0f));
                if (CameraManager.instance.transform.position.x > 90f)
                {
                    check = 16;
                }
            }

        }
        // Camera x must pass 120 before stage 17 starts watching the car near `cau`.
        if (check == 16)
        {
            if (playerBoyCar.amin.transform.position.x > camCheck5.position.x)
            {
                CameraManager.instance.transform.Translate(new Vector3(50.0f * Time.deltaTime, 0.0f, 0.0f));
                if (CameraManager.instance.transform.position.x > 120f)
                {
                    check = 17;
                }
            }

        }
        // Stage 18 begins once the car rider is within 3 units left of `cau`.
        if (check == 17)
        {
            if(playerBoyCar.amin.transform.position.x > cau.transform.position.x-3f)
            {
                check = 18;
                StartCoroutine(DelayStart());
            }
        }
        // The byke and moto are frozen one by one as they reach their stopping points near `cau`.
        // The walking boy's arrival alone decides when stage 20 starts.
        if(check == 19)
        {
            if(byke.transform.GetChild(0).position.x >= cau.transform.position.x-8f)
            {
                byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            }
            if(moto.transform.GetChild(0).position.x >= cau.transform.position.x-6f)
            {
                moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            }
            // His position is read from the first child of his animator object, not from that
            // object itself.
            if(playerBoyWalk.amin.transform.GetChild(0).position.x >= cau.transform.position.x-11f)
            {
                playerBoyWalk.amin.SetTrigger("idie");
                check = 20;
                StartCoroutine(DelayStart());
            }
        }
        // While the first child tracks the byke rider's right hand, the second child moves toward
        // the car at 15 units per scaled second.
        if(check == 21)
        {
            day.transform.GetChild(0).position = playerBoyByke.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            // MoveTowards returns the target itself once the gap is within one step, so the exact
            // equality below does become true.
            day.transform.GetChild(1).position = Vector3.MoveTowards(day.transform.GetChild(1).position, car.transform.GetChild(0).position, 15 * Time.deltaTime);
            if(day.transform.GetChild(1).position == car.transform.GetChild(0).position)
            {
                day.transform.GetChild(1).SetParent(car.transform.GetChild(0));
                check = 22;
            }
        }
        if(check == 22)
        {
            day.transform.GetChild(0).position = playerBoyByke.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;

        }
        // The car creeps right at 0.25 units per scaled second while the first `day` child stays
        // at the byke rider's left hand.
        if (check == 23)
        {
            day.transform.GetChild(0).position = playerBoyByke.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            car.transform.GetChild(0).Translate(0.25f * Time.deltaTime, 0.0f, 0.0f);
            // Stage 24 starts when the walking boy's x is greater than the byke rider's x minus
            // 1.5.
            if (playerBoyWalk.amin.transform.position.x > playerBoyByke.amin.transform.position.x-1.5f)
            {
                check = 24;
                StartCoroutine(DelayPlay());
            }
        }
        // After the kick, the first `day` child follows the walking boy's hand and the car speeds
        // up to 1 unit per second.
        if(check == 25)
        {
            day.transform.GetChild(0).position = playerBoyWalk.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            car.transform.GetChild(0).Translate(1.0f * Time.deltaTime, 0.0f, 0.0f);
            // Stage 25 ends once stopCheck's x is greater than the girl's x.
            if (stopCheck.position.x > playerGirl.amin.transform.position.x)
            {
                check = 26;
                StartCoroutine(DelayPlay());
            }
        }
        // `tau` moves left at 3 units per scaled second until it passes tauCheck, which starts
        // stage 27 alongside any stage 26 coroutine still running.
        if(check == 26)
        {
            tau.transform.Translate(new Vector3(-3.0f * Time.deltaTime, 0.0f, 0.0f));
            if(tau.transform.position.x <tauCheck.position.x)
            {
                check = 27;
                StartCoroutine(DelayPlay());
            }
        }
        // Stage 28 waits for the running girl to come within 0.7 units of the `tau` rider.
        if(check == 28)
        {
            if(playerGirl.amin.transform.position.x > playerBoyTau.amin.transform.position.x-0.7f)
            {
                check = 29;
                StartCoroutine(DelayPlay());
            }
        }
        // Stage 30 has no exit. `tau`, carrying the girl, keeps moving right for as long as this
        // component updates.
        if(check == 30)
        {
            tau.transform.Translate(new Vector3(3.0f * Time.deltaTime, 0.0f, 0.0f));
        }
    }
}
