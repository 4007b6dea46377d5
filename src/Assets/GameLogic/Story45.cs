/*
 * Runs a scripted battle cutscene as a state machine held in the integer check. Update polls
 * positions each frame. When a condition is met it moves check to an odd value and restarts
 * DelayStart, which runs the block for that value and, at its end, sets the next even value that
 * Update then waits on. The states lead from the opening fist fight through the gunfight to the
 * arrival of the tank. At state 12 DelayStart calls the UI manager. Play then runs DelayPlay,
 * which drives the two tank shots. States 13 to 15 are shared between Update and DelayPlay in the
 * same way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story45 : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it is only valid once this component has started.
    /// </summary>
    public static Story45 instance;
    /// <summary>
    /// Current cutscene step. Its value selects which block DelayStart or DelayPlay runs and which
    /// condition Update checks.
    /// </summary>
    private int check;
    public Material mt;
    public Playerlv3 playerBlack;
    public Playerlv3 playerBlack1;
    public Playerlv3 playerBlack2;
    public Playerlv3 playerBlue;
    public Playerlv3 playerBlue1;
    public Playerlv3 playerBlue2;
    public Playerlv3 playerBlue3;
    public GameObject bat;
    public GameObject ax;
    public GameObject gun;
    public GameObject gunXe;
    public GameObject xe;
    public GameObject xeBox;
    public GameObject bullet;
    public GameObject tank;
    public Transform stopXe;
    public Transform stopQuan;
    public Transform stopTank;
    public Transform quannn;
    /// <summary>
    /// dan and dan1 hold the two aimed bullets so that Update can watch their x position and
    /// destroy them on arrival.
    /// </summary>
    GameObject dan;
    GameObject dan1;
    /// <summary>
    /// Filled in state 10 with the Playerlv3 of every child of quannn.
    /// </summary>
    public List<Playerlv3> quan = new List<Playerlv3>();
    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        // Setup step at state 0, run once from Start: the bat and the axe go to the right hands,
        // the blue side gets the shared material, every 2D capsule collider is turned off, and two
        // fighters are seated in the car and the tank.
        if (check == 0)
        {
            // start 
            bat.transform.SetParent(playerBlack.amin.GetBoneTransform(HumanBodyBones.RightHand));
            ax.transform.SetParent(playerBlue1.amin.GetBoneTransform(HumanBodyBones.RightHand));

            playerBlack.Run(true);
            playerBlue.Run(false);


            // chamnform

            playerBlue.ColorChange(mt);
            playerBlue1.ColorChange(mt);
            playerBlue2.ColorChange(mt);
            playerBlue3.ColorChange(mt);

            playerBlue.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlue1.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlue2.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlue3.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlack.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlack1.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlack2.GetComponent<CapsuleCollider2D>().enabled = false;
            // userXe

            playerBlue3.amin.transform.SetParent(xe.transform);
            // The blue car driver and the black tank driver get the same local offset inside their
            // vehicles. OnSitDown takes true for the car and false for the tank.
            playerBlue3.amin.transform.localPosition = new Vector3(0.35f, -0.73f, 1.68f);
            playerBlue3.OnSitDown(true);

            playerBlack2.amin.transform.SetParent(tank.transform);
            playerBlack2.amin.transform.localPosition = new Vector3(0.35f, -0.73f, 1.68f);
            playerBlack2.OnSitDown(false);


        }
        // State 1: the black fighter kicks the first blue fighter. One second later the victim is
        // knocked down with a force of 5 along x. The black fighter then turns, with Blend 1,
        // while the blue axe fighter runs in. After a further 1.5 s the black fighter runs again,
        // and setting 2 hands control back to Update.
        if (check == 1)
        {
            playerBlack.amin.SetFloat("Blend", 0.75f);
            playerBlack.amin.SetTrigger("kick");
            playerBlack.Turning(0);
            yield return new WaitForSeconds(1f);
            SoundManager.instance.hitFight.Play();
            playerBlue.Ondie();
            playerBlue.OnDieFocore3D(new Vector3(5, 0, 0));
            yield return new WaitForSeconds(1f);
            playerBlack.Turning(90);
            playerBlack.amin.SetFloat("Blend", 1);
            playerBlue1.Run(false);
            yield return new WaitForSeconds(1.5f);
            playerBlack.amin.SetFloat("Blend", 0);
            playerBlack.Run(true);
            check = 2;
        }
        // State 3: both fighters kick at the same moment. This time the black fighter falls,
        // pushed along negative x, and the second black fighter starts running. Setting 4 makes
        // Update begin tracking the gun.
        if (check == 3)
        {
            playerBlack.amin.SetFloat("Blend", 0.75f);
            playerBlack.amin.SetTrigger("kick");
            playerBlack.Turning(0);
            playerBlue1.amin.SetFloat("Blend", 0.75f);
            playerBlue1.amin.SetTrigger("kick");
            playerBlue1.Turning(180);
            yield return new WaitForSeconds(1f);
            SoundManager.instance.hitFight.Play();
            playerBlack.Ondie();
            playerBlack.OnDieFocore3D(new Vector3(-5, 0, 0));
            yield return new WaitForSeconds(1f);
            playerBlue1.Turning(-90);
            playerBlue1.amin.SetFloat("Blend", 1);
            playerBlack1.Run(true);
            check = 4;
        }
        // State 5: the gunman plays the "idie" trigger with Blend 6. Turning off the animator
        // after 0.5 s freezes the pose while the blue fighters run in. It is briefly turned back
        // on for the first shot.
        if (check == 5)
        {
            playerBlack1.amin.SetTrigger("idie");
            playerBlack1.amin.SetFloat("Blend", 6f);
            yield return new WaitForSeconds(0.5f);

            playerBlack1.amin.enabled = false;
            yield return new WaitForSeconds(0.5f);
            playerBlue1.amin.SetFloat("Blend", 0);
            playerBlue2.Run(false);
            playerBlue1.Run(false);
            yield return new WaitForSeconds(1f);
            playerBlack1.amin.enabled = true;
            // The bullet is spawned at the gun's grandchild, the muzzle point, and given direction
            // (15, 0). The reference is kept in dan for the state 6 check in Update.
            dan = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan.GetComponent<Bullet>().isLine = false;
            dan.GetComponent<Bullet>().direction = new Vector2(15, 0);
            // check becomes 6 before the final wait, so Update starts tracking dan at once. The
            // animator is frozen again 0.3 s later.
            check = 6;
            yield return new WaitForSeconds(0.3f);
            playerBlack1.amin.enabled = false;

        }
        // State 7: the first bullet has reached the axe fighter. It is removed, the fighter is
        // knocked down, and a second aimed bullet goes to dan1, watched in state 8.
        if (check == 7)
        {

            Destroy(dan);
            playerBlue1.ShowDP3D();
            playerBlue1.Ondie();
            playerBlue1.OnDieFocore3D(new Vector3(5, 3, 0));
            yield return new WaitForSeconds(1f);
            dan1 = null;
            dan1 = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan1.GetComponent<Bullet>().isLine = false;
            dan1.GetComponent<Bullet>().direction = new Vector2(15, 0);
            check = 8;
        }
        // State 9: the second blue fighter falls, and the car starts driving left at 10 units per
        // second. Update waits for it to pass stopXe.
        if (check == 9)
        {
            playerBlue2.ShowDP3D();
            playerBlue2.Ondie();
            playerBlue2.OnDieFocore3D(new Vector3(5, 3, 0));
            xe.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
        }
        // State 10: the car is frozen in place and the gunman fires a long burst. Then the car's
        // gun fires back, the gunman falls, and the soldier wave comes in.
        if (check == 10)
        {
            xe.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBlack1.amin.enabled = true;
            GameObject firstShot = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            firstShot.GetComponent<Bullet>().isLine = false;
            firstShot.GetComponent<Bullet>().direction = new Vector2(25, Random.Range(-0.5f,0.8f));
            yield return new WaitForSeconds(1f);
            // The 18 shots are spaced 0.1 s apart, with a slight random upward tilt. Counting the
            // first shot, 19 bullets are fired.
            for (int i = 0; i < 18; i++ )
            {
                yield return new WaitForSeconds(0.1f);
                // Pauses at i = 6 and i = 12 only, freezing the animator for 0.5 s each time. The
                // loop therefore takes 18 × 0.1 + 2 × 0.5 = 2.8 s.
                if (i%6 == 0 && i != 0 )
                {
                    playerBlack1.amin.enabled = false;
                    yield return new WaitForSeconds(0.5f);
                    playerBlack1.amin.enabled = true;
                }
                GameObject shot = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
                shot.GetComponent<Bullet>().isLine = false;
                shot.GetComponent<Bullet>().direction = new Vector2(25, Random.Range(-0.5f, 0.8f));
               
            }
            playerBlack1.amin.enabled = false;
            yield return new WaitForSeconds(1f);
            // The car gun is tilted to 8 degrees for one shot aimed down-left at (-25, -3). The
            // gunman is knocked down 0.6 s later.
            gunXe.transform.eulerAngles = new Vector3(0, 0, 8);
            GameObject carShot = Instantiate(bullet, gunXe.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            carShot.GetComponent<Bullet>().isLine = false;
            carShot.GetComponent<Bullet>().direction = new Vector2(-25, -3);
            yield return new WaitForSeconds(0.6f);
            playerBlack1.ShowDP3D();
            playerBlack1.Ondie();
            playerBlack1.OnDieFocore3D(new Vector3(-5, 3, 0));
            quannn.gameObject.SetActive(true);
            // quannn is activated first, but each child soldier is hidden and has its collider
            // turned off before being queued in quan. They are then shown one by one below.
            foreach (Transform soldier in quannn)
            {
                soldier.gameObject.SetActive(false);
                soldier.GetComponent<CapsuleCollider2D>().enabled = false;
                quan.Add(soldier.GetComponent<Playerlv3>());
            }
            // Runs the car gun burst alongside the soldier spawn. The cheer is turned off once
            // every soldier is out.
            StartCoroutine(DelayGun(65));
            int pose = 0;
            SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());
            // Each soldier takes 0.4 s: it is shown, gets a QuanSo aimed at stopQuan and starts
            // running. After 0.2 s it gets one of four Blend values.
            for ( int i = 0; i < quan.Count; i ++)
            {
                yield return new WaitForSeconds(0.2f);
                quan[i].gameObject.SetActive(true);
                quan[i].gameObject.AddComponent<QuanSo>();
                quan[i].GetComponent<QuanSo>().tageDie = stopQuan;
                quan[i].Run(true);
                yield return new WaitForSeconds(0.2f);
                // The integer Random.Range gives 0 to 3, which maps to Blend 0, 1, 3 or 4.
                pose = Random.Range(0, 4);
                if (pose == 0)
                {
                    quan[i].amin.SetFloat("Blend", 0);
                }
                if (pose == 1)
                {
                    quan[i].amin.SetFloat("Blend", 1);
                }
                if (pose == 2)
                {
                    quan[i].amin.SetFloat("Blend", 3f);
                }
                if (pose == 3)
                {
                    quan[i].amin.SetFloat("Blend", 4);
                }
            }
            yield return new WaitForSeconds(1f);
            SoundManager.instance.OnOffHooray();
            // State 11 hands control to Update, which drives the tank right until it passes
            // stopTank.
            check = 11;
        }
        // State 12: the UI manager is notified after one second. From here the story continues
        // through Play.
        if (check == 12)
        {
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0f);
    }
    /// <summary>
    /// Fires the car gun shots times, 0.1 s per cycle, so 65 shots last about 6.5 s. Each cycle
    /// pushes the barrel child forward 0.1 and back again as recoil, and sets a random angle
    /// between 9 and 14 degrees.
    /// </summary>
    IEnumerator DelayGun(int shots)
    {
        yield return new WaitForSeconds(2f);
        gunXe.transform.eulerAngles = new Vector3(0, 0, 15);
        for (int i = 0; i < shots; i++)
        {
            gunXe.transform.GetChild(0).Translate(0.1f, 0,0);
            yield return new WaitForSeconds(0.05f);
            gunXe.transform.eulerAngles = new Vector3(0, 0, 5);
            GameObject carShot = Instantiate(bullet, gunXe.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            carShot.GetComponent<Bullet>().isLine = false;
            carShot.GetComponent<Bullet>().direction = new Vector2(-25, Random.Range(-6f, -3f));
            gunXe.transform.eulerAngles = new Vector3(0, 0, Random.Range(9, 15));
            gunXe.transform.GetChild(0).Translate(-0.1f, 0, 0);
            yield return new WaitForSeconds(0.05f);
        }
    }
    public  void Play()
    {
        // Has effect only when check is 12 or 15. DelayPlay does nothing in any other state.
        StartCoroutine(DelayPlay());
    }
   public IEnumerator DelayPlay()
    {
        // Tank sequence: the car keeps firing while the tank fires twice. Each shot plays a sound,
        // shakes the camera and activates a pair of children of the barrel. check is set to 13 or
        // 14 so that Update moves the shell that has just been shown.
        if (check == 12)
        {
            StartCoroutine(DelayGunTank(50));
            yield return new WaitForSeconds(3f);
            SoundManager.instance.tankShoot.Play();
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
            tank.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(true);
            tank.transform.GetChild(0).GetChild(0).GetChild(2).gameObject.SetActive(true);
            check = 13;
            // Recoil: 7 steps back and 7 forward of 0.05 each. The barrel moves 0.35 and returns
            // to where it started.
            for (int i = 0; i < 14; i++)
            {
                yield return new WaitForSeconds(0.05f);
                if (i < 7)
                {
                    tank.transform.GetChild(0).GetChild(0).Translate(-0.05f,0,0);
                }
                else
                {
                    tank.transform.GetChild(0).GetChild(0).Translate(0.05f, 0, 0);
                }
                
            }
            yield return new WaitForSeconds(1f);
            // Lowers the turret by 20 × 0.32 = 6.4 degrees before the second shot.
            for (int i = 0; i < 20; i++)
            {
                yield return new WaitForSeconds(0.05f);
                tank.transform.GetChild(0).Rotate(0, 0, -0.32f);
            }
            yield return new WaitForSeconds(1f);
            SoundManager.instance.tankShoot.Play();
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
            tank.transform.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(true);
            tank.transform.GetChild(0).GetChild(0).GetChild(3).gameObject.SetActive(true);
            check = 14;
            for (int i = 0; i < 14; i++)
            {
                yield return new WaitForSeconds(0.05f);
                if (i < 7)
                {
                    tank.transform.GetChild(0).GetChild(0).Translate(-0.05f, 0, 0);
                }
                else
                {
                    tank.transform.GetChild(0).GetChild(0).Translate(0.05f, 0, 0);
                }

            }
        }
        // State 15: the second shell has reached the car. The TNT on that shell is triggered with
        // dt 0, the car is swapped for xeBox at the same position, and the driver is thrown
        // straight up.
        if (check == 15)
        {
            tank.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<TNT>().dt = 0;
            tank.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<TNT>().No();
            xeBox.transform.position = xe.transform.position;
            xe.SetActive(false);
            xeBox.SetActive(true);

            playerBlue3.Ondie();
            playerBlue3.ShowDP3D();
            playerBlue3.OnDieFocore3D(new Vector3(0, 8, 0));

        }
    }
    /// <summary>
    /// Same recoil pattern as DelayGun, with smaller steps and a flatter random spread, here from
    /// -3 to 2 on y and -4 to 3 degrees on the angle.
    /// </summary>
    IEnumerator DelayGunTank(int shots)
    {
        yield return new WaitForSeconds(1f);
        gunXe.transform.eulerAngles = new Vector3(0, 0, 0);
        for (int i = 0; i < shots; i++)
        {
            gunXe.transform.GetChild(0).Translate(0.05f, 0, 0);
            yield return new WaitForSeconds(0.05f);
            gunXe.transform.eulerAngles = new Vector3(0, 0, 5);
            GameObject carShot = Instantiate(bullet, gunXe.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            carShot.GetComponent<Bullet>().isLine = false;
            carShot.GetComponent<Bullet>().direction = new Vector2(-25, Random.Range(-3f, 2f));
            gunXe.transform.eulerAngles = new Vector3(0, 0, Random.Range(-4, 4));
            gunXe.transform.GetChild(0).Translate(-0.05f, 0, 0);
            yield return new WaitForSeconds(0.05f);
        }
    }
    void Update()
    {
        if (check == 0)
        {
            // The first child of each animator transform serves as the body position. State 0 ends
            // when the black fighter is within 6.5 units of the first blue fighter.
            if (playerBlack.amin.transform.GetChild(0).position.x > playerBlue.amin.transform.GetChild(0).position.x -6.5f)
            {
                check = 1;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 2)
        {
            if (playerBlack.amin.transform.GetChild(0).position.x > playerBlue1.amin.transform.GetChild(0).position.x - 2.5f)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 4)
        {
            // In states 4 through 10 the gun is moved to the gunman's right-hand bone every frame,
            // so it follows the hand.
            gun.transform.position = playerBlack1.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            if (playerBlack1.amin.transform.GetChild(0).position.x > playerBlue1.amin.transform.GetChild(0).position.x - 12f)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
        }
        if (check ==5 || check ==7 || check == 6 || check == 8 || check == 9 || check == 10 )
        {

            gun.transform.position = playerBlack1.amin.GetBoneTransform(HumanBodyBones.RightHand).position;

            
        }
        if (check == 6)
        {
            // An aimed bullet counts as a hit once its x passes the victim's. This works because
            // both aimed bullets travel toward positive x.
            if (dan.transform.position.x > playerBlue1.amin.transform.GetChild(0).position.x)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 8)
        {
            if (dan1.transform.position.x > playerBlue2.amin.transform.GetChild(0).position.x)
            {
                Destroy( dan1);
                check = 9;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 9)
        {
            // The car drives toward negative x, so the state ends once its driver is left of
            // stopXe.
            if (stopXe.position.x > playerBlue3.amin.transform.GetChild(0).position.x  )
            {
                check = 10;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 11)
        {
            // Moves the tank 3 units per second along its own x axis until it is right of
            // stopTank.
            tank.transform.Translate(new Vector3(3 * Time.deltaTime, 0, 0));
            if (tank.transform.position.x > stopTank.position.x)
            {
                check = 12;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 13)
        {
            // States 13 and 14 fly the shell that was just activated at 50 units per second. The
            // second shell also drops 3 units per second and triggers state 15 within one unit of
            // the car driver.
            tank.transform.GetChild(0).GetChild(0).GetChild(0).Translate(50 * Time.deltaTime, 0, 0);
        }
        if (check == 14)
        {
            tank.transform.GetChild(0).GetChild(0).GetChild(1).Translate(50 * Time.deltaTime, -3*Time.deltaTime, 0);
            if (tank.transform.GetChild(0).GetChild(0).GetChild(1) .position.x > playerBlue3.amin.transform.GetChild(0).position.x - 1f)
            {
                check = 15;
                StartCoroutine(DelayPlay());
            }
        }
    }
}
