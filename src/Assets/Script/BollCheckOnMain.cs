/*
 * On the first 2D trigger entry, turns playerr 90 degrees about y, fires its "run" trigger and
 * destroys it three seconds later. The check flag blocks repeats.
 */
using UnityEngine;

public class BollCheckOnMain : MonoBehaviour
{
    public GameObject playerr;
    bool check=true;
    void Start()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (check)
        {
            playerr.transform.Rotate(0, -90, 0);
            playerr.GetComponent<Animator>().SetTrigger("run");
            Destroy(playerr, 3);
            check = false;
        }
    }
}
