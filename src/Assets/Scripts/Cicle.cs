/*
 * Ball that, on entering a trigger tagged "rotay", launches itself at (10, 4), hides child 1 of
 * the ManagerTroll5 player and clears that player's isMainPlayer.
 */
using UnityEngine;

public class Cicle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("rotay"))
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(10,4);
            ManagerTroll5.instance.player.transform.GetChild(1).gameObject.SetActive(false);
            ManagerTroll5.instance.player.isMainPlayer = false;
            // Turning the collider solid means later contacts are physical collisions, not
            // triggers.
            GetComponent<CircleCollider2D>().isTrigger = false;
        }
    }
    void Update()
    {
        
    }
}
