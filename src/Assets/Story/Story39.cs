/*
 * Runs a cutscene as a state machine on check. Update watches distances between bones and
 * transforms each frame, and when a threshold is crossed it moves check on and starts DelayStart
 * or DelayPlay. Those coroutines run the timed animation, sound and physics steps for that stage,
 * and several end by setting the next waiting value. Stages: the boy closes on enamy1 (0→1→2) and
 * knocks it down (→3), fights enamy2 (4→5), the camera pans to x 28 (→6), then he picks up
 * swordPlayer and kills enamy3 (7→8→9). The camera then pans to x 43, and at enamy4 (10→11)
 * control passes to Uimanager until Play is called. While stages run, Update keeps both swords
 * glued to hand bones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story39 : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake so other scripts can reach this cutscene; if several exist, the last Awake
    /// wins.
    /// </summary>
    public static Story39 instance;
    /// <summary>
    /// Update waits on 0, 1, 3, 5, 6, 7, 9, 10, 12; DelayStart acts on 0, 2, 4, 6, 8, 11; DelayPlay
    /// acts on 11 and 13.
    /// </summary>
    public int check;
    public Playerlv3 boyMain;
    public Playerlv3 enamy1;
    public Playerlv3 enamy2;
    public Playerlv3 enamy3;
    public GameObject enamy4;
    public GameObject sword;
    public GameObject swordPlayer;
    public GameObject sound;
    public GameObject chotCau;
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        StartCoroutine(DelayStart());
    }
    /// <summary>
    /// Each call runs only the blocks whose check value matches when it reaches them; blocks that
    /// end by setting check (to 3, 5 or 9) hand control back to Update.
    /// </summary>
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            // enamy4 loses its Rigidbody2D so it stays put until DelayPlay adds a new one at stage
            // 11.
            Destroy(enamy4.GetComponent<Rigidbody2D>());
            yield return new WaitForSeconds(0.4f);
            boyMain.Turning(90);
            boyMain.amin.Play("walking20");
            yield return new WaitForSeconds(1f);
            enamy1.Turning(-90);
            enamy1.amin.Play("Run 20");

        }
        if (check == 2)
        {
            boyMain.Turning(0);
            boyMain.amin.SetInteger("check", 1);
            yield return new WaitForSeconds(0.4f);
            boyMain.transform.Translate(0, 0.3f, 0);
            SoundManager.instance.hitFight.Play();
            enamy1.Ondie();
            enamy1.OnDieFocore3D(new Vector3(0, 0, 0));
            enamy1.ShowDP3D();
            enamy1.OnDieFocore3DTaget(new Vector3(100, 100, 0), 9);
            yield return new WaitForSeconds(0.4f);
            boyMain.Turning(90);
            boyMain.amin.SetTrigger("run");
            // Stage 3 then waits in Update for the boy to reach within 2.4 units of enamy2.
            check = 3;
        }
        if (check == 4)
        {
            // The Animator's integer parameter "check" selects the fight clips; the waits space
            // the three hit sounds so enamy2's Ondie comes 0.7+0.8+1.35+1 = 3.85 s after this.
            boyMain.amin.SetInteger("check", 2);
            enamy2.amin.SetInteger("check", 3);
            yield return new WaitForSeconds(0.7f);
            boyMain.transform.Translate(0, 0.1f, 0);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.8f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1.35f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            enamy2.Ondie();
            enamy2.OnDieFocore3D(new Vector3(0, 0, 0));
            boyMain.amin.SetInteger("check", 0);
            boyMain.amin.SetTrigger("run");
            yield return new WaitForSeconds(1);
            // The extra second delays the camera pan of stage 5 until after the run trigger.
            check = 5;

        }
        // Reached when the camera passes x 28; while check is 6, Update also pins sword to
        // enamy3's left hand each frame.
        if (check == 6)
        {
            enamy3.Turning(-90);
            enamy3.amin.SetFloat("Blend", 4);
            enamy3.amin.Play("walking20");

        }
        if (check == 8)
        {
            boyMain.amin.SetInteger("check", 4);
            yield return new WaitForSeconds(0.5f);

            SoundManager.instance.sword.Play();
            enamy3.Ondie();
            enamy3.OnDieFocore3D(new Vector3(0, 0, 0));
            enamy3.ShowDP3D();
            // The blade child gets a 3D Rigidbody and is unparented, so physics moves it apart
            // from sword.
            sword.transform.GetChild(0).gameObject.AddComponent<Rigidbody>();
            sword.transform.GetChild(0).SetParent(null);
            boyMain.amin.SetInteger("check", 0);
            yield return new WaitForSeconds(1f);
            boyMain.amin.SetTrigger("walking");
            yield return new WaitForSeconds(1f);
            boyMain.transform.Translate(0, 0.1f, 0);
            check = 9;
        }
        // The boy's Animator is frozen and sound is turned off; the scene stays at check 11 until
        // Play runs DelayPlay.
        if (check == 11)
        {
            boyMain.amin.enabled = false;
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }
    }
    /// <summary>
    /// DelayPlay acts only when check is 11 or 13; any other value makes this call do nothing.
    /// </summary>
    public void Play()
    {

        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        if (check == 11)
        {

            yield return new WaitForSeconds(1);
            boyMain.amin.enabled = true;
            // Speed 1.5 plays clips 1.5 times faster; GetGun's speed is halved and moveGun stays
            // true for 0.35 s.
            boyMain.amin.speed = 1.5f;
            boyMain.amin.SetInteger("check", 6);
            yield return new WaitForSeconds(0.15f);
            boyMain.transform.Translate(0, 0.2f, 0);
            enamy4.GetComponent<GetGun>().speed = enamy4.GetComponent<GetGun>().speed / 2;
            enamy4.GetComponent<GetGun>().moveGun = true;
            yield return new WaitForSeconds(0.35f);
            enamy4.GetComponent<GetGun>().moveGun = false;
            yield return new WaitForSeconds(0.45f);
            SoundManager.instance.sword.Play();
            // This restores the Rigidbody2D removed at stage 0, so enamy4 is under 2D physics
            // again.
            enamy4.AddComponent<Rigidbody2D>();
            chotCau.SetActive(false);
            yield return new WaitForSeconds(1.5f);
            boyMain.amin.SetInteger("check", 0);
            boyMain.Turning(-90);
            boyMain.amin.SetTrigger("walking");
        }
        if (check == 13)
        {
            // enamy4 is frozen in place and rotation, and swordPlayer is parented to the enemy
            // Animator's child 1 so the sword moves with that body.
            enamy4.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
            swordPlayer.transform.SetParent(enamy4.GetComponent<Enamy>().amin.transform.GetChild(1));
            SoundManager.instance.sword.Play();
            enamy4.GetComponent<Enamy>().OnDie();
            enamy4.GetComponent<Enamy>().amin.Play("chetbay 1");
            enamy4.transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();

            yield return new WaitForSeconds(1);
            boyMain.amin.SetFloat("Blend", 0);
            boyMain.amin.SetInteger("check", 0);
            boyMain.amin.SetTrigger("walking");
        }


    }
    // Update is called once per frame
    void Update()
    {
        if (check == 0)
        {
            // Distances are measured on child 1 of each Animator transform, so every character
            // needs at least two children there; with enamy1's child at x 20, stage 1 starts past
            // x 14 and stage 2 past x 16.5.
            if (boyMain.amin.transform.GetChild(1).position.x > enamy1.amin.transform.GetChild(1).position.x - 6)
            {
                check = 1;
                enamy2.Turning(-90);
                enamy2.amin.Play("Run 20");
            }
        }
        if (check == 1)
        {
            if (boyMain.amin.transform.GetChild(1).position.x > enamy1.amin.transform.GetChild(1).position.x - 3.5f)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 3)
        {
            if (boyMain.amin.transform.GetChild(1).position.x > enamy2.amin.transform.GetChild(1).position.x - 2.4f)
            {
                check = 4;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 5)
        {
            // The camera moves 30 units per second, so at 60 fps each step is 0.5 units and it can
            // pass 28 by up to one step.
            CameraManager.instance.transform.Translate(Time.deltaTime * 30, 0, 0);
            if (CameraManager.instance.transform.position.x >= 28)
            {
                check = 6;
                StartCoroutine(DelayStart());
            }

        }
        if (check == 6)
        {
            // GetBoneTransform needs a humanoid Avatar; the sword copies the hand's world position
            // but its local Euler angles.
            sword.transform.position = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            sword.transform.localEulerAngles = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).localEulerAngles;

            // Once the boy passes swordPlayer's x, stage 7 starts gluing swordPlayer to his right
            // hand.
            if (boyMain.amin.transform.GetChild(1).position.x > swordPlayer.transform.position.x)
            {
                check = 7;
                boyMain.amin.SetFloat("Blend", 4);
                boyMain.amin.Play("walking20");
            }
        }
        if (check == 7)
        {

            sword.transform.position = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            sword.transform.localEulerAngles = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).localEulerAngles;
            swordPlayer.transform.position = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            swordPlayer.transform.localEulerAngles = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).localEulerAngles;
            if (boyMain.amin.transform.GetChild(1).position.x > enamy3.amin.transform.GetChild(1).position.x - 3.5f)
            {
                check = 8;
                StartCoroutine(DelayStart());

            }
        }
        // Both swords stay pinned while DelayStart's stage 8 runs; from stage 9 only swordPlayer
        // keeps following.
        if (check == 8)
        {
            sword.transform.position = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            sword.transform.localEulerAngles = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).localEulerAngles;
            swordPlayer.transform.position = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            swordPlayer.transform.localEulerAngles = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).localEulerAngles;
        }

        if (check == 9)
        {
            swordPlayer.transform.position = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            swordPlayer.transform.localEulerAngles = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).localEulerAngles;

            CameraManager.instance.transform.Translate(Time.deltaTime * 30, 0, 0);
            if (CameraManager.instance.transform.position.x >= 43)
            {
                check = 10;
            }
        }
        if (check == 10)
        {
            swordPlayer.transform.position = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            swordPlayer.transform.localEulerAngles = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).localEulerAngles;

            // The trigger fires 13 units before enamy4's child 1, which starts DelayStart stage
            // 11.
            if (boyMain.amin.transform.GetChild(1).position.x > enamy4.GetComponent<Enamy>().amin.transform.GetChild(1).position.x - 13)
            {
                check = 11;
                StartCoroutine(DelayStart());

            }
        }
        if (check == 11)
        {
            swordPlayer.transform.position = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            swordPlayer.transform.localEulerAngles = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).localEulerAngles;

        }
        if (check == 12)
        {

            // MoveTowards moves the sword at 20 units per second without overshooting; from 10
            // units away it comes within the 0.8 x margin in about 0.46 s.
            swordPlayer.transform.position = Vector3.MoveTowards(swordPlayer.transform.position, enamy4.GetComponent<Enamy>().amin.transform.GetChild(1).position, 20 * Time.deltaTime);
            if (swordPlayer.transform.position.x > enamy4.GetComponent<Enamy>().amin.transform.GetChild(1).position.x - 0.8f)
            {
                check = 13;
                StartCoroutine(DelayPlay());

            }

        }

    }
}
