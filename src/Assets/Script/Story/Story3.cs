/*
 * Runs a scripted street scene as a state machine on the private check field. Awake starts a
 * three-second countdown that sets the bike moving, while Start seats the boy on the bike, the
 * second boy in the car and the girl on the ground. Update polls arrival at tagetByke or tagetCar
 * for the waiting steps and advances check; it also starts DelayScrpt1, which plays the timed
 * icons and moves for the new step. After the girl boards the car, the scene stops until KichBan
 * is called; that drives the car off, walks the boy over, makes him throw cau and sends the car
 * back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Story3 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts reach the most recently awakened Story3.
    /// </summary>
    public static Story3 instance;
    public GameObject playerBoy;
    public GameObject playerBoyCar;
    public GameObject playerGirl;
    public Material mtGirl;
    public GameObject byke;
    public GameObject car;
    public Transform tagetByke;
    public Transform tagetCar;
    public GameObject sky;
    public GameObject rain;
    public GameObject sound;
    public GameObject cau;
    public GameObject box;
    /// <summary>
    /// Update polls steps 1, 3, 5, 8, 10 and 11. DelayScrpt1 runs steps 2, 4, 7 and 9. Steps 0, 6
    /// and 12 only wait.
    /// </summary>
    int check;
    private void Awake()
    {
        instance = this;
        // Started in Awake, so the first part runs before Start, and the three-second wait counts
        // from wake-up.
        StartCoroutine(DelayStart());
    }

    // Start is called before the first frame update
    void Start()
    {
        Uimanager.instance.isChoose = false;
        playerBoy.GetComponent<Playerlv3>().CreateIcon();
        playerGirl.GetComponent<Playerlv3>().CreateIcon();
        playerBoyCar.GetComponent<Playerlv3>().CreateIcon();
        playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.25f);
        playerBoy.GetComponent<Playerlv3>().amin.transform.Rotate(0, -90, 0);
        // With its collider off and a kinematic body, the boy stops colliding and falling and just
        // follows his new parent.
        playerBoy.GetComponent<CapsuleCollider2D>().enabled = false;
        playerBoy.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        playerBoy.transform.SetParent(byke.transform.GetChild(0));
        playerBoy.transform.localPosition = Vector2.zero;
        // This is the final seat offset, relative to the bike's first child, which is what the
        // bike's velocity actually moves.
        playerBoy.transform.localPosition = new Vector3(-0.112f, 0.223f, -0.19f);
        playerBoy.transform.localEulerAngles = new Vector3(0, 0, -5f);

        playerBoyCar.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        playerBoyCar.GetComponent<Playerlv3>().amin.transform.Rotate(0, 90, 0);
        playerBoyCar.GetComponent<CapsuleCollider2D>().enabled = false;
        playerBoyCar.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        playerBoyCar.transform.SetParent(car.transform.GetChild(0));
        playerBoyCar.transform.localPosition = Vector2.zero;
        // Translate works in the boy's own local space, so the -0.3 shift follows his rotation.
        playerBoyCar.transform.Translate(-0.3f, 0, 0);



        playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.5f);
        playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        playerGirl.GetComponent<Playerlv3>().vay.SetActive(true);
        playerGirl.GetComponent<Playerlv3>().IsGirl(true);
    }
    /// <summary>
    /// Delay sets step 7 whatever the current step is, so it does not wait for the earlier steps to
    /// finish.
    /// </summary>
    public void KichBan()
    {
        StartCoroutine(Delay());
    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1);
        // Must be set before DelayScrpt1 starts, because that coroutine picks its branch from
        // check.
        check = 7;
        StartCoroutine(DelayScrpt1());
    }
    IEnumerator DelayStart()
    {
        yield return new WaitForSeconds(3);
        check = 1;
        // Only the bike's first child gets the velocity of 10 units per second to the right; the
        // boy rides along as its child.
        byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
        
    }
    void Update()
    {
        if (check == 1)
        {
            if (byke.transform.GetChild(0).position.x >= tagetByke.position.x)
            {
                // Each polled step advances check before starting DelayScrpt1, so a branch runs
                // once instead of being restarted on later frames.
                check = 2;
                StartCoroutine(DelayScrpt1());
            }
        }
        if (check == 3)
        {
            // The car was sent at -10 in x, so arrival is x at or below tagetCar.
            if (car.transform.GetChild(0).position.x <= tagetCar.position.x)
            {
                check = 4;
                StartCoroutine(DelayScrpt1());
            }
        }
        if (check == 5)
        {
            if (playerGirl.GetComponent<Playerlv3>().amin.transform.position.x >= tagetCar.position.x)
            {
                check = 6;
                sound.SetActive(false);
                Debug.Log("cccccxx"); 
                playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
                playerGirl.GetComponent<Playerlv3>().amin.transform.Rotate(0, 180, 0);
                // After the 180-degree turn, the animator's local x points the other way, so this
                // 0.5 offset lands on the mirrored side in world terms.
                playerGirl.GetComponent<Playerlv3>().amin.transform.localPosition = Vector3.zero;
                playerGirl.GetComponent<Playerlv3>().amin.transform.Translate(0.5f, -0.5f, 0);
                playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
                playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
                // Parenting to the car's first child makes the girl move with the car from here
                // on.
                playerGirl.transform.SetParent(car.transform.GetChild(0));
                playerGirl.transform.localPosition = Vector2.zero;
                // Tells the UI the opening is done; nothing moves again until KichBan sets step 7.
                Uimanager.instance.OnOnCompleteStartStory();
            }
        }
        if (check == 8)
        {
            // Stops the boy once he is within 0.9 units of tagetCar in x, measured from the left.
            if (playerBoy.GetComponent<Playerlv3>().amin.transform.position.x >= tagetCar.position.x - 0.9f)
            {
                check = 9;
                StartCoroutine(DelayScrpt1());
            }
        }
        if(check ==10)
        {
            // Step 10 pins cau to the boy's left-hand bone every frame, so it follows the throw
            // animation until step 11 releases it.
            cau.transform.position= playerBoy.GetComponent<Playerlv3>().amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if (check == 11)
        {
            // For example, with tagetCar at x = 4 this fires once the girl, carried by the car, is
            // at x 6 or less.
            if (playerGirl.GetComponent<Playerlv3>().amin.transform.position.x <= tagetCar.position.x + 2)
            {
                check = 12;
                playerGirl.GetComponent<Playerlv3>().Ondie();
                playerBoyCar.GetComponent<Playerlv3>().Ondie();
                // A force of -10 in x pushes both bodies to the left as they die.
                playerGirl.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(-10, 0));
                playerBoyCar.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(-10, 0));
            }
        }
    }
    /// <summary>
    /// The branches are separate ifs, but each one leaves check at a value no later branch tests.
    /// So one call runs at most one branch, and a call with any other check value does nothing.
    /// </summary>
    IEnumerator DelayScrpt1()
    {
        if(check == 2)
        {
            // Freezing position holds the bike where it arrived until step 9 releases it.
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition | RigidbodyConstraints2D.FreezeRotation;
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().amin.transform.Rotate(0, 40, 0);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("loveone"); 
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            // Sends the car left at 10 units per second; step 3 waits for it to reach tagetCar.
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
            check = 3;
        }
        if (check == 4)
        {
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition | RigidbodyConstraints2D.FreezeRotation;
            playerBoyCar.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().amin.transform.Rotate(0, -80, 0);
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("money"); 
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1);
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("buon");
            yield return new WaitForSeconds(1);
            yield return new WaitForSeconds(1);
            // Starts the girl walking toward the car, which step 5 watches.
            playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("walking");
            playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.125f);
            playerGirl.GetComponent<Playerlv3>().amin.transform.Rotate(0, -50, 0);
            check = 5;
        }
        if (check == 7)
        {
            car.GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(1);
            // A negative x scale mirrors the car before it drives toward +x; step 9 restores scale
            // 1 when it drives back toward -x.
            car.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
            // Clears the freeze from step 4 so the new velocity takes effect.
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            yield return new WaitForSeconds(1.5f);
            playerBoy.transform.localEulerAngles = new Vector3(0, 0, 0);
            
            playerBoy.GetComponent<Playerlv3>().Turning(90);
            playerBoy.GetComponent<Playerlv3>().amin.transform.Translate(0,-0.4f, 0);
            playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.25f);
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("walking");
            check = 8;
        }
        if(check == 9)
        {
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("idie");
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tuc");
            yield return new WaitForSeconds(0.5f);
            // Set halfway through, so Update starts carrying cau during the idle and throw
            // animations.
            check = 10;
            yield return new WaitForSeconds(1f);
            playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend",0);
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("nem");
            yield return new WaitForSeconds(0.5f);
            // Step 11 stops the hand pinning before cau's child is released, and it starts the
            // girl's position check.
            check = 11;
            cau.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled=true;
            cau.transform.GetChild(0).gameObject.AddComponent<Rigidbody2D>();
            cau.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(1, 0);
            // With a new collider, a new body and a velocity of (1, 0), the detached child flies
            // free under physics.
            cau.transform.GetChild(0).SetParent(null);
            box.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("walking");
            playerBoy.GetComponent<Playerlv3>().Turning(-90);
            yield return new WaitForSeconds(0.5f);
            car.transform.GetChild(0).GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.5f);
            car.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
            // The girl and the second boy ride this car, so this -30 velocity is what carries them
            // past the step 11 threshold.
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-30, 0);
            // Releases the bike frozen in step 2.
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        }
    }
    
}
