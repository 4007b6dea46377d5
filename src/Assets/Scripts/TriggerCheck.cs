/*
 * When a Playerlv3 character enters, turns off its capsule collider and turns it back on 0.2 s
 * later.
 */
using UnityEngine;

public class TriggerCheck : MonoBehaviour
{
    GameObject dataCall;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<Playerlv3>())
        {
            collision.GetComponent<CapsuleCollider2D>().enabled = false;
            dataCall = collision.gameObject;
            // dataCall keeps only the latest entrant, so if two enter within 0.2 s, both callbacks
            // re-enable that one.
            Invoke("OnCallBack", 0.2f);
        }
    }
    void OnCallBack()
    {
        dataCall.GetComponent<CapsuleCollider2D>().enabled = true;
    }
    void Update()
    {
        
    }
}
