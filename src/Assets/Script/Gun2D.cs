/*
 * Spins a thrown gun about Z at speed degrees per second. On its first hit on a "playernogun"
 * trigger it bounces off, disables its own box collider, kills that Enamy and sets the enemy
 * gunner walking.
 */
using UnityEngine;

public class Gun2D : MonoBehaviour
{
   public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0,0   ,speed*Time.deltaTime);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("playernogun"))
        {
            // The integer Random.Range excludes its upper bound, so x is one of -5 to 4.
            GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-5, 5), 5);
            GetComponent<BoxCollider2D>().enabled = false;
           collision.GetComponent<Enamy>().OnDie();
            collision.GetComponent<Enamy>().amin.SetTrigger("die");
            collision.GetComponent<CapsuleCollider2D>().enabled = false;
            GetGun.instance.OnWalking();
        }    
    }
}
