/*
 * Runs a scripted scene as a small state machine on the private check field. Start seats both
 * characters, plays the sad love music and swaps the girl's material, and nothing else moves until
 * KichBan is called. KichBan waits one second, then shows the gun and starts the boy walking.
 * Update keeps the gun on his hand, stops him at tagetStand, and two seconds later DelayIK fires
 * the gun's first child toward the girl. OnEndScript is called separately; it re-enables UI choice
 * and swaps the visible effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story2 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts reach the most recently awakened Story2.
    /// </summary>
    public static Story2 instance;
    public GameObject playerBoy;
    public GameObject playerGirl;
    public Material mtGirl;
    public GameObject effctLove;
    public GameObject effctLhate;
    public GameObject effctKhing;
    public Transform tagetStand;
    public Transform hand;
    public GameObject gun;
    public GameObject nhager;
    /// <summary>
    /// Scene step: 0 idle, 1 walking to tagetStand, 2 aiming, 3 fired.
    /// </summary>
    int check;
    float counttime;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        Uimanager.instance.isChoose = false;
        SoundManager.instance.sadLoveStory.Play();
        playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.25f);
        playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        playerBoy.GetComponent<Playerlv3>().amin.transform.Rotate(0, 90, 0);
        playerGirl.GetComponent<Playerlv3>().vay.SetActive(true);
        playerGirl.GetComponent<Playerlv3>().amin.transform.Rotate(0, -90, 0);
        playerGirl.transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().material = mtGirl;
    }
    public void KichBan()
    {
        StartCoroutine(Delay());
    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1);
        Messenger.instance.gameObject.SetActive(false);
        gun.SetActive(true);
        playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("walking");
        // Hands control to Update, which moves the gun to the hand every frame from now on.
        check = 1;
        yield return 0;
    }
    public void EffctTNT()
    {
        nhager.transform.GetChild(0).gameObject.SetActive(true);
        nhager.transform.GetChild(1).gameObject.SetActive(false);
    }
    private void Update()
    {
        if(check == 1)
        {
            gun.transform.position = hand.position;
            // Only x is compared, so this fires once the boy's animator reaches or passes below
            // tagetStand's x.
            if(playerBoy.GetComponent<Playerlv3>().amin.transform.position.x <= tagetStand.position.x)
            {
                playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("gun");

                check = 2;
            }
        }
        if(check == 2)
        {
            counttime += Time.deltaTime;
            if(counttime >= 2)
            {
                // Moving to step 3 before starting DelayIK keeps the coroutine from being started
                // again on later frames.
                check = 3;
                StartCoroutine(DelayIK());
            }
            gun.transform.position = hand.position;
        }
    }
    IEnumerator DelayIK()
    {
        playerBoy.GetComponent<Playerlv3>().amin.gameObject.AddComponent<EnamyIK>();
        playerBoy.GetComponent<Playerlv3>().amin.GetComponent<EnamyIK>().rightHand = gun.transform.GetChild(1);
        playerBoy.GetComponent<Playerlv3>().amin.GetComponent<EnamyIK>().rightHand = gun.transform.GetChild(2);
        playerBoy.GetComponent<Playerlv3>().amin.GetComponent<EnamyIK>().handValue = 1;
        gun.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
        // GunVacVai moves its object toward taget by speed times deltaTime each frame, so with
        // speed 10 the projectile covers 10 units per second toward the girl.
        gun.transform.GetChild(0).gameObject.AddComponent<GunVacVai>();
        gun.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        var muzzle = gun.transform.GetChild(0).GetChild(0).gameObject;

        gun.transform.GetChild(0).GetComponent<GunVacVai>().speed = 10;

        gun.transform.GetChild(0).GetComponent<GunVacVai>().taget =playerGirl.transform;
        // Detaching lets the projectile travel in world space instead of moving with the gun.
        gun.transform.GetChild(0).SetParent(null);
        SoundManager.instance.shoot.Play();
        // Recoil shake: five steps of +0.1 and then five of -0.1 along local x, so the gun ends
        // where it started after at least ten short waits.
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.01f);
            if (i < 5)
            {
                gun.transform.Translate(0.1f, 0, 0);
            }
            else
            {
                gun.transform.Translate(-0.1f, 0, 0);
            }
           
        }

        yield return new WaitForSeconds(2);
        muzzle.SetActive(false);
        effctKhing.SetActive(false);
    }
    public void OnEndScript()
    {
        Uimanager.instance.isChoose = true;
        Uimanager.instance.OnOnCompleteStartStory();
        SoundManager.instance.sadLoveStory.Stop();
        effctLove.SetActive(false);
        effctLhate.SetActive(true);
        effctKhing.SetActive(true);
    }
}
