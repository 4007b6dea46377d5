/*
 * Responds to 2D physics contacts: a trigger with a Player-tagged object that has a Playerlv3
 * passes this body's velocity to OnDieFocore2D, and a collision with a ball-tagged object makes
 * this body dynamic.
 */
using UnityEngine;

public class Die2D : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject .CompareTag("Player")&& collision.gameObject.GetComponent<Playerlv3>())
        {
            collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(GetComponent<Rigidbody2D>().velocity);
        }    
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.CompareTag("ball"))
        {
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }    
    }

}
