/*
 * Kills a Playerlv3 that touches it. A collision with a "Player" calls Ondie and flings the player
 * along this body's velocity direction times speed. Without a Rigidbody2D the force is zero. The
 * camera shakes if isVbCam is set. A trigger entry by any Playerlv3, tagged or not, kills it with
 * zero force and disables its capsule collider.
 */
using UnityEngine;

public class KillEnamy2D : MonoBehaviour
{
    public float speed;
    public bool isVbCam;
    void Start()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    { 
        if(collision.gameObject.CompareTag("Player"))
        {
            if (collision.gameObject.GetComponent<Playerlv3>())
            {
                collision.gameObject.GetComponent<Playerlv3>().Ondie();
            }
            if (GetComponent<Rigidbody2D>())
            {
                if (collision.gameObject.GetComponent<Playerlv3>())
                {
                    // Only the direction of the velocity is kept. Velocity (3, 4) normalizes to
                    // (0.6, 0.8), and with speed 10 the fling is (6, 8).
                    collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(GetComponent<Rigidbody2D>().velocity.normalized * speed);
                }

            }
            else
            {
                if (collision.gameObject.GetComponent<Playerlv3>())
                {
                    collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(Vector2.zero);
                }
            }
            if (isVbCam)
            {
               CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
             }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<Playerlv3>())
        {
            collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(Vector2.zero);
            collision.gameObject.GetComponent<Playerlv3>().Ondie();
            collision.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
            
        } 
    }
}
