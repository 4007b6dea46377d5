/*
 * Scripts one fighter who walks toward a target, swings a bat once and then falls. Start attaches
 * the bat to the right-hand bone of the animator taken from the sibling Playerlv3. Update watches
 * the fighter's x position against the target, using a random margin, and starts the Acttack
 * coroutine the first time the fighter crosses it. Acttack then plays the kick, knocks the fighter
 * down, throws off part of the bat and removes the whole object after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuanDanhNhauCamGay : MonoBehaviour
{
    public Transform taget;
    public GameObject bat;
    Animator ami;
    public bool isBlack;
    int check;
    /// <summary>
    /// Stays true until the first crossing; clearing it before the coroutine starts keeps later
    /// frames from starting a second attack.
    /// </summary>
    bool call = true;
    void Start()
    {
        // Needs a Playerlv3 on the same object. The bat is first moved onto the right-hand bone
        // and then parented to it, so it starts in the hand and follows the swing.
        ami = GetComponent<Playerlv3>().amin;
        bat.transform.position = ami.GetBoneTransform(HumanBodyBones.RightHand).position;
        bat.transform.SetParent(ami.GetBoneTransform(HumanBodyBones.RightHand));
    }
    public void Add()
    {
    }
    public void  Update()
    {
        if (call)
        {
            if (isBlack)
            {
                // The target x gets a fresh offset between -1.5 and 1.5 on every frame, so the
                // exact trigger point varies from run to run. With isBlack set, the fighter must
                // pass to the right of that point.
                if (ami.transform.position.x > taget.position.x + Random.Range(-1.5f, 1.5f))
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
            else
            {
                // Mirror case: a fighter that is not black triggers once it is to the left of the
                // jittered target x.
                if (ami.transform.position.x < taget.position.x + Random.Range(-1.5f, 1.5f))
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

    IEnumerator OnDie()
    {
        yield return new WaitForSeconds(0.3f);
        GetComponent<AudioSource>().Play();
        GetComponent<Playerlv3>().Ondie();
        GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(Random.Range(-5f, 5f), Random.Range(2f, 6f), 0));
        Destroy(gameObject, 3);
    }
    IEnumerator Acttack()
    {
        GetComponent<Playerlv3>().amin.SetTrigger("kick");
        GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.75f);
        if (isBlack)
        {
            // Turning gets 0 for black and 180 for the other side, so the kick faces toward the
            // target from either direction.
            GetComponent<Playerlv3>().Turning(0);

        }else
        {
            GetComponent<Playerlv3>().Turning(180);
        }
        
        // The 0.95 second wait lets the kick animation play before the hit sound and the fall.
        yield return new WaitForSeconds(.95f);
        GetComponent<AudioSource>().Play();
        GetComponent<Playerlv3>().Ondie();
        // The bat's grandchild gets a Rigidbody and an integer random launch, with x from -5 to 4
        // and y from 7 to 14, plus a fixed spin.
        bat.transform.GetChild(0).GetChild(0).gameObject.AddComponent<Rigidbody>();
        bat.transform.GetChild(0).GetChild(0).GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-5, 5), Random.Range(7, 15),0);
        bat.transform.GetChild(0).GetChild(0).GetComponent<Rigidbody>().angularVelocity = new Vector3(100, 100, 100);
        // Destroy is scheduled and the piece is detached while GetChild can still find it. After
        // SetParent(null) it is no longer under the bat.
        Destroy(bat.transform.GetChild(0).GetChild(0).gameObject, 2.5f);
        bat.transform.GetChild(0).GetChild(0).SetParent(null);
        GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(Random.Range(-10f, 10f), Random.Range(1f, 10f), 0));
        Destroy(gameObject, 3);
    }
}
