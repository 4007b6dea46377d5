/*
 * Runs a one-shot scripted fight for a character: each frame, until it fires, Update compares the
 * character's x position with the target's x plus a random offset, and when the character crosses
 * it Update starts Acttack. isBlack picks the direction of the crossing: rightward past the target
 * when true, leftward when false. Acttack picks one of five animation setups, waits, plays the
 * AudioSource, calls Playerlv3's Ondie and OnDieFocore3D, then destroys the object. The Animator
 * is read from the Playerlv3 component in Start, so that component must be on the same GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuanDanhNhau : MonoBehaviour
{
    public Transform taget;
    Animator ami;
    public bool isBlack;
    int check;
    /// <summary>
    /// Gate that lets the attack start at most once; after it is cleared, Update does nothing.
    /// </summary>
    bool call = true;
    // Start is called before the first frame update
    void Start()
    {
        ami = GetComponent<Playerlv3>().amin;
    }

    // Update is called once per frame
    public void Update()
    {
        
        if (call) {
            
            if (isBlack)
            {
                // The offset is rolled again every frame, so the threshold moves between taget.x-2
                // and taget.x+2; with taget.x=10 and the character at 9, a roll below -1 fires it.
                if (ami.transform.position.x > taget.position.x + Random.Range(-2f, 2f))
                {
                    call = false;
                   
                    check = Random.Range(0, 2);
                    if(check == 0)
                    {
                        StartCoroutine(Acttack());
                    }
                    else
                    {
                        StartCoroutine(Acttack());
                    }
                }
            }
            else
            {
                if (ami.transform.position.x < taget.position.x + Random.Range(-2f, 2f))
                {
                    call = false;

                    check = Random.Range(0, 2);
                    if (check == 0)
                    {
                        StartCoroutine(Acttack());
                    }
                    else
                    {
                        StartCoroutine(Acttack());
                    }
                }
            }
        }
    }
    /// <summary>
    /// Runs the same ending as Acttack, but after 0.3 s, with a vertical range of 2 to 6 and a 2.5
    /// s destroy delay.
    /// </summary>
    IEnumerator OnDie()
    {
        yield return new WaitForSeconds(0.3f);
        GetComponent<AudioSource>().Play();
        GetComponent<Playerlv3>().Ondie();
        GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(Random.Range(-5f, 5f), Random.Range(2f, 6f), 0));
        Destroy(gameObject, 2.5f);
    }
    IEnumerator Acttack()
    {
        // The integer Range excludes its maximum, so ran is 0 to 4. Only 1 switches to "kick",
        // with Blend 0.25; the others keep "jump", with Blend 8, 7, 5 or 11.
        int ran = Random.Range(0, 5);
        float value = 0;
        float delay = 0;
        string trigger = "jump";
        if(ran == 0)
        {
            value = 8;
            delay = 1.8f;
        }
        if (ran == 1)
        {
            trigger = "kick";
            delay = 1.3f;
            value = 0.25f;
        }
        if (ran == 2)
        {
            delay = 1.2f;
            value = 7;
        }
        if (ran == 3)
        {
            delay = 1.3f;
            value = 5;
        }
        if (ran == 4)
        {
            delay = 1.8f;
            value = 11;
        }
        GetComponent<Playerlv3>().amin.SetTrigger(trigger);
        GetComponent<Playerlv3>().amin.SetFloat("Blend",value);
        yield return new WaitForSeconds(delay);
        GetComponent<AudioSource>().Play();
        GetComponent<Playerlv3>().Ondie();
        GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(Random.Range(-5f, 5f), Random.Range(1f, 5f), 0));
        // The destroy delay counts from after the wait, so for ran 0 the object lives about 1.8 +
        // 3 = 4.8 s.
        Destroy(gameObject, 3f);
    }
}
