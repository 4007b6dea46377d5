/*
 * Runs a two-player scene through the stage counter check. The intro wakes both players, Update
 * waits for playerDown to reach checkP, and the scene then freezes and reports to Uimanager. Play
 * resumes it: the doors open, lua is shown, and the sequence ends with Ondie on both players.
 * While check is 3, Update keeps lua on playerUp's animator position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Story50 : MonoBehaviour
{
    public static Story50 instance;
    public Playerlv3 playerUp;
    public Playerlv3 playerDown;
    public Transform checkP;
    int check;
    public GameObject sound;
    public Transform tagetdorup;
    public Transform tagetdordow;
    public Transform tagetWC;
    public GameObject lua;
    // Start is called before the first frame update
    void Start()
    {
        // Assigned in Start rather than Awake, so another script that reads it in its own Start
        // may find it unset, depending on execution order.
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            playerUp.OnWaking(true);
            playerDown.OnWaking(true);
            yield return new WaitForSeconds(0.5f);
            yield return new WaitForSeconds(0.1f);
            check = 1;
        }
        // Reached only on the second run, which Update starts after setting check to 2; disabling
        // both animators freezes the players mid-pose until Play turns them back on.
        if (check == 2)
        {
            playerDown.amin.enabled = false;
            playerUp.amin.enabled = false;
            yield return new WaitForSeconds(1f);
            sound.SetActive(false);
            Uimanager.instance.OnOnCompleteStartStory();

        }
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        // Play does nothing unless the scene has reached stage 2.
        if (check == 2)
        {
            yield return new WaitForSeconds(1f);
            playerDown.amin.enabled = true;
            playerUp.amin.enabled = true;
            // The upper door is switched to its child 1 and left that way, while the lower door
            // goes through DoorOpen and switches back after a second.
            tagetdorup.GetChild(0).gameObject.SetActive(false);
            tagetdorup.GetChild(1).gameObject.SetActive(true);
            StartCoroutine(DoorOpen(tagetdordow.gameObject));
            yield return new WaitForSeconds(0.7f);
            playerDown.OnDieFocore3D(new Vector3());
            // From here on Update moves lua onto playerUp every frame, since nothing in this class
            // changes check again.
            check = 3;
            lua.SetActive(true);
            playerUp.amin.SetFloat("Blend", 1f);
            playerUp.Run(false);
            playerUp.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            playerUp.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1f);
            SoundManager.instance.hitFight.Play();
            playerDown.Ondie();
            yield return new WaitForSeconds(1f);
            playerUp.icon.GetComponent<Icon>().Loadicon("help");
            playerUp.Run(true);
            yield return new WaitForSeconds(1f);
            playerUp.icon.GetComponent<Icon>().Loadicon("help");
            yield return new WaitForSeconds(0.5f);
            playerUp.icon.GetComponent<Icon>().Loadicon("help");
            playerUp.Run(false);
            yield return new WaitForSeconds(1f);

            playerUp.OnDieFocore3D(new Vector3());
            playerUp.Ondie();
        }
        if (check == 4)
        {
        }
    }
    /// <summary>
    /// Shows child 1 instead of child 0 for one second, then swaps back; door needs at least two
    /// children.
    /// </summary>
    IEnumerator DoorOpen(GameObject door)
    {
        door.transform.GetChild(0).gameObject.SetActive(false);
        door.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        door.transform.GetChild(0).gameObject.SetActive(true);
        door.transform.GetChild(1).gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        if (check == 1)
        {
            if (playerDown.amin.transform.position.x >= checkP.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 3)
        {
            lua.transform.position = playerUp.amin.transform.position;
        }
    }
}
