using UnityEngine;

public class Ax2D : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("bullet"))
        {
           // Flips the whole velocity, so a bullet hit sends the body straight back.
           GetComponent<Rigidbody2D>().velocity = -GetComponent<Rigidbody2D>().velocity;
        }   
    }
}
