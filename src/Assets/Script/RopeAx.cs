/*
 * Draws a rope line between start and end each frame and kills the first player it touches. A
 * Player hit by collision or trigger calls Playerlv3's Ondie and OnDieFocore2D, and a "PlayerGun"
 * trigger calls Enamy's. The call flag is shared by both paths, so at most one kill happens.
 */
using UnityEngine;

public class RopeAx : MonoBehaviour
{
    public LineRenderer linerd;
    public Transform start;
    public Transform end;
    private bool call = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Skipped until the line renderer and both ends are set.
        if(linerd && start && end)
        {
            linerd.SetPosition(0, start.position);
            linerd.SetPosition(1, end.position);
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player") )
        {
            if (call)
            {
                call = false;
                if (collision.gameObject.GetComponent<Playerlv3>())
                {
                    collision.gameObject.GetComponent<Playerlv3>().Ondie();
                    collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(0, 0));
                }
            }
            // Outside the call guard, so every Player collision with a HingeJoint2D frees that
            // joint and flings the body at a random speed of -5 to 4 on each axis.
            if (collision.gameObject.GetComponent<HingeJoint2D>())
            {
                collision.gameObject.GetComponent<HingeJoint2D>().enabled = false;
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-5, 5), Random.Range(-5, 5));
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if (call)
            {
                call = false;
                if (collision.gameObject.GetComponent<Playerlv3>())
                {
                    collision.gameObject.GetComponent<Playerlv3>().Ondie();
                    collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(0, 0));
                }
            }      
           
        }
        // Expects an Enamy component on any "PlayerGun" object that enters.
        if (collision.gameObject.CompareTag("PlayerGun"))
        {
            if (call)
            {
                call = false;
                collision.gameObject.GetComponent<Enamy>().OnDie();
                collision.gameObject.GetComponent<Enamy>().OnDieFocore2D(new Vector2(0, 0));
            }
        }
    }
   
}
