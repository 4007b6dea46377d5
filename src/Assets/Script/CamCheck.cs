/*
 * Deactivates any object with a Rigidbody2D that enters this trigger.
 */
using UnityEngine;

public class CamCheck : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.GetComponent<Rigidbody2D>())
        { 
            collision.gameObject.SetActive(false);
        }
    }
}
