/*
 * Stages a zombie scene around the counter check. The intro turns every entry of zb into a Zombie
 * aimed at playerUp, Update waits for playerDown to pass checkP, and the scene then freezes and
 * reports to Uimanager. Play releases the zombies and opens both doors, leaving playerDown to
 * watch and closing the lower door again. OnZomBieActtack handles a single hit on playerUp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Story51 : MonoBehaviour
{
    public static Story51 instance;
    public Playerlv3 playerUp;
    public Playerlv3 playerDown;
    public Playerlv3 playerWC;
    public Transform checkP;
    int check;
    public GameObject sound;
    public Transform tagetdorup;
    public Transform tagetdordow;
    public Transform righT;
    public Transform lefT;
    public Material mtZombie;
    public GameObject patical;
    /// <summary>
    /// The intro indexes zb[0], zb[1] and zb[2] directly, so the list needs at least three entries.
    /// </summary>
    public List<Playerlv3> zb = new List<Playerlv3>();
    bool canAttack = true;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            // Each entry gets a Zombie with righT and lefT as its bounds and playerUp's animator
            // transform as playerTaget, starts with isIdiee set, and is passed mtZombie through
            // IsZombie.
            for (int a = 0; a < zb.Count; a++)
            {
                zb[a].gameObject.AddComponent<Zombie>();
                zb[a].GetComponent<Zombie>().rightTaget = righT;
                zb[a].GetComponent<Zombie>().leftTaget = lefT;
                zb[a].GetComponent<Zombie>().playerTaget = playerUp.amin.transform;
                zb[a].GetComponent<Zombie>().isIdiee = true;
                zb[a].IsZombie(mtZombie);
                zb[a].amin.SetFloat("Blend", 2f);
            }
            // The three zombies wake half a second apart, with the bool alternating false, true,
            // false.
            zb[0].OnWaking(false);
            yield return new WaitForSeconds(0.5f);
            zb[1].OnWaking(true);
            yield return new WaitForSeconds(0.5f);
            zb[2].OnWaking(false);
            playerUp.OnWaking(true);
            playerDown.OnWaking(true);
            playerWC.OnSitDown(false);
            check = 1;
           
        }
        if (check == 2)
        {
            playerDown.amin.enabled =false;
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
        // Play only acts at stage 2; both doors are switched straight to child 1, and the lower
        // one is switched back at the end of the sequence.
        if (check == 2)
        {
            yield return new WaitForSeconds(1f);
            playerDown.amin.enabled = true;
            playerUp.amin.enabled = true;
            tagetdorup.GetChild(0).gameObject.SetActive(false);
            tagetdorup.GetChild(1).gameObject.SetActive(true);
            tagetdordow.GetChild(0).gameObject.SetActive(false);
            tagetdordow.GetChild(1).gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            playerUp.amin.SetTrigger("idie");
            playerUp.CreateIcon();
            playerDown.CreateIcon();
            yield return new WaitForSeconds(0.05f);
            playerDown.amin.SetTrigger("idie");
            playerUp.icon.GetComponent<Icon>().Loadicon("het");
            playerDown.icon.GetComponent<Icon>().Loadicon("cuoituoi");
            // Clearing isIdiee and setting Blend to 4 releases each zombie; only the first two get
            // a dt, -2 and 2, and only the first gets isRotate, so any further entries keep their
            // defaults.
            for (int a = 0; a < zb.Count; a++)
            {
                zb[a].GetComponent<Zombie>().isIdiee = false;
                zb[a].amin.SetFloat("Blend", 4f);
                zb[a].Run(false);
                if (a == 0)
                {
                    zb[a].GetComponent<Zombie>().dt = -2;
                    zb[a].GetComponent<Zombie>().isRotate = true;
                }
                if (a == 1)
                {
                    zb[a].GetComponent<Zombie>().dt = 2;
                }
            }
            SoundManager.instance.zombie.Play();
            yield return new WaitForSeconds(2f);
            playerWC.CreateIcon();
            yield return new WaitForSeconds(0.01f);
            playerDown.icon.GetComponent<Icon>().Loadicon("het");        
            yield return new WaitForSeconds(1f);
            playerWC.icon.GetComponent<Icon>().Loadicon("liec");
            playerDown.OnWaking(false);
            yield return new WaitForSeconds(1f);
            playerDown.icon.GetComponent<Icon>().Loadicon("cuoi");
            tagetdordow.GetChild(0).gameObject.SetActive(true);
            tagetdordow.GetChild(1).gameObject.SetActive(false);

        }
        if (check == 4)
        {
        }
    }
    /// <summary>
    /// canAttack makes this act only once per scene: the first call kills playerUp and shows
    /// patical, and later calls do nothing.
    /// </summary>
    public void OnZomBieActtack()
    {
        if (canAttack)
        {
            canAttack = false;
            playerUp.Ondie();
            playerUp.ShowDP3D();
            patical.SetActive(true);
            playerUp.OnDieFocore3D(new Vector3(0, 0, 0));
        }
    }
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
        // Same trigger as the intro: crossing checkP moves the scene to stage 2 and restarts
        // DelayStart so that its second branch runs.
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
           
        }
    }
}
