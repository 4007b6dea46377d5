/*
 * Runs a scripted scene as a state machine keyed on the integer check. Update polls the positions
 * of the runners in boy, the girl and several marker transforms. When a threshold is crossed, it
 * advances check and restarts DelayStart. The matching DelayStart block plays animations, icons,
 * sounds and physics launches, and often moves check on again after timed waits. Runners enter one
 * at a time, boy[0] to boy[8], and each meets a scripted end before the next is switched on; at
 * stage 35 Uimanager is told the start story is complete, and Play continues through DelayPlay,
 * which Update drives again through stages 36 to 38.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Story19: MonoBehaviour
{
    /// <summary>
    /// Awake sets this to the newest instance, so with several in a scene the one whose Awake ran
    /// last wins.
    /// </summary>
    public static Story19 instance;
    /// <summary>
    /// Stage counter shared by Update, DelayStart and DelayPlay, running from 0 to 38. Stages 15,
    /// 27 and 37 are set only in Update and start no coroutine. Stages such as 12, 13, 21 and 31
    /// exist only while a coroutine is waiting. Start runs the stage 0 block only when check begins
    /// at 0.
    /// </summary>
    public int check;
    public Playerlv3 girl;
    /// <summary>
    /// Indexed from 0 to 8, so it needs at least nine entries. Each entry needs a CapsuleCollider2D
    /// and an animator whose transform has a second child, which Update uses as the tracked point.
    /// </summary>
    public List<Playerlv3> boy=new List<Playerlv3>();
    /// <summary>
    /// X threshold for boy[0], boy[4] and boy[8], and the spot bapBenh is moved to in stage 18.
    /// </summary>
    public Transform tagetStop;
    /// <summary>
    /// Most stage changes compare against this point, on x with an offset (for example x - 7 for
    /// boy[1] and x - 11 for boy[2]) or on y for falls.
    /// </summary>
    public Transform tagetStopClib;
    /// <summary>
    /// Height that boy[7] and boy[8] must reach to end stages 29 and 37.
    /// </summary>
    public Transform girlStop;
    /// <summary>
    /// Left-hand target shared by boy[7] and the girl; Update keeps it 0.35 right of and 1 above
    /// boy[7] during stages 31 to 33.
    /// </summary>
    public Transform tagetIK;
    public GameObject gach;
    public GameObject xaDon;
    public GameObject xaDonDai;
    public GameObject xaDu;
    public GameObject xaCamDai;
    public GameObject bapBenh;
    public GameObject rock;
    public GameObject byke;
    public GameObject car;
    public GameObject cau;
    public GameObject cauCam;
    public GameObject love;
    public GameObject sound;
    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // Begins at whatever value check holds; with the default 0 it runs the opening block.
        StartCoroutine(DelayStart());
    }

    /// <summary>
    /// Runs the block that matches check. Blocks only set check to values that no later block in
    /// this method tests, so one call runs one block. Update restarts the method each time it
    /// advances check, and code before a block's first yield runs inside Update's call, in the same
    /// frame.
    /// </summary>
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            girl.IsGirl(true);
            girl.amin.Play("idie hello19");
            // All runners are hidden and lose collision; each is switched back on only when its
            // turn begins.
            for(int i=0;i<boy.Count;i++)
            {
                boy[i].amin.gameObject.SetActive(false);
                boy[i].GetComponent<CapsuleCollider2D>().enabled = false;
            }
            // boy[0] walks until Update sees its root pass tagetStop.x, which is stage 1.
            boy[0].Turning(90);
            boy[0].amin.gameObject.SetActive(true);
            boy[0].amin.Play("walking19");
            check = 1;
        }

        // Stage 2 plays icons over about 4 seconds (0.1 + 1.5 + 1 + 3 × 0.3 + 0.5) before boy[0]
        // runs on; stage 3 then waits for tagetStopClib.x - 0.5.
        if (check == 2)
        {
            boy[0].amin.SetFloat("Blend",1);
            boy[0].amin.SetTrigger("idie");
            boy[0].CreateIcon();
            girl.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            // icon is read only after the 0.1 s wait that follows CreateIcon.
            boy[0].icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            girl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);

            
            
            yield return new WaitForSeconds(0.5f);
            boy[0].icon.GetComponent<Icon>().Loadicon("0");
            boy[0].amin.SetFloat("Blend",0);
            boy[0].amin.SetTrigger("run");
            check = 3;
        }

        // In stage 4, gach starts to fall only once a Rigidbody2D is added here, spinning at 200
        // degrees per second. It must not already carry one, since Unity allows only one
        // Rigidbody2D per GameObject.
        if (check == 4)
        {
            boy[0].amin.SetInteger("check", 2);
            yield return new WaitForSeconds(0.8f);
            gach.AddComponent<Rigidbody2D>();
            gach.GetComponent<Rigidbody2D>().angularVelocity = 200;
            boy[0].amin.SetInteger("check", 3);
            yield return new WaitForSeconds(0.25f);
            // boy[0] is struck about 1.05 s after stage 4 begins. Stage 5 then waits for its
            // tracked point to drop below tagetStopClib.y before the death in stage 6.
            boy[0].OnDieFocore3D(new Vector3(0, 0));
            // boy[1] starts running with xaDon, which Update keeps at its left hand through stages
            // 5 to 7.
            boy[1].amin.gameObject.SetActive(true);
            boy[1].Turning(90);
            boy[1].amin.Play("Run 19");
            xaDon.SetActive(true);
            check = 5;
        }

        // Stage 6 leaves check unchanged, so Update's stage 6 branch goes on polling boy[1].
        // Stages 14, 16, 17, 23, 24, 25, 26 and 28 follow the same pattern.
        if (check == 6)
        {
            SoundManager.instance.hitFight.Play();
            boy[0].Ondie();
            boy[0].ShowDP3D();
        }

        // After 0.4 s, stage 7 launches xaDu at (10, 5) and binds both of boy[1]'s hands to its
        // first child through EnamyIK. From stage 8, Update pins boy[1] 2 units below that child,
        // so the body follows the launched object.
        if (check == 7)
        {
            boy[1].amin.SetInteger("check", 4);
            yield return new WaitForSeconds(0.4f);
            xaDu.SetActive(true);
            xaDu.GetComponent<Rigidbody2D>().velocity=new Vector2(10,5);
            boy[1].amin.gameObject.AddComponent<EnamyIK>();
            boy[1].amin.GetComponent<EnamyIK>().rightHand = xaDu.transform.GetChild(0);
            boy[1].amin.GetComponent<EnamyIK>().leftHand = xaDu.transform.GetChild(0);
            boy[1].amin.GetComponent<EnamyIK>().handValue = 1;
            xaDon.SetActive(false);
            check = 8;
        }

        if (check == 9)
        {
            // IK is switched off before the death force, so the hands stop following xaDu.
            boy[1].amin.GetComponent<EnamyIK>().enabled = false;
            boy[1].OnDieFocore3D(new Vector3(10,0));
            SoundManager.instance.hitFight.Play();
            boy[1].Ondie();
            boy[1].ShowDP3D();
            boy[2].amin.gameObject.SetActive(true);
            boy[2].Turning(90);
            boy[2].amin.Play("Run 19");
            xaCamDai.SetActive(true);
            check = 10;
        }

        // Stage 11 repeats stage 7 with xaDonDai, launched at (10, 8). check becomes 12 at once,
        // so Update starts pinning boy[2]. After 1.5 s more it becomes 13, from which Update also
        // watches for a fall below tagetStopClib.y.
        if (check == 11)
        {
            boy[2].amin.SetInteger("check", 4);
            yield return new WaitForSeconds(0.4f);
            xaDonDai.SetActive(true);
            xaDonDai.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 8);
            xaCamDai.SetActive(false);
            boy[2].amin.gameObject.AddComponent<EnamyIK>();
            boy[2].amin.GetComponent<EnamyIK>().rightHand = xaDonDai.transform.GetChild(0);
            boy[2].amin.GetComponent<EnamyIK>().leftHand = xaDonDai.transform.GetChild(0);
            boy[2].amin.GetComponent<EnamyIK>().handValue = 1;
            check = 12;
            yield return new WaitForSeconds(1.5f);
            check = 13;
        }

        // Update moves boy[3] to stage 15 at tagetStopClib.x - 2, lifts it by 0.3 units per
        // second, and then moves it to stage 16 at tagetStopClib.x.
        if (check == 14)
        {
            boy[2].amin.GetComponent<EnamyIK>().enabled = false;
            boy[2].OnDieFocore3D(new Vector3(0,-5));
            SoundManager.instance.hitFight.Play();
            boy[2].Ondie();
            boy[2].ShowDP3D();
            boy[3].amin.gameObject.SetActive(true);
            boy[3].Turning(90);
            boy[3].amin.Play("Run 19");
        }

        if (check == 16)
        {
            // Children 1 and 2 are shown, then detached. After the first SetParent(null), the
            // former child 2 becomes child 1, so the repeated GetChild(1) detaches it too. Once
            // detached, they stay active when xaDu is hidden.
            xaDu.transform.GetChild(1).gameObject.SetActive(true);
            xaDu.transform.GetChild(2).gameObject.SetActive(true);
            xaDu.transform.GetChild(1).SetParent(null);
            xaDu.transform.GetChild(1).SetParent(null);
            xaDu.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            // The force comes 0.1 s later, while Update's stage 16 branch waits for boy[3] to drop
            // below tagetStopClib.y.
            boy[3].OnDieFocore3D(new Vector3());
        }
        if (check == 17)
        {
            SoundManager.instance.hitFight.Play();
            boy[3].Ondie();
            boy[3].ShowDP3D();
            boy[4].amin.gameObject.SetActive(true);
            boy[4].Turning(90);
            boy[4].amin.Play("Run 19");
            // Until boy[4] passes tagetStop.x, Update keeps bapBenh at its left hand.
            bapBenh.SetActive(true);
        }

        // In stage 18, boy[4] faces back for 2 s while bapBenh is set at tagetStop, then turns on.
        // From stage 19, Update keeps rock in its hand.
        if (check == 18)
        {
            boy[4].Turning(-90);
            bapBenh.transform.position = tagetStop.position;
            yield return new WaitForSeconds(2f);
            boy[4].Turning(90);
            check = 19;
        }
        
        // Stage 20 timeline: wait 1 s, show the icon 0.1 s later, wait 1 s, take the throw pose,
        // wait 0.6 s, then launch rock. Two seconds later, stage 22 lets Update move boy[4] 7
        // units right and 18 up per second, about 0.12 and 0.3 per frame at 60 frames per second.
        if (check == 20)
        {
            boy[4].amin.SetTrigger("idie");
            boy[4].transform.Translate(0,0.1f,0);
            yield return new WaitForSeconds(1f);
            boy[4].CreateIcon();
            yield return new WaitForSeconds(0.1f);
            boy[4].icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            boy[4].amin.SetInteger("check", 5);
            boy[2].amin.SetInteger("check", 4);
            yield return new WaitForSeconds(0.6f);
            // Setting 21 before the launch ends Update's stage 20 branch, which would otherwise
            // keep pinning rock to the hand and override its velocity.
            check = 21;
            // rock keeps this Rigidbody2D (mass 3, velocity (1.5, 10), 400 degrees per second).
            // Stages 23, 33 and 35 only read it back with GetComponent, so they rely on this stage
            // having run.
            rock.AddComponent<Rigidbody2D>();
            rock.GetComponent<Rigidbody2D>().mass = 3;
            rock.GetComponent<Rigidbody2D>().velocity = new Vector2(1.5f,10);
            rock.GetComponent<Rigidbody2D>().angularVelocity = 400;
            yield return new WaitForSeconds(2f);
            SoundManager.instance.metaHit.Play();
            boy[4].icon.GetComponent<Icon>().Loadicon("0");
            boy[4].amin.SetInteger("check", 6);
            check = 22;
        }
        // In stage 23, boy[4] is shifted 2 units and knocked down while rock rolls back at -2.5.
        // Update waits for boy[4] to fall 0.1 below the girl's tracked point.
        if (check == 23)
        {
            boy[4].transform.Translate(2,0,0);
            boy[4].OnDieFocore3D(new Vector3());
            rock.GetComponent<Rigidbody2D>().velocity = new Vector2(-2.5f,0);

        }
        // In stage 24, boy[5] is parented to the bike's first child and made kinematic with its
        // collider off, so it rides along. Both wheels and the frame get the same 20 units per
        // second so they start together.
        if (check == 24)
        {
            SoundManager.instance.hitFight.Play();
            boy[4].Ondie();
            boy[4].ShowDP3D();
            byke.SetActive(true);
            boy[5].amin.gameObject.SetActive(true);
            boy[5].amin.Play("sitingDriving 19");
            boy[5].amin.transform.Rotate(0,-90,0);
            boy[5].GetComponent<CapsuleCollider2D>().enabled = false;
            boy[5].GetComponent<Rigidbody2D>().bodyType=RigidbodyType2D.Kinematic;

            boy[5].transform.SetParent(byke.transform.GetChild(0));
            boy[5].transform.localPosition= Vector2.zero;
            boy[5].transform.localPosition = new Vector3(-0.112f,0.223f,-0.19f);
            boy[5].transform.localEulerAngles = new Vector3(0,0,-5);
            byke.transform.GetChild(0).GetChild(0).GetComponent<Rigidbody2D>().velocity=new Vector2(20,0);
            byke.transform.GetChild(0).GetChild(1).GetComponent<Rigidbody2D>().velocity=new Vector2(20,0);
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(20,0);

        }
        // Disabling both WheelJoint2D components frees the wheels from the frame. boy[5] is
        // unparented before the force, so it is thrown on its own.
        if (check == 25)
        {
            byke.transform.GetChild(0).GetChild(0).GetComponent<WheelJoint2D>().enabled = false;
            byke.transform.GetChild(0).GetChild(1).GetComponent<WheelJoint2D>().enabled = false;
            SoundManager.instance.bikeCrash.Play();
            boy[5].transform.SetParent(null);
            boy[5].OnDieFocore3D(new Vector3(15,0,0));
        }
        // In stage 26, boy[6] rides the car's first child, offset 0.3 left, at 30 units per
        // second. Update plays the crash sound at stage 27, once within 20 of tagetStop.x, before
        // the impact at tagetStopClib.x - 1.
        if (check == 26)
        {
            SoundManager.instance.hitFight.Play();
            boy[5].Ondie();
            boy[5].ShowDP3D();
            car.SetActive(true);
            boy[6].amin.gameObject.SetActive(true);
            boy[6].Turning(90);
            boy[6].amin.Play("sitingDriving 19");
            boy[6].GetComponent<CapsuleCollider2D>().enabled = false;
            boy[6].GetComponent<Rigidbody2D>().bodyType=RigidbodyType2D.Kinematic;

            boy[6].transform.SetParent(car.transform.GetChild(0));
            boy[6].transform.localPosition= Vector2.zero;
            boy[6].transform.Translate(-0.3f,0,0);
            
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity=new Vector2(30,0);
        }

        // Stage 28 swaps the car's first two children for child 2 and gives its four pieces 15
        // units per second. Child 2 is detached before car is hidden, so the pieces stay active.
        if (check == 28)
        {
            boy[6].transform.SetParent(null);
            boy[6].Ondie();
            boy[6].ShowDP3D();
            boy[6].OnDieFocore3D(new Vector3(15,0,0));
            
            car.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
            car.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            car.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
            
            
            car.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Rigidbody2D>().velocity=new Vector2(15,0);
            car.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Rigidbody2D>().velocity=new Vector2(15,0);
            car.transform.GetChild(0).GetChild(2).GetChild(2).GetComponent<Rigidbody2D>().velocity=new Vector2(15,0);
            car.transform.GetChild(0).GetChild(2).GetChild(3).GetComponent<Rigidbody2D>().velocity=new Vector2(15,0);
            car.transform.GetChild(0).GetChild(2).SetParent(null);
            car.SetActive(false);
            // boy[7] arrives with cauCam at its left hand (Update, stage 28). It switches to cau
            // at stage 29, once past tagetStopClib.x - 5.
            boy[7].amin.gameObject.SetActive(true);
            boy[7].Turning(90);
            boy[7].amin.Play("Run 19");
            cauCam.SetActive(true);
            boy[7].CreateIcon();
            yield return new WaitForSeconds(0.1f);
            boy[7].icon.GetComponent<Icon>().Loadicon("love");
            

        }
        if (check == 29)
        {
            boy[7].amin.SetFloat("Blend", 2);
            cau.SetActive(true);
            cauCam.SetActive(false);
         }
        // Stage 30 runs about 4.7 s (1 + 1.5 + 0.2 + 1.5 + 1.5). At 31, boy[7] and the girl each
        // get an EnamyIK whose left hand follows tagetIK.
        if (check == 30)
        {
            boy[7].amin.SetFloat("Blend", 0);
            girl.amin.SetFloat("Blend", 2);
            boy[7].amin.Play("idie hello19");
            yield return new WaitForSeconds(1f);
            boy[7].icon.GetComponent<Icon>().Loadicon("love");
            girl.icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(1.5f);
            check = 31;
            boy[7].amin.gameObject.AddComponent<EnamyIK>();
            boy[7].amin.GetComponent<EnamyIK>().handValue = 1;
            boy[7].amin.GetComponent<EnamyIK>().leftHand = tagetIK;
            yield return new WaitForSeconds(0.2f);
            love.SetActive(true);
            girl.Turning(-90);
            girl.transform.Translate(0,-0.03f,0);
            girl.amin.gameObject.AddComponent<EnamyIK>();
            girl.amin.GetComponent<EnamyIK>().handValue = 1;
            girl.amin.GetComponent<EnamyIK>().leftHand = tagetIK;
            // boy[7]'s z is set to the girl's so both hands reach the same target in depth.
            boy[7].amin.transform.position = new Vector3(boy[7].amin.transform.position.x,boy[7].amin.transform.position.y,girl.amin.transform.position.z);
            yield return new WaitForSeconds(1.5f);
            boy[7].icon.GetComponent<Icon>().Loadicon("loveone");
            girl.icon.GetComponent<Icon>().Loadicon("loveone");
            yield return new WaitForSeconds(1.5f);
            boy[8].amin.gameObject.SetActive(true);
            boy[8].Turning(90);
            boy[8].amin.Play("Run 19");
            check = 32;
            
            
            
        }

        // In stage 33, boy[8] throws rock at (6, 10) with 700 degrees per second after 1 s.
        // Setting 34 first ends Update's stage 33 branch, which holds rock in the hand.
        if (check == 33)
        {
            boy[8].amin.SetInteger("check",7);
            yield return new WaitForSeconds(1f);
            check = 34;
            rock.GetComponent<Rigidbody2D>().velocity = new Vector2(6,10);
            rock.GetComponent<Rigidbody2D>().angularVelocity = 700;
            

        }

        // Stage 35 closes the first part after about 4 s (1.5 + 0.5 + 0.5 + 1.5). IK is dropped on
        // both, and Uimanager is told the start story is complete. check stays 35, which DelayPlay
        // tests.
        if (check == 35)
        {
            SoundManager.instance.hitFight.Play();
            boy[7].amin.SetInteger("check",8);
            boy[7].Ondie();
            rock.GetComponent<Rigidbody2D>().velocity = new Vector2(-4,0);
            yield return new WaitForSeconds(1.5f);
            love.SetActive(false);
            girl.icon.GetComponent<Icon>().Loadicon("buon");
            girl.amin.GetComponent<EnamyIK>().enabled = false;
            boy[7].amin.GetComponent<EnamyIK>().enabled = false;
            girl.Turning(90);
            girl.amin.SetFloat("Blend", 3);
            yield return new WaitForSeconds(0.5f);
            boy[8].CreateIcon();
            yield return new WaitForSeconds(0.5f);
            boy[8].icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
            
            
         
        }
        
     
     
    }
    /// <summary>
    /// Acts only at stage 35 or 38; at any other value, DelayPlay passes every block and ends.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        // boy[8] starts running 1 s after Play; Update then takes it through stages 36 and 37.
        if (check == 35)
        {
            boy[8].amin.SetInteger("check",-11);
            yield return new WaitForSeconds(1f);
            boy[8].amin.SetTrigger("run");
            check = 36;
            girl.icon.GetComponent<Icon>().Loadicon("tucgian");
        }

        // In stage 38, the girl turns and strikes after 0.8 s, and boy[8] gets both force calls.
        // 1.5 s later she walks on. No stage follows, so check stays 38.
        if (check == 38)
        {
            boy[8].amin.SetFloat("Blend", 0);
            boy[8].amin.Play("idie hello19");
            girl.transform.Translate(0.2f,0,0);
            yield return new WaitForSeconds(0.5f);
            girl.Turning(180);
            
            girl.amin.SetInteger("check",9);
            yield return new WaitForSeconds(0.3f);
            girl.transform.Translate(0, 0.3f, 0);
            SoundManager.instance.hitFight.Play();
            boy[8].Ondie();
            boy[8].ShowDP3D();
            boy[8].OnDieFocore3D(new Vector3(0, 0, 0));
            boy[8].OnDieFocore3DTaget(new Vector3(-150,100,0),9);
            yield return new WaitForSeconds(1.5f);
            girl.Turning(90);
            girl.amin.SetInteger("check",-11);
            girl.amin.SetFloat("Blend", 3);
            girl.amin.Play("walking19");
            girl.icon.GetComponent<Icon>().Loadicon("buon");
        }
        
        
        
    }

    /// <summary>
    /// Each branch tests check as it stands when reached. A change made by one branch can therefore
    /// let a later branch run in the same frame, as when stage 5 becomes 6 and the stage 6 branch
    /// then tests boy[1].
    /// </summary>
    void Update()
    {
        if (check == 1)
        {
            if (boy[0].amin.transform.position.x > tagetStop.position.x)
            {
                 check = 2;
                StartCoroutine(DelayStart());
            }
        }


        if (check == 3)
        {
            if (boy[0].amin.transform.position.x > tagetStopClib.position.x - 0.5f)
            {
                check = 4;
                StartCoroutine(DelayStart());
            }

        }

        if (check == 5)
        {
            // Falls are detected on y and runs on x, always using GetChild(1) of the animator's
            // transform as the tracked point.
            if (boy[0].amin.transform.GetChild(1).position.y < tagetStopClib.position.y)
            {
                check = 6;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 6)
        {
            if (boy[1].amin.transform.GetChild(1).position.x > tagetStopClib.position.x - 7)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 5 || check == 6 || check == 7)
        {
            // xaDon is copied to boy[1]'s left hand bone each frame; GetBoneTransform needs a
            // humanoid animator.
            xaDon.transform.position = boy[1].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }

        if (check == 8)
        {
            xaDu.transform.position = new Vector3(xaDu.transform.position.x, xaDu.transform.position.y,
                boy[1].amin.transform.position.z);
            // Writing the root position every frame overrides the animator, so boy[1] follows
            // xaDu's first child until stage 9.
            boy[1].amin.transform.position = new Vector3(xaDu.transform.GetChild(0).position.x,
                xaDu.transform.GetChild(0).position.y - 2, xaDu.transform.GetChild(0).position.z);
            if (boy[1].amin.transform.GetChild(1).position.x > tagetStopClib.position.x)
            {
                check = 9;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 10 || check == 11)
        {
            xaCamDai.transform.position = boy[2].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if (check == 10)
        {
            if (boy[2].amin.transform.GetChild(1).position.x > tagetStopClib.position.x - 11)
            {
                check = 11;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 12 || check == 13)
        {
            xaDonDai.transform.position = new Vector3(xaDonDai.transform.position.x, xaDonDai.transform.position.y,
                boy[2].amin.transform.position.z);
            boy[2].amin.transform.position = new Vector3(xaDonDai.transform.GetChild(0).position.x,
                xaDonDai.transform.GetChild(0).position.y - 2, xaDonDai.transform.GetChild(0).position.z);
        }
        if (check == 13)
        {
            if (boy[2].amin.transform.GetChild(1).position.y < tagetStopClib.position.y)
            {
                check = 14;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 14)
        {
            if (boy[3].amin.transform.GetChild(1).position.x > tagetStopClib.position.x - 2)
            {
                check = 15;
                boy[3].amin.SetFloat("Blend",2);
            }
        }
        if (check == 15)
        {
            boy[3].transform.Translate(0,0.3f*Time.deltaTime,0);
            if (boy[3].amin.transform.GetChild(1).position.x > tagetStopClib.position.x)
            {
                check = 16;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 16)
        {
            if (boy[3].amin.transform.GetChild(1).position.y < tagetStopClib.position.y)
            {
                check = 17;
                StartCoroutine(DelayStart());
            }
        }
        
 
        if (check == 17)
        {
            // bapBenh follows the hand only in this stage; stage 18 places it at tagetStop
            // instead.
            bapBenh.transform.position = boy[4].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            if (boy[4].amin.transform.GetChild(1).position.x > tagetStop.position.x)
            {
                check = 18;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 19)
        {
            rock.transform.position = boy[4].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            if (boy[4].amin.transform.GetChild(1).position.x > tagetStop.position.x - 1.9f)
            {
                check = 20;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 20)
        {
            rock.transform.position = boy[4].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }

        if (check == 22)
        {
            // The climb uses Time.deltaTime, so its speed per second does not depend on frame
            // rate.
            boy[4].transform.Translate(7*Time.deltaTime,18*Time.deltaTime,0);
            if (boy[4].amin.transform.GetChild(1).position.x >
                girl.amin.transform.GetChild(1).position.x)
            {
                check = 23;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 23)
        {
            if (boy[4].amin.transform.GetChild(1).position.y <
                girl.amin.transform.GetChild(1).position.y - 0.1f)
            {
                check = 24;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 24)
        {
            if (boy[5].amin.transform.GetChild(1).position.x > tagetStopClib.position.x - 1)
            {
                check = 25;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 25)
        {
            if (boy[5].amin.transform.GetChild(1).position.x > tagetStopClib.position.x)
            {
                check = 26;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 26)
        {
            if (boy[6].amin.transform.GetChild(1).position.x > tagetStop.position.x - 20)
            {
                check = 27;
                SoundManager.instance.CarCrash.Play();
            }
        }
        if (check == 27)
        {
            if (boy[6].amin.transform.GetChild(1).position.x >
                tagetStopClib.position.x - 1)
            {
                check = 28;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 28)
        {
            cauCam.transform.position = boy[7].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            if (boy[7].amin.transform.GetChild(1).position.x > tagetStopClib.position.x-5)
            {
                check = 29;
                StartCoroutine(DelayStart());
                
            }
        }

        if (check == 29)
        {
            // Uses the root's y, not the tracked child, unlike most other stage checks.
            if (boy[7].amin.transform.position.y >= girlStop.position.y)
            {
                check = 30;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 31 || check == 32  ||check == 33  )
        {
            // tagetIK follows boy[7] so the girl's left hand stays with it. It stops moving at
            // stage 34, when the rock is thrown.
            tagetIK.position = new Vector3(boy[7].amin.transform.position.x+0.35f,boy[7].amin.transform.position.y+1,boy[7].amin.transform.position.z);
        }

        if (check == 32)
        {
            if (boy[8].amin.transform.GetChild(1).position.x > tagetStop.position.x)
            {
                check = 33;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 33)
        {
            rock.transform.position = boy[8].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }

        if (check == 34)
        {
            // rock, now driven by physics, ends stage 34 once it comes within 0.1 of boy[7]'s
            // tracked point on x.
            if (rock.transform.position.x > boy[7].amin.transform.GetChild(1).position.x - 0.1f)
            {
                check = 35;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 36)
        {
            // Stages 36 and 37 mirror 28 and 29 for boy[8]: Blend 2 at tagetStopClib.x - 4.5, then
            // DelayPlay at girlStop.y.
            if (boy[8].amin.transform.GetChild(1).position.x > tagetStopClib.position.x - 4.5f)
            {
                check = 37;
                boy[8].amin.SetFloat("Blend", 2);
            }
        }

        if (check == 37)
        {
            if (boy[8].amin.transform.position.y >= girlStop.position.y)
            {
                check = 38;
                StartCoroutine(DelayPlay());
            }
        }


    }
}
