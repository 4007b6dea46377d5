/*
 * Reports a kick when the ball collides with this object while the parent Playerlv3 has iskick
 * set. It forwards the kick to whichever level manager instance exists.
 */
using UnityEngine;

public class IsKickCheck : MonoBehaviour
{
    public GameObject ball;
    public Vector2 focore;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        
        // Both manager checks are independent. For ManagerTroll7 this object is then deactivated,
        // so the kick is reported only once.
        if (collision.gameObject.CompareTag("ball") && transform.parent.GetComponent<Playerlv3>().iskick == true)
        {
            if (ManagerTroll3.instance)
            {
                ManagerTroll3.instance.OnKickBall();
            }
            if (ManagerTroll7.instance)
            {
                KickCheck.instance.OnKickBall();
                gameObject.SetActive(false);
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.gameObject.CompareTag("ball") && transform.parent.GetComponent<Playerlv3>().iskick == true)
        {
                    
        }
    }
}
