/*
 * One-shot trigger. The first ball to enter makes playerJump play its jump animation with its
 * capsule collider off, so the player no longer blocks it. The ball then loses its drag and gains
 * speed, and the trigger deactivates itself.
 */
using UnityEngine;

public class JumpCheck : MonoBehaviour
{
    public GameObject playerJump;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("ball"))
        {
            playerJump.GetComponent<CapsuleCollider2D>().enabled = false;
            playerJump.GetComponent<Playerlv3>().amin.SetTrigger("jump");
            collision.gameObject.GetComponent<Rigidbody2D>().drag = 0;
            // Scales the ball's velocity by 1.15; for example (8, 2) becomes (9.2, 2.3).
            collision.gameObject.GetComponent<Rigidbody2D>().velocity = collision.gameObject.GetComponent<Rigidbody2D>().velocity * 1.15f;
            this.gameObject.SetActive(false);
           
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
