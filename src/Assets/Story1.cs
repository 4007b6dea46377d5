/*
 * Plays an intro scene and a scripted TNT run, both driven by checkrun. Start blocks choices, sets
 * the dance and slip animations, and after 4 s re-enables choice and starts the story UI. KichBan
 * waits 2 s, shows the carried TNT and starts the run. Update then keeps the TNT in the hand and
 * places the real tnt once the hand passes it. It turns the runner back and, when the runner
 * returns, starts BackDelay, which swaps the home children and silences the speaker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story1 : MonoBehaviour
{
    public static Story1 instance;
    public GameObject playerDance;
    public GameObject playerSlip;
    public GameObject tnt;
    public GameObject tntTake;
    public Transform hand;
    public GameObject loa;
    public GameObject paticcal,paticcalloa,home;
    /// <summary>
    /// Values mean 0 idle, 1 carrying TNT, 2 returning and 3 done; Update acts only on 1 and 2.
    /// </summary>
    private int checkrun;
    private void Awake()
    {
        instance = this;
    }
    IEnumerator DelayStart()
    {
        yield return new WaitForSeconds(3f);
        

        yield return new WaitForSeconds(1f);
        Uimanager.instance.isChoose = true;
        Uimanager.instance.OnOnCompleteStartStory();
    }
    // Start is called before the first frame update
    void Start()
    {

         Uimanager.instance.isChoose = false;

        playerDance.GetComponent<Playerlv3>().amin.SetTrigger("dance");
        playerSlip.GetComponent<Playerlv3>().amin.SetTrigger("slip");
        playerSlip.GetComponent<Playerlv3>().amin.transform.Rotate(0, -90, 0);
        StartCoroutine(DelayStart());
    }

    public void KichBan()
    {
        StartCoroutine(Delay());
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(2f);
        tntTake.SetActive(true);
        checkrun = 1;
        playerSlip.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
        playerSlip.GetComponent<Playerlv3>().amin.SetTrigger("run");
        
        yield return 0;
    }
    // Update is called once per frame
    void Update()
    {
        if(checkrun==1)
        {
            
            tntTake.transform.position = hand.position;
            // Once the hand reaches the tnt's x, the carried copy is swapped for the placed tnt
            // and the character turns 180 degrees to head back.
            if(tntTake.transform.position.x>=tnt.transform.position.x)
            {
                tnt.SetActive(true);
                tntTake.SetActive(false);
                playerSlip.GetComponent<Playerlv3>().amin.transform.Rotate(0, 180, 0);
                checkrun = 2;
            }    
        }   
        if(checkrun==2)
        {
            // The return ends once the hand is within 0.5 units right of the character's own x;
            // setting checkrun to 3 stops this from firing again.
            if(hand.position.x <= playerSlip.transform.position.x + 0.5f)
            {
                playerSlip.GetComponent<Playerlv3>().amin.transform.Rotate(0, 180, 0);
                playerSlip.GetComponent<Playerlv3>().amin.SetTrigger("slip");
                checkrun = 3;
                StartCoroutine(BackDelay());
            } 
            
        }
    }
    IEnumerator BackDelay()
    {
        paticcal.SetActive(false);
        yield return new WaitForSeconds(2f);
        tnt.transform.GetChild(0).GetComponent<TNT>().No();
        yield return new WaitForSeconds(0.2f);

        home.transform.GetChild(0).gameObject.SetActive(false);
        home.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        paticcalloa.SetActive(false);
        loa.GetComponent<AudioSource>().enabled = false;
        
        yield return 0;
    }
}
