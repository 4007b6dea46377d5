/*
 * Lifts this balloon when a "car" collider enters its trigger. It flips gravity to push it upward,
 * starts its animation and sound, then slows the climb and stops it in two timed steps.
 */
using UnityEngine;

public class Balloons : MonoBehaviour
{
    public static Balloons instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("car"))
        {
            // Negative gravity makes the body rise. After 2.5 s Roi eases it to -0.8, and 1 s
            // later Roi1 sets 0 so it drifts at whatever speed it has.
            GetComponent<Rigidbody2D>().gravityScale = -0.9f;
            GetComponent<Animator>().enabled = true;
            Invoke("Roi", 2.5f);
            SoundManager.instance.balloon.Play();
        }
    }
    void Roi()
    {
        GetComponent<Rigidbody2D>().gravityScale = -0.8f;
        Invoke("Roi1", 1f);
    }
    void Roi1()
    {
        GetComponent<Rigidbody2D>().gravityScale = 0f;
    }
}
