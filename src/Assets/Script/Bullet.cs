/*
 * Drives a projectile each physics step and resolves its hits. A hit on a rope, a Playerlv3
 * player, a wall or a ball spawns the bullet effect for one second and destroys this projectile.
 * Rope and player hits also call Rope.instance.OnRope. Ball hits push the ball and, depending on
 * ManagerTroll8's scrpt, break off its wheels.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float speed;
    Rigidbody2D rigi;
    public bool isLine;
    public Vector2 direction;
    public GameObject bullet;
    void Start()
    {
        rigi = GetComponent<Rigidbody2D>();
        // SoundManager.instance must already exist when a bullet spawns.
        SoundManager.instance.shoot.Play();
    }

    
    void Update()
    {
        
    }
    void FixedUpdate()
    {
        // Velocity is overwritten every step, so gravity and collisions never bend the path.
        // isLine moves it flat along x at speed. Otherwise direction is the velocity itself, and
        // its length is the speed.
        if(isLine)
        {
            rigi.velocity = new Vector2(speed, 0);
        }
        else
        {
            rigi.velocity = direction;
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("rope"))
        {
            // This branch reads ManagerTroll9.instance and Rope.instance directly, unlike the
            // player branch.
            ManagerTroll9.instance.playerRope.GetComponent<Playerlv3>().amin.SetBool("drag", false);
            GameObject boomBull = Instantiate(bullet, this.transform.position, Quaternion.identity);
            Destroy(boomBull, 1);
            // Destroy is deferred to the end of the frame, so the later tag checks and OnRope
            // still run in this call.
            Destroy(this.gameObject);
            Rope.instance.OnRope();
        }
        if (collision.gameObject.CompareTag("Player"))
        {
            
            if (collision.GetComponent<Playerlv3>())
            {
                collision.GetComponent<Playerlv3>().Ondie();
                collision.GetComponent<Playerlv3>().OnDieFocore2D(direction);
                GameObject boomBull = Instantiate(bullet, this.transform.position, Quaternion.identity);
                Destroy(boomBull, 1);
                Destroy(this.gameObject);
                if (Rope.instance)
                {
                    Rope.instance.OnRope();
                }
               
            }
        }
        if (collision.gameObject.CompareTag("wall"))
        {
            GameObject boomBull = Instantiate(bullet, this.transform.position, Quaternion.identity);
            Destroy(boomBull, 1);
            Destroy(this.gameObject);

        }
        if (collision.gameObject.CompareTag("ball"))
        {
            GameObject boomBull = Instantiate(bullet, this.transform.position, Quaternion.identity);
            Destroy(boomBull, 1);
            Destroy(this.gameObject);

            // ManagerTroll9 sets the ball to 1.8 times the bullet velocity, ManagerTroll8 to a
            // third. For direction (9, 0) that is (16.2, 0) or (3, 0). If both managers exist, the
            // ManagerTroll8 value wins.
            if(ManagerTroll9.instance)
            {

              collision.gameObject.GetComponent<Rigidbody2D>().velocity = direction*1.8f;
             }
           
            if (ManagerTroll8.instance)
            {
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = direction / 3;
                if(ManagerTroll8.instance.scrpt != 1)
                {
                    // Any scrpt except 1 goes on to wheel handling; "well (1)" must exist as a
                    // child of the ball.
                    GameObject mainWell = collision.gameObject.transform.Find("well (1)").gameObject;
                    if(ManagerTroll8.instance.scrpt == 4)
                    {
                        // scrpt 4 only enables the collider on the ball's sixth child and skips
                        // the wheels.
                        collision.gameObject.transform.GetChild(5).GetComponent<CapsuleCollider2D>().enabled = true;
                        return;
                    }
                    // The first such hit frees "well (1)" from its joint and throws it at (4, 4).
                    // With scrpt 2 it also loses its collider.
                    if (mainWell.GetComponent<WheelJoint2D>().enabled == true)
                    {
                       
                        mainWell.GetComponent<WheelJoint2D>().enabled = false;
                        if(ManagerTroll8.instance.scrpt == 2)
                        {
                            mainWell.GetComponent<CircleCollider2D>().enabled = false;
                            mainWell.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 4);
                        }
                        else
                        {
                            mainWell.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 4);
                        }
                       
                    }
                    else
                    {
                        // Once "well (1)" is free, the next hit frees "well (2)". With scrpt 2 the
                        // ball takes the full bullet velocity, the wheel flies off without a
                        // collider, and EnamyCarDie runs. Otherwise the ball recoils at minus a
                        // third of the bullet velocity.
                        mainWell = collision.gameObject.transform.Find("well (2)").gameObject;
                        mainWell.GetComponent<WheelJoint2D>().enabled = false;

                        if (ManagerTroll8.instance.scrpt == 2)
                        {
                            collision.gameObject.GetComponent<Rigidbody2D>().velocity = direction;
                            mainWell.GetComponent<CircleCollider2D>().enabled = false;
                            mainWell.GetComponent<CircleCollider2D>().enabled = false;
                            mainWell.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 4);
                            ManagerTroll8.instance.EnamyCarDie();
                        }
                        else
                        {
                            collision.gameObject.GetComponent<Rigidbody2D>().velocity = -(direction/3);
                           
                        }
                       
                    }
                }
            }
        }
    }
}
