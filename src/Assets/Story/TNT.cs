/*
 * Runs an explosion when something collides with the TNT or No is called. It hides parts of the
 * object, spawns Boom, enables a circle collider briefly, plays a sound and later hides the
 * spawned effect. Which steps run depends on whether the Story2, Story4, Story7 and camera
 * instances exist. The trigger handler kills any Player-tagged object that has a Playerlv3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TNT : MonoBehaviour
{
    public GameObject Boom, BoomPr;
    public float dt;
    // Start is called before the first frame update
    void Start()
    {
        dt = 0.2f;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        StartCoroutine(Delay());
    }

    public void No()
    {
        StartCoroutine(Delay());
    }

    IEnumerator Delay()
    {
        if (Story2.instance)
        {
            GetComponent<SpriteRenderer>().enabled = false;
        }
        // With the box collider off, the object raises no new collisions through it.
        GetComponent<BoxCollider2D>().enabled = false;
        if (!Story4.instance)
        {
            BoomPr = Instantiate(Boom, transform.position, transform.rotation);
        }

        // When Story7 exists, the first 0.2 s wait is skipped.
        if (Story7.instance == null)
            yield return new WaitForSeconds(0.2f);
        if (Story2.instance)
        {
            Story2.instance.EffctTNT();
        }
        if (CameraManager.instance)
        {
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
        }
        // The circle collider stays on for a 0.2 s window.
        GetComponent<CircleCollider2D>().enabled = true;

        yield return new WaitForSeconds(0.2f);

        GetComponent<AudioSource>().Play();
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<CircleCollider2D>().enabled = false;
        yield return new WaitForSeconds(2.5f);
        // When Story4 blocked spawning, BoomPr keeps whatever it held before, which may be null.
        if (BoomPr)
        {
            BoomPr.SetActive(false);
        }
    }
    public void No2()
    {
    }



    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            if (collision.GetComponent<Playerlv3>())
            {
                collision.GetComponent<Playerlv3>().Ondie();
                collision.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(0, 0));
            }
           
        }
    }


}
