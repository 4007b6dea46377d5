/*
 * Runs a scripted scene with three actors as a stage machine keyed on the integer check. Update
 * polls the positions of the boy, girl and enamy animators. When a stage's distance test passes,
 * it sets check to the next even value and starts DelayStart or DelayPlay. That coroutine plays
 * the timed block for that value, and most blocks end by writing the next odd value, which Update
 * then polls again. DelayStart covers stages 0 to 24 and ends with a call into Uimanager, while
 * DelayPlay covers stages 24 to 32 and is entered through Play; the helpers share the "17check"
 * animator integer and the height of tagetStop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story38 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is unset until a Story38 has awoken and then refers to the last one
    /// that did.
    /// </summary>
    public  static Story38 instance;
    public Playerlv3 boy;
    public Playerlv3 girl;
    public Playerlv3 enamy;
    /// <summary>
    /// Both actors' EnamyIK left hands point here from stage 0. Update moves it beside the boy
    /// while check is below 3, and again at stage 32.
    /// </summary>
    public Transform tagetIK;
    /// <summary>
    /// Its x is the line Update tests at stage 0, and its y is the height FixPosition snaps
    /// animators to.
    /// </summary>
    public Transform tagetStop;
    /// <summary>
    /// Read only at stages 14 and 15: first as the x the boy must pass, then as the point the
    /// enamy's x must drop below plus 3.
    /// </summary>
    public Transform tagetStopP1;
    /// <summary>
    /// Stage counter shared by Update, DelayStart and DelayPlay. Update advances 0 and the odd
    /// values, and the coroutines run the even ones. It is public and can start at any value, but
    /// later stages rely on the EnamyIK components that the stage 0 block adds.
    /// </summary>
    public int check;
    /// <summary>
    /// Assigned at stage 0 to the SkinnedMeshRenderer on the enamy's first child's first child, so
    /// that hierarchy must exist.
    /// </summary>
    public  Material mtBlue;
    public GameObject animator17;
    /// <summary>
    /// Turned on at stage 24 of DelayStart, off when DelayPlay's stage 24 block starts, and on
    /// again at stage 32.
    /// </summary>
    public GameObject effct;
    /// <summary>
    /// Deactivated in stage 24 of DelayStart, just before sadLove starts playing.
    /// </summary>
    public GameObject sound;
    /// <summary>
    /// Activated by Play and deactivated at stage 30, before sadLove plays.
    /// </summary>
    public GameObject sound1;
    void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        // Runs DelayStart once with the current value of check. When check is 0 this performs the
        // setup block.
        StartCoroutine(DelayStart());
    }
    /// <summary>
    /// Each block is a separate if, tested at the moment the coroutine reaches it. A block that
    /// changes check and then keeps yielding therefore tests the later blocks against whatever
    /// check holds by then.
    /// </summary>
    public IEnumerator DelayStart()
    {
        // Setup block. It creates the icons, hides the enamy's animator object and adds an EnamyIK
        // aimed at tagetIK to both the boy and the girl. Later stages fetch that component with
        // GetComponent, so they need this block to have run.
        if (check == 0)
        {
            girl.IsGirl(true);
            boy.OnWaking(false);
            girl.OnWaking(false);
            enamy.CreateIcon();
            boy.CreateIcon();
            girl.CreateIcon();
            // The icons created above are only read after this wait.
            yield return new WaitForSeconds(0.1f);
            // WaitForSeconds uses scaled time, so from here a 1 s wait lasts about 0.67 s of real
            // time. Update sets the scale back to 1 at stage 32.
            Time.timeScale = 1.5f;
            girl.icon.GetComponent<Icon>().Loadicon("0");
            boy.icon.GetComponent<Icon>().Loadicon("0");
            enamy.icon.GetComponent<Icon>().Loadicon("0");
            enamy.amin.Play("idieBoxing17");
            // The enamy's animator object stays inactive until stage 2 reactivates it.
            enamy.amin.gameObject.SetActive(false);
            enamy.transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().material = mtBlue;
            // The component is added once here and looked up by type afterwards.
            boy.amin.gameObject.AddComponent<EnamyIK>();
            boy.amin.GetComponent<EnamyIK>().handValue = 1;
            boy.amin.GetComponent<EnamyIK>().leftHand = tagetIK;
            girl.amin.gameObject.AddComponent<EnamyIK>();
            girl.amin.GetComponent<EnamyIK>().handValue = 1;
            girl.amin.GetComponent<EnamyIK>().leftHand = tagetIK;
        }
        // Stage 2, started by Update when the boy reaches tagetStop. The enamy's "17check" steps
        // through 1, 0 and 2 with fixed waits between them.
        if (check == 2)
        {
            enamy.Turning(90);
            enamy.amin.gameObject.SetActive(true);
            enamy.amin.Play("idieBoxing17");
            enamy.amin.SetInteger("17check", 1);
            yield return new WaitForSeconds(1f);
            enamy.amin.SetInteger("17check", 0);
            yield return new WaitForSeconds(0.8f);
            enamy.amin.SetInteger("17check", 2);
            yield return new WaitForSeconds(0.6f);
            boy.amin.Play("nga");
            SoundManager.instance.hitFight.Play();
            boy.Turning(180);
            // Disabling both IK components detaches the hands from tagetIK, which Update keeps
            // moving until check reaches 3.
            boy.amin.GetComponent<EnamyIK>().enabled = false;
            girl.amin.GetComponent<EnamyIK>().enabled = false;
            // DelayAni runs alongside this block and clears the enamy's value after 0.3 s, while
            // this block carries on.
            StartCoroutine(DelayAni(enamy));
            girl.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(0.8f);
            enamy.amin.SetTrigger("turn");
            girl.Turning(90);
            girl.amin.Play("idieBoxing17");
            yield return new WaitForSeconds(1.5f);
            girl.icon.GetComponent<Icon>().Loadicon("0");
            enamy.Turning(0);
            enamy.amin.SetInteger("17check", 3);
            yield return new WaitForSeconds(0.6f);
            girl.amin.SetInteger("17check", 4);
            girl.Turning(0);
            SoundManager.instance.hitFight.Play();
            FixPosition(enamy);
            yield return new WaitForSeconds(0.5f);
            enamy.Turning(90);
            enamy.amin.SetInteger("17check", 7);
            yield return new WaitForSeconds(0.5f);
            enamy.Turning(90);
            yield return new WaitForSeconds(1f);
            boy.amin.SetInteger("17check", 6);
            FixPosition(enamy);
            yield return new WaitForSeconds(1.8f);
            // The boy runs right. With check at 3, Update then waits for him to come within 2.2
            // units of the enamy.
            OnRun(boy, true);
            check = 3;
        }
        if (check == 4)
        {
            boy.amin.SetInteger("17check", 8);
            StartCoroutine(DelayAni(boy));
            girl.amin.SetInteger("17check", 10);
            StartCoroutine(DelayAni(girl));
            yield return new WaitForSeconds(0.5f);
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.die.Play();
            enamy.Turning(180);
            enamy.amin.SetInteger("17check", 9);
            yield return new WaitForSeconds(1f);
            // check becomes 5 partway through this block, so Update starts watching the boy's
            // approach to the girl while the remaining steps still play.
            OnRun(boy, false);
            check = 5;
            yield return new WaitForSeconds(1f);
            girl.Turning(90);
            enamy.Turning(0);
            enamy.amin.SetInteger("17check", 6);

        }
        if (check == 6)
        {
            boy.amin.SetTrigger("idie");
            boy.Turning(90);
            FixPosition(boy);
            FixPosition(girl);
            yield return new WaitForSeconds(0.5f);
            // check is set to 7 between the two OnRun calls. Both actors are already running right
            // when Update next tests stage 7.
            OnRun(boy, true);
            check = 7;
            OnRun(girl, true);

        }
        // This block leaves check at 8. Update's stage 8 test then waits for the girl to close on
        // the enamy.
        if (check == 8)
        {
            boy.amin.SetInteger("17check", 11);
            SetTriger(enamy, 3);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.1f);
        }
        // check is set to 10 and the block goes on for 0.1 s more. It is the enamy that runs here,
        // and Update waits for it to reach the girl.
        if (check == 9)
        {
            girl.amin.SetInteger("17check", 12);
            yield return new WaitForSeconds(1f);
            enamy.amin.SetInteger("17check", 0);
            yield return new WaitForSeconds(1f);
            girl.amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.5f);
            FixPosition(girl);
            girl.Turning(-90);
            enamy.Turning(90);
            enamy.Run(true);
            check = 10;
            yield return new WaitForSeconds(0.1f);
            girl.Turning(0);
            girl.amin.SetInteger("17check", 3);
        }
        // An exchange that alternates 13 and 14 between the enamy and the girl, with a hitFight
        // sound on each 13.
        if (check == 11)
        {
            enamy.amin.SetInteger("17check", 13);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            FixPosition(enamy);
            enamy.Turning(0);
            enamy.amin.SetInteger("17check", 14);
            yield return new WaitForSeconds(0.3f);
            girl.Turning(180);
            girl.amin.SetInteger("17check", 13);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            girl.amin.SetInteger("17check", 14);
            yield return new WaitForSeconds(0.3f);
            enamy.amin.SetInteger("17check", 13);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            enamy.amin.SetInteger("17check", 14);
            yield return new WaitForSeconds(0.3f);
            girl.amin.SetInteger("17check", 13);
            SoundManager.instance.hitFight.Play();
            boy.amin.SetInteger("17check", 10);
            yield return new WaitForSeconds(1f);
            girl.amin.SetInteger("17check", 14);
            yield return new WaitForSeconds(0.3f);
            enamy.amin.SetInteger("17check", 13);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            enamy.amin.SetInteger("17check", 15);
            yield return new WaitForSeconds(0.7f);
            girl.amin.SetInteger("17check", 9);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.4f);
            OnRun(enamy, false);
            // Stage 12 then waits for the boy to come within 4 units of the enamy.
            check = 12;
            girl.icon.GetComponent<Icon>().Loadicon("met");
        }
        if (check == 13)
        {
            enamy.amin.SetInteger("17check", 16);
            boy.Turning(-90);
            yield return new WaitForSeconds(0.5f);
            boy.amin.SetInteger("17check", 17);
            yield return new WaitForSeconds(0.5f);
            enamy.amin.SetInteger("17check", 0);
            yield return new WaitForSeconds(1f);
            OnRun(boy, false);
            OnRun(enamy, false);
            // Update handles stage 14 itself, without starting a coroutine.
            check = 14;
        }
        if (check == 16)
        {
            enamy.amin.SetInteger("17check", 12);
            yield return new WaitForSeconds(2.3f);
            enamy.amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.5f);
            FixPosition(boy);
            FixPosition(enamy);
            enamy.Turning(90);
            enamy.amin.SetInteger("17check", 0);
            OnRun(enamy, true);
            // The enamy now runs right, and Update waits for it to come within 2.5 units of the
            // boy.
            check = 17;

        }
        if (check == 18)
        {
            boy.Turning(180);
            boy.amin.SetInteger("17check", 14);
            yield return new WaitForSeconds(0.075f);
            enamy.amin.SetInteger("17check", 13);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            enamy.amin.SetTrigger("idie");
            boy.amin.SetInteger("17check", 15);
            yield return new WaitForSeconds(0.7f);
            enamy.amin.SetInteger("17check", 13);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            enamy.amin.SetInteger("17check", 18);
            boy.amin.SetInteger("17check", 19);
            yield return new WaitForSeconds(0.3f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1.7f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.3f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.6f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.7f);
            enamy.amin.SetInteger("17check", 2);
            StartCoroutine(DelayAni(enamy));
            yield return new WaitForSeconds(0.5f);
            boy.amin.SetInteger("17check", 4);
            yield return new WaitForSeconds(0.2f);
            SoundManager.instance.hitFight.Play();
            // Thirty steps of 0.1 along the boy's local x move him 3 units in total. Each wait
            // lasts at least one frame, so the real duration depends on the frame rate.
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(0.01f);
                boy.transform.Translate(0.1f, 0, 0);
            }
            yield return new WaitForSeconds(0.4f);
            boy.Turning(-90);
            boy.amin.SetInteger("17check", 6);
            yield return new WaitForSeconds(0.2f);
            enamy.amin.SetTrigger("walking");
            FixPosition(enamy);
            check = 19;

        }
        if (check == 20)
        {
            enamy.Turning(0);
            enamy.amin.SetInteger("17check", 20);
            StartCoroutine(DelayAni(enamy));
            yield return new WaitForSeconds(0.25f);
            // Lifts the enamy 0.3 units. The FixPosition call after the loop puts it back to
            // tagetStop's height.
            enamy.transform.Translate(0, 0.3f, 0);
            boy.amin.SetInteger("17check", 4);
            yield return new WaitForSeconds(0.2f);
            SoundManager.instance.hitFight.Play();
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(0.01f);
                boy.transform.Translate(0.1f, 0, 0);
            }
            yield return new WaitForSeconds(0.5f);
            FixPosition(enamy);
            boy.icon.GetComponent<Icon>().Loadicon("met");
            boy.amin.SetInteger("17check", 10);
            yield return new WaitForSeconds(1.4f);
            enamy.Turning(90);
            enamy.amin.SetTrigger("walking");
            girl.amin.SetInteger("17check", 10);
            check = 21;
        }
        if (check == 22)
        {
            enamy.amin.SetInteger("17check", 15);
            StartCoroutine(DelayAni(enamy));
            yield return new WaitForSeconds(0.55f);
            boy.amin.SetInteger("17check", 4);
            yield return new WaitForSeconds(0.2f);
            SoundManager.instance.hitFight.Play();
            // Blend is set before the walking trigger fires.
            girl.amin.SetFloat("Blend", 1);
            girl.Turning(-90);
            girl.amin.SetTrigger("walking");
            yield return new WaitForSeconds(1.4f);
            enamy.Turning(90);
            enamy.amin.SetTrigger("idie");
            enamy.icon.GetComponent<Icon>().Loadicon("Read");
            yield return new WaitForSeconds(1.5f);
            enamy.icon.GetComponent<Icon>().Loadicon("0");
            girl.icon.GetComponent<Icon>().Loadicon("0");
            check = 23;
        }
        if (check == 24)
        {
            enamy.amin.SetInteger("17check", 15);
            StartCoroutine(DelayAni(enamy));
            yield return new WaitForSeconds(0.55f);
            girl.amin.SetInteger("17check", 4);
            yield return new WaitForSeconds(0.2f);
            SoundManager.instance.hitFight.Play();
            // Thirty steps of 0.22 move the girl 6.6 units along her local x.
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(0.012f);
                girl.transform.Translate(0.22f, 0, 0);
            }
            yield return new WaitForSeconds(1f);
            boy.amin.SetInteger("17check", 10);
            yield return new WaitForSeconds(3.5f);
            enamy.Turning(90);
            enamy.amin.SetTrigger("idie");
            boy.amin.SetFloat("Blend", 1);
            boy.Turning(90);
            // The slowed animator speed stays in place until DelayPlay's stage 24 block sets it
            // back to 1.
            boy.amin.speed=0.8f;          
            effct.SetActive(true);
            boy.amin.SetTrigger("walking");            
            girl.icon.GetComponent<Icon>().Loadicon("met");
            yield return new WaitForSeconds(0.5f);
            girl.amin.SetInteger("17check", 10);
            yield return new WaitForSeconds(3.5f);
            // This disables the die AudioSource component instead of stopping a clip.
            SoundManager.instance.die.enabled = false;
            girl.Ondie();
            girl.amin.SetTrigger("die");
            yield return new WaitForSeconds(1f);
            boy.amin.SetInteger("17check", 21);
            boy.transform.Translate(0,0.1f, 0);
            boy.icon.GetComponent<Icon>().Loadicon("buon");
            girl.icon.GetComponent<Icon>().Loadicon("0");
            sound.SetActive(false);
            SoundManager.instance.sadLove.Play();
            yield return new WaitForSeconds(1.4f);
            // timedelay is set to 11 before the completion call. check is left at 24, so
            // DelayPlay's first block can run when Play is called.
            Uimanager.instance.timedelay= 11f;
            Uimanager.instance.OnOnCompleteStartStory();

        }
    }
    void SetTriger(Playerlv3 enamy, int value)
    {
        // Writes the shared "17check" integer on the given actor's animator. It is used only by
        // stage 8.
        enamy.amin.SetInteger("17check", value);
    }
    void OnRun(Playerlv3 enamy, bool isRight)
    {
        // Turns to 90 when isRight is true and to -90 otherwise, then fires run. For example,
        // OnRun(boy, false) calls Turning(-90).
        enamy.Turning(isRight?90:-90);
        enamy.amin.SetTrigger("run");
    }
    /// <summary>
    /// Waits 0.3 s of scaled time and then sets the actor's "17check" back to 0, so the value set
    /// just before the call is held only briefly. Callers start it and do not wait for it.
    /// </summary>
    IEnumerator DelayAni(Playerlv3 enamy)
    {
        yield return new WaitForSeconds(0.3f);
        enamy.amin.SetInteger("17check", 0);
    }
    void FixPosition(Playerlv3 enamy)
    {
        // Keeps the animator's world x, takes tagetStop's y and forces z to 0. For example, (4.2,
        // 1.7, 0.5) with tagetStop at y 0.3 becomes (4.2, 0.3, 0).
        enamy.amin.transform.position = new Vector3(enamy.amin.transform.position.x, tagetStop.position.y, 0);
    }
    public void Play()
    {
        // Its first block runs only if check is still 24, the value DelayStart's last block leaves
        // behind.
        StartCoroutine(DelayPlay());
        sound1.SetActive(true);
    }
    /// <summary>
    /// Follows the same pattern as DelayStart. Each block matches one even stage and most write the
    /// next odd value for Update.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        if (check == 24)
        {
            yield return new WaitForSeconds(0.5f);
            effct.SetActive(false);
            boy.icon.GetComponent<Icon>().Loadicon("tucgian");
            boy.amin.speed = 1;
            yield return new WaitForSeconds(1.5f);
            OnRun(boy, false);
            boy.icon.GetComponent<Icon>().Loadicon("0");           
            // Update's stage 25 test then waits for the enamy to come within 1.3 units of the boy.
            check = 25;
        }


        if (check == 26)
        {
            boy.Turning(180);
            boy.amin.SetInteger("17check", 20);
            StartCoroutine(DelayAni(boy));
            StartCoroutine(DelayAni(enamy));
            yield return new WaitForSeconds(0.25f);
            boy.transform.Translate(0, 0.3f, 0);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.3f);
            enamy.Turning(90);
            enamy.amin.SetInteger("17check", 4);
            // Twenty steps of -0.2 move the enamy 4 units back along its local x.
            for (int i = 0; i < 20; i++)
            {
                yield return new WaitForSeconds(0.012f);
                enamy.transform.Translate(-0.2f, 0, 0);
            }
            yield return new WaitForSeconds(0.3f);
            boy.Turning(180);
            boy.Turning(-90);
            boy.amin.SetTrigger("walking");
            yield return new WaitForSeconds(0.3f);
            enamy.amin.SetInteger("17check", 10);
            check = 27;
        }
        if (check == 28)
        {
            boy.amin.SetInteger("17check", 18);
            enamy.amin.SetInteger("17check", 19);
            yield return new WaitForSeconds(0.3f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1.7f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.3f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.6f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.7f);
            // Six steps of 0.15 in opposite directions separate the two by 0.9 units each.
            // FixPosition then resets their heights.
            for (int i = 0; i < 6; i++)
            {
                yield return new WaitForSeconds(0.012f);
                enamy.transform.Translate(0.15f, 0, 0);
                boy.transform.Translate(-0.15f, 0, 0);
            }
            FixPosition(boy);
            FixPosition(enamy);
            boy.amin.SetInteger("17check", 22);
            enamy.amin.SetInteger("17check", 23);
            yield return new WaitForSeconds(1f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(2.2f);
            boy.amin.SetTrigger("walking");
            // check becomes 29 before the last steps of this block finish playing.
            check = 29;
            enamy.icon.GetComponent<Icon>().Loadicon("met");
            yield return new WaitForSeconds(1.5f);
            enamy.amin.SetInteger("17check", 10);
        }
        if (check == 30)
        {
            boy.Turning(90);
            boy.amin.SetInteger("17check",16);
            StartCoroutine(DelayAni(boy));
            yield return new WaitForSeconds(1.2f);
            SoundManager.instance.hitFight.Play();
            enamy.BackPlayerToPosAminXY();
            enamy.Ondie(); 
            // This is assigned after the two calls above, so it is the local position in place
            // when OnDieFocore2D runs.
            enamy.amin.transform.localPosition = new Vector3(-0.2f, 0.95f, 0);
            enamy.OnDieFocore2D(new Vector2(15, 3));
            yield return new WaitForSeconds(1f);
            boy.icon.GetComponent<Icon>().Loadicon("buon");
            enamy.icon.GetComponent<Icon>().Loadicon("0");
            boy.amin.SetFloat("Blend", 2);
            boy.Turning(90);
            boy.amin.SetTrigger("run");
            // Stage 31 then waits for the boy's x to pass the girl's.
            check = 31;
            sound1.SetActive(false);
            SoundManager.instance.sadLove.Play();
        }
        if (check == 32)
        {
            effct.SetActive(true);
            boy.Turning(-90);
            boy.amin.SetTrigger("walking");
            // The boy's IK is re-enabled with both hands on tagetIK. From this stage Update keeps
            // tagetIK beside the boy and copies its position to the girl's animator.
            boy.amin.GetComponent<EnamyIK>().enabled = true;
            boy.amin.GetComponent<EnamyIK>().leftHand = tagetIK;
            boy.amin.GetComponent<EnamyIK>().rightHand = tagetIK;
            girl.amin.transform.localEulerAngles = new Vector3(0, 172, 0);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (check == 0)
        {
            // Passes once the boy's animator x is at or below tagetStop's x. Starting DelayStart
            // again with check at 2 runs the stage 2 block.
            if (boy.amin.transform.position.x <= tagetStop.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if (check < 3)
        {
            // Runs in the same frame as the stage 0 test, so the target is placed 0.3 to the right
            // of and 0.9 above the boy's animator as soon as check is 2.
            tagetIK.position = new Vector3(boy.amin.transform.position.x + 0.3f, boy.amin.transform.position.y + 0.9f, boy.amin.transform.position.z);
        }
        if (check == 3)
        {
            // For example, with the enamy at x 10 this passes once the boy's x exceeds 7.8.
            if (boy.amin.transform.position.x > enamy.amin.transform.position.x - 2.2f)
            {
                check = 4;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 5)
        {
            // Passes once the boy's x drops below the girl's x plus 1.5.
            if (boy.amin.transform.position.x < girl.amin.transform.position.x + 1.5f)
            {
                check = 6;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 7)
        {
            if (boy.amin.transform.position.x > enamy.amin.transform.position.x - 4.5f)
            {
                check = 8;
                StartCoroutine(DelayStart());
            }
        }
        // Evaluated in the same frame that set check to 8, right after DelayStart was started.
        if (check == 8)
        {
            if (girl.amin.transform.position.x > enamy.amin.transform.position.x - 4f)
            {
                check = 9;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 10)
        {
            // Passes when the enamy comes within 1.8 units of the girl from the left, or is
            // anywhere to her right.
            if (enamy.amin.transform.position.x > girl.amin.transform.position.x - 1.8f)
            {
                check = 11;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 12)
        {
            if (boy.amin.transform.position.x > enamy.amin.transform.position.x - 4f)
            {
                check = 13;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 14)
        {
            // Handled here directly. Setting 15 also lets the stage 15 test below run in this same
            // frame.
            if (tagetStopP1.position.x > boy.amin.transform.position.x)
            {
                check = 15;
                boy.amin.SetTrigger("idie");
            }
        }
        if (check == 15)
        {
            // Passes once the enamy's x drops below tagetStopP1's x plus 3.
            if (tagetStopP1.position.x > enamy.amin.transform.position.x - 3)
            {
                check = 16;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 17)
        {
            if (enamy.amin.transform.position.x > boy.amin.transform.position.x - 2.5f)
            {
                check = 18;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 19)
        {
            // Stages 19, 21, 23, 25 and 27 all use the 1.3 threshold, measured to the boy or, at
            // 23, to the girl.
            if (enamy.amin.transform.position.x > boy.amin.transform.position.x - 1.3f)
            {
                check = 20;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 21)
        {
            if (enamy.amin.transform.position.x > boy.amin.transform.position.x - 1.3f)
            {
                check = 22;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 23)
        {
            if (enamy.amin.transform.position.x > girl.amin.transform.position.x - 1.3f)
            {
                check = 24;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 25)
        {
            // From here the even stages go to DelayPlay instead of DelayStart.
            if (enamy.amin.transform.position.x > boy.amin.transform.position.x - 1.3f)
            {
                check = 26;
                StartCoroutine(DelayPlay());
            }
        }
        if (check == 27)
        {
            if (enamy.amin.transform.position.x > boy.amin.transform.position.x - 1.3f)
            {
                check = 28;
                StartCoroutine(DelayPlay());
            }
        }
        if (check == 29)
        {
            // Reversed test: it passes when the boy is more than 3.3 units to the left of the
            // enamy.
            if (boy.amin.transform.position.x < enamy.amin.transform.position.x - 3.3f)
            {
                check = 30;
                StartCoroutine(DelayPlay());
            }
        }
        if (check == 31)
        {
            if (boy.amin.transform.position.x > girl.amin.transform.position.x )
            {
                check = 32;
                StartCoroutine(DelayPlay());
                // Restores normal time, which has been 1.5 since the setup block.
                Time.timeScale = 1;
            }
        }
        if(check == 32)
        {
            // Runs every frame from the frame check becomes 32, placing the target 0.3 to the left
            // of and 1 above the boy. The girl's animator is then moved to that same point.
            tagetIK.position = new Vector3(boy.amin.transform.position.x - 0.3f, boy.amin.transform.position.y + 1f, boy.amin.transform.position.z);
            girl.amin.transform.position = tagetIK.position;
        }
    }
}
