/*
 * Trigger zone that reacts to ballUp twice. On the first contact it launches ballUp upward at 10,
 * makes it heavy (100) and ballDown light (1), and moves itself 2 units down. On the next contact
 * it sends ballDown up and to one side, depending on Managerlv's script, and then deactivates
 * itself.
 */
using UnityEngine;

public class BallCheckSC5Lv4 : MonoBehaviour
{
    public GameObject ballDown;
    public GameObject ballUp;
    public GameObject obJectUp;
    /// <summary>
    /// Starts true so the first ballUp contact takes the launch branch. It is cleared once and
    /// never reset, so every later contact takes the second branch.
    /// </summary>
    bool isUp = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.gameObject == ballUp)
        {

            if (isUp)
            {
                ballUp.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 10);
                ballUp.GetComponent<Rigidbody2D>().mass = 100;
                ballDown.GetComponent<Rigidbody2D>().mass = 1;
                transform.Translate(0, -2, 0);
                isUp = false;
            }
            else
            {
                // Script 5 sends ballDown right and also clears the ManagerTroll4 player's
                // isMainPlayer. Script 4 sends it left. Any other script leaves ballDown's
                // velocity unchanged but still deactivates this object.
                if (Managerlv.instance.script == 5)
                {
                    ballDown.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 10);
                    ManagerTroll4.instance.player.isMainPlayer = false;
                }
                if (Managerlv.instance.script == 4)
                {
                    ballDown.GetComponent<Rigidbody2D>().velocity = new Vector2(-5, 10);
                }
                gameObject.SetActive(false);
            }
        }

    }
    private void OnEnable()
    {
        // Runs on each activation, including the first one.
        obJectUp.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
