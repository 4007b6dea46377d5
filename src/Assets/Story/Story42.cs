/*
 * Start sets instance, sets the "drag" bool on both rope players' Animators and, half a second
 * later, calls Uimanager's OnOnCompleteStartStory if Managerlv's AdModStyle is Mod.story. KichBan
 * calls OnRope on both ropes and clears both drag bools.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story42 : MonoBehaviour
{
    public static Story42 instance;
    public GameObject playerRope;
    public Playerlv3 playerRope1;
    public GameObject ball;
    public Rope rop1, rop2;
    // Start is called before the first frame update
    void Start()
    {
        // instance is set in Start, not Awake, so scripts that read it in their own Awake may find
        // it unset.
        instance = this;
        playerRope.GetComponent<Playerlv3>().amin.SetBool("drag", true);
        playerRope1.Turning(0);
        playerRope1.amin.SetBool("drag", true);
        Invoke("DelayCall",0.5f);

    }
    void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void KichBan()
    {
        StartCoroutine(Delay());
    }
    IEnumerator Delay()
    {
        rop1.OnRope();
        rop2.OnRope();
        playerRope.GetComponent<Playerlv3>().amin.SetBool("drag",false);
        playerRope1.GetComponent<Playerlv3>().amin.SetBool("drag", false);
        yield return new WaitForSeconds(1);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
