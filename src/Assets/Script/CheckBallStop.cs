using UnityEngine;

public class CheckBallStop : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Matched by exact object name. Only spin is stopped; linear velocity is kept.
        if(collision.gameObject.name == "Soccer-Ball")
        {
            collision.gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0;
        }
    }
}
