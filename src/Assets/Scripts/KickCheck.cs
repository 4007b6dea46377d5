/*
 * Kick trigger on a player. A ball that enters resets the player's blend to 0 and starts
 * player.OnKick. OnKickBall, called separately, sets the stored ball's velocity to focore.
 */
using UnityEngine;

public class KickCheck : MonoBehaviour
{
    public Playerlv3 player;
    public GameObject ball;
    public static KickCheck instance;
    public Vector2 focore;
    // Start is called before the first frame update
    void Start()
    {
        // Each Start overwrites the static reference, so the last KickCheck to start is the one
        // reached through instance.
        instance = this;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
       
      
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("ball"))
        {
            player.amin.SetFloat("Blend", 0);
            player.OnKick(collision.gameObject);
        }
    }
    public void OnKickBall()
    {
        ball.GetComponent<Rigidbody2D>().velocity = focore;
    }
}
