/*
 * Drives the second character. In script 2 it runs right under physics until x reaches 0, then
 * turns back to idle. Bullet and kill-zone triggers make it die according to ManagerTroll1.script.
 * Death goes through SetPosition.OnDie on the same object, which also needs a Rigidbody2D and a
 * CapsuleCollider2D.
 */
using UnityEngine;

public class PlayerIdie : MonoBehaviour
{
    public Animator amin;
    public bool moveOnScript2;
    public static PlayerIdie instance;
    bool script4;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Turns the model -90° about y to face the run; FixedUpdate turns it +90° back when the run
    /// ends.
    /// </summary>
    public void OnScript2()
    {
        moveOnScript2 = true;
        amin.SetTrigger("run");
        amin.transform.Rotate(new Vector3(0, -90, 0));
    }
    private void FixedUpdate()
    {
        if (moveOnScript2)
        {
            // x velocity is held at 6 units per second while y keeps its value so gravity still
            // acts. For example, starting from x = -3 with nothing else moving it, the stop check
            // passes after about half a second.
            GetComponent<Rigidbody2D>().velocity = new Vector2(6, GetComponent<Rigidbody2D>().velocity.y);
            if (transform.position.x >= 0)
            {
                amin.transform.Rotate(new Vector3(0, 90, 0));
                amin.SetTrigger("idie");
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                moveOnScript2 = false;
            }
        }
        if (script4)
        {
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("bullet"))
        {
            // In script 1 any bullet kills. In script 3 a bullet kills only when
            // PlayerShoot.checkCount is 4 or more at contact; earlier bullets are not destroyed
            // here.
            if (ManagerTroll1.instance.script == 1)
            {
                SoundManager.instance.hit.Play();
                amin.applyRootMotion = true;
                amin.SetTrigger("die");
                Destroy(collision.gameObject, 0.1f);
                GetComponent<SetPosition>().OnDie();
                // Two seconds after death, the capsule becomes a trigger again.
                Invoke("DelayToDie", 2);
            }
            if (ManagerTroll1.instance.script == 3)
            {
                if (PlayerShoot.instance.checkCount >= 4)
                {
                    SoundManager.instance.hit.Play();
                    amin.applyRootMotion = true;
                    amin.SetTrigger("die");
                    Destroy(collision.gameObject, 0.1f);
                    GetComponent<SetPosition>().OnDie();
                    Invoke("DelayToDie", 2);
                }
            }

        }
        if (collision.CompareTag("die"))
        {
            // Touching a "die" object makes the capsule a solid collider from then on.
            GetComponent<CapsuleCollider2D>().isTrigger = false;
        }
        if (collision.CompareTag("diecheck"))
        {
            // diecheck kills only in scripts 2 and 4, and unlike the bullet path it neither
            // destroys anything nor schedules DelayToDie.
            if (ManagerTroll1.instance.script == 2 || ManagerTroll1.instance.script == 4)
            {
                amin.applyRootMotion = true;
                amin.SetTrigger("die");
                GetComponent<SetPosition>().OnDie();
            }
        }
    }
    void DelayToDie()
    {
        GetComponent<CapsuleCollider2D>().isTrigger = true;
        
    }
    /// <summary>
    /// Turns the model -140° about y and triggers the rundow animation.
    /// </summary>
    public void OnScript4()
    {
        amin.transform.Rotate(new Vector3(0, -140, 0));
        amin.SetTrigger("rundow");
        script4 = true;
    }
}
