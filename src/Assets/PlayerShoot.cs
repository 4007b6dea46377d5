/*
 * Singleton for the shooting character. It spawns bullets at postBullet, swaps the held gun for
 * the 3D gun and disables EnamyIK so the hands stop tracking, and plays the animations for each
 * scripted opening. ShootOnScript3 and ShootOnScript4 restart themselves as chained coroutines.
 * checkCount is shared with PlayerIdie to decide when a shot can kill. While moveGun is set,
 * Update raises the gun until it nears muzzle height.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerShoot : MonoBehaviour
{
   
    public Transform postBullet;
    public GameObject bullet;
    public Animator amin;
    public GameObject gun;
    public GameObject gun3D;
    public bool moveGun;
    public static PlayerShoot instance;
    public int checkCount = 0;
    bool callScript4=true;
    bool isLife = true;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
       


    }
    public void OnShoot()
    {
        Instantiate(bullet, postBullet.position, Quaternion.identity);
        SoundManager.instance.shoot.Play();
        amin.GetComponent<EnamyIK>().enabled = false;
        gun.SetActive(false);
        gun3D.SetActive(true);
        amin.SetTrigger("fire");
        Invoke("OnAnimationIdie", 0.5f);
    }
    /// <summary>
    /// Fires four times: 1.9 s for the first shot, which waits an extra 0.2 s, then 1.7 s each.
    /// Each shot sets PlayerIdie's "ne" to the current count for 0.2 s and then to 10, and the
    /// second shot (count 1) also plays ngam. After the fourth shot, checkCount is 4, Balance gets
    /// a Rigidbody2D and isPlay is set.
    /// </summary>
    public IEnumerator ShootOnScript3()
    {
        Instantiate(bullet, postBullet.position, Quaternion.identity);
        SoundManager.instance.shoot.Play();
        amin.GetComponent<EnamyIK>().enabled = false;
        gun.SetActive(false);
        gun3D.SetActive(true);
        amin.Play("ban");
        if (checkCount == 0)
        {
            yield return new WaitForSeconds(0.2f);
        }
        PlayerIdie.instance.amin.SetInteger("ne", checkCount);
        yield return new WaitForSeconds(0.2f);
        PlayerIdie.instance.amin.SetInteger("ne", 10);
        if (checkCount == 1)
        {
            amin.Play("ngam");
        }
        checkCount++;
        yield return new WaitForSeconds(1.5f);
        if (checkCount < 4)
        {

            // Each repeat is a new coroutine on this object, so deactivating or destroying this
            // GameObject stops the chain.
            StartCoroutine(ShootOnScript3());
        }
        else
        {
            Balance.instance.gameObject.AddComponent<Rigidbody2D>();
            ManagerTroll1.isPlay = true;
            Invoke("OnAnimationIdie", 0.5f);
        }


    }
    /// <summary>
    /// Fires exactly twice. callScript4 starts true, so the first shot calls PlayerIdie.OnScript4
    /// and, 2.2 s later, starts a second shot that plays ngam and does not restart.
    /// </summary>
    public IEnumerator ShootOnScript4()
    {
        Instantiate(bullet, postBullet.position, Quaternion.identity);
        SoundManager.instance.shoot.Play();
        PlayerIdie.instance.amin.applyRootMotion = true;
        amin.GetComponent<EnamyIK>().enabled = false;
        gun.SetActive(false);
        gun3D.SetActive(true);
        amin.Play("ban");
        if (!callScript4)
        {
            amin.Play("ngam");
        }
        yield return new WaitForSeconds(0.2f);
        if (callScript4)
        {
            PlayerIdie.instance.OnScript4();
            callScript4 = false;
            yield return new WaitForSeconds(2f);
            StartCoroutine(ShootOnScript4());
        }
    }
    public IEnumerator OnFall()
    {
        yield return new WaitForSeconds(0.5f);
        amin.GetComponent<EnamyIK>().enabled = false;
        gun.SetActive(false);
        gun3D.SetActive(true);
        Invoke("OnAnimationIdie", 0.1f);
    }
    public void OnAnimationIdie()
    {
        amin.SetTrigger("idie");
    }
    /// <summary>
    /// isLife makes the first diecheck contact the only one that calls OnDie.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("diecheck"))
        {
            if (isLife)
            {
                OnDie();
                isLife = false;
            }
        }
        if (collision.CompareTag("die"))
        {
        }
    }
    public void OnDie()
    {
        SoundManager.instance.die.Play();
        amin.SetTrigger("die");
        GetComponent<SetPosition>().OnDie();
        if (ManagerTroll1.instance.script == 4)
        {
            // In script 4 the body is also thrown up and to the right with velocity (3, 3).
            GetComponent<Rigidbody2D>().velocity = new Vector2(3, 3);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (moveGun)
        {
            // Translate moves in the gun's local space by default, here 0.7 units per second along
            // its up axis.
            gun.transform.Translate(new Vector2(0, 0.7f) * Time.deltaTime);
            // Stops once the gun is within 0.2 units below postBullet's height.
            if (gun.transform.position.y > postBullet.position.y - 0.2f)
            {
                moveGun = false;
            }
        }
    }
}
