/*
 * Plays a chopping scene with two characters. Start puts each sword on its enamy's right-hand bone
 * and runs DelayStart, which starts both chop animations and repeating hit effects. Three seconds
 * later, DelayStart signals the UI and enters step 1, where Update kills enamy1 if its animator's
 * second child drops below checkDie. Play is called separately: it adds a body to wood2, stops the
 * hit loop, idles enamy2 and kills enamy1 with no force.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story31 : MonoBehaviour
{
    public static Story31 instance;
    public Playerlv3 enamy1;
    public Playerlv3 enamy2;
    public GameObject sword;
    public GameObject sword1;
    public AudioSource sound;
    public GameObject efct;
    public GameObject wood1;
    public GameObject wood2;
    public Transform efctP1;
    public Transform efctP2;
    public Transform checkDie;
    int check;
    /// <summary>
    /// Hit reschedules itself every 1.9 seconds while this is true; a pending Hit still spawns one
    /// last effect after Play clears it.
    /// </summary>
    bool iscall = true;
    private void Awake()
    {
        instance = this;
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(2f);
        wood2.AddComponent<Rigidbody2D>();
        yield return new WaitForSeconds(0.5f);
        iscall = false;
        enamy2.amin.SetTrigger("idie");
        yield return new WaitForSeconds(1f);
        enamy1.ShowDP3D();
        enamy1.Ondie();
        enamy1.OnDieFocore3D(new Vector3(0, 0, 0));
    }
    public IEnumerator DelayStart()
    {
        // check is 0 only on the first run, so the scene plays once; later calls just wait zero
        // seconds.
        if(check ==0)
        {
            enamy1.Turning(0);
            yield return new WaitForSeconds(0.5f);
            enamy1.amin.Play("chem cay");
            // Effects at efctP1 start 0.8 s after this and those at efctP2 0.5 s later; each then
            // repeats every 1.9 s.
            StartCoroutine(Hit(0.8f, efctP1));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(Hit(0.8f, efctP2));
            enamy2.amin.Play("chem cay");
            yield return new WaitForSeconds(3);
            Uimanager.instance.OnOnCompleteStartStory();
            check = 1;
        }
     
        yield return new WaitForSeconds(0);
        
    }
    IEnumerator Hit(float time,Transform tageton)
    {
        yield return new WaitForSeconds(time);
        SoundManager.instance.woodHit.Play();
        GameObject eff = Instantiate(efct, tageton.position, transform.rotation);
        eff.SetActive(true);
        // Each effect copy lives one second.
        Destroy(eff,1f);
        if (iscall)
        {
            StartCoroutine(Hit(1.9f, tageton));
        }
    }
    void Start()
    {
        sword.transform.SetParent(enamy1.amin.GetBoneTransform(HumanBodyBones.RightHand));
        sword1.transform.SetParent(enamy2.amin.GetBoneTransform(HumanBodyBones.RightHand));
        StartCoroutine(DelayStart());
    }

    void Update()
    {
        if (check == 1)
        {
            // Setting check to 2 ends the test after the first death.
            if (enamy1.amin.transform.GetChild(1).position.y < checkDie.position.y)
            {
                enamy1.ShowDP3D();
                SoundManager.instance.hitFight.Play();
                enamy1.Ondie();
                enamy1.OnDieFocore3D(new Vector3(0, -10, 0));
                check = 2;
            }
        }
    }
}
