/*
 * Pushes what enters its trigger along the fixed direction from chan to chot. A "Player" is killed
 * and flung once. Other rigidbodies get a velocity kick during the first second after the first
 * push. The camera shakes on both kinds of hit. A collision plays the kill animation and, the
 * first time only, a sound 0.1 s later.
 */
using UnityEngine;

public class Boxing : MonoBehaviour
{
   public GameObject chot,chan;
   public Vector2 force;
    int sound;
    bool canPush = true;
    bool call = true;
    void Start()
    {
        // A unit vector computed once, so moving chot or chan afterwards does not change the push
        // direction.
        force = (chot.transform.position - chan.transform.position).normalized;
    } 
    void OnCollisionEnter2D(Collision2D collision)
    {
        GetComponent<Animator>().SetTrigger("kill");
        // sound goes from 0 to 1 on the first collision, so later collisions only replay the
        // animation.
        if (sound == 0)
        {
            sound = 1;
            Invoke("Sound", 0.1f);
        }
    }
    void Sound()
    {
        GetComponent<AudioSource>().Play();
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            if (call)
            {
                call = false;
                if (collision.GetComponent<Playerlv3>())
                {
                    collision.GetComponent<Playerlv3>().Ondie();
                    collision.GetComponent<Playerlv3>().OnDieFocore2D(force * 20);
                }
                if (CameraManager.instance)
                {
                    CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
                }
            }
        }
        else
        {
            if (collision.GetComponent<Rigidbody2D>() && canPush == true)
            {
                // The first push starts a one-second window; bodies entering within it are also
                // pushed, and after End runs, nothing more is.
                Invoke("End", 1);
                // Unit direction times 50 gives every pushed body a speed of exactly 50.
                collision.GetComponent<Rigidbody2D>().velocity = force * 50;

                if (CameraManager.instance)
                {
                    CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
                }
            }
        }
    }
    void End()
    {
        canPush = false;
    }
    void Update()
    {
        
    }
}
