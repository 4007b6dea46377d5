using UnityEngine;

public class RopeAxControll : MonoBehaviour
{
    public static RopeAxControll instance;
    public float timess = 1f;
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
        // Matched by object name. Each entry schedules another OnDown after timess seconds.
        if (collision.name == "FireBox")
        {
            Invoke("OnDown", timess);
        }
    }
    private void OnDown()
    {
        // Frees all constraints and makes the collider solid, so the body falls and collides.
        GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        GetComponent<CircleCollider2D>().isTrigger = false;
    }
}
