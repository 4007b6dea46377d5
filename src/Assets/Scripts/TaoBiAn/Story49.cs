/*
 * Runs a short door scene keyed on the private check field. Start parents the sword to enamy1's
 * hand, and DelayStart poses enamy1 with a frozen animator while both players walk. Update
 * advances check when playerDown reaches checkP, and again near tagetWC. DelayStart then freezes
 * the players and reports completion to Uimanager, after which Play resumes them through
 * DelayPlay, where playerUp is hit three times and the children of suong start falling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story49 : MonoBehaviour
{
    public static Story49 instance;
    public Playerlv3 enamy1;
    public Playerlv3 playerUp;
    public Playerlv3 playerDown;
    public GameObject paticcall;
	public GameObject sword;
    public Transform checkP;
    int check;
    public GameObject sound;
    public Transform tagetdorup;
    public Transform tagetdordow;
	public Transform tagetWC;
	public Transform suong;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
		 sword.transform.SetParent(enamy1.amin.GetBoneTransform(HumanBodyBones.RightHand));
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            enamy1.Turning(180);
            playerUp.OnWaking(true);
            playerDown.OnWaking(true);
            // Half a second into the walk, enamy1 enters the chem cay state and is frozen 0.1 s
            // in, holding that pose until DelayPlay re-enables its animator.
            yield return new WaitForSeconds(0.5f);
            enamy1.amin.Play("chem cay");
            yield return new WaitForSeconds(0.1f);
            enamy1.amin.enabled = false;
            check = 1;
        }
        if (check==2) {
            playerDown.amin.enabled =false;
            playerUp.amin.enabled =false;
            yield return new WaitForSeconds(1);
            sound.SetActive(false);
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void Play() {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
		if (check==2)
		{
			 yield return new WaitForSeconds(1);
            playerDown.amin.enabled =true;
            playerUp.amin.enabled =true;
            // Both doors swap their two children for 1 s; see DoorOpen.
            StartCoroutine(DoorOpen(tagetdorup.gameObject));
            StartCoroutine(DoorOpen(tagetdordow.gameObject));
            enamy1.amin.enabled = true;
            yield return new WaitForSeconds(0.7f);
            playerUp.Ondie();
            playerUp.OnDieFocore3D(new Vector3());
            Instantiate(paticcall, playerUp.amin.transform.position, Quaternion.identity);
            SoundManager.instance.hitFight.Play();
            // Set before the later hits so Update can watch tagetWC while this coroutine keeps
            // running; the check 4 block may therefore overlap the remaining 5 s here.
            check = 3;
			yield return new WaitForSeconds(2);
			// Adding a Rigidbody2D gives the first child of suong physics so it begins to fall;
			// the other two children get theirs at check 4, 1 s apart.
			suong.GetChild(0).gameObject.AddComponent<Rigidbody2D>();
			playerUp.OnDieFocore3D(new Vector3(0,-10,0));
			SoundManager.instance.hitFight.Play();
            Instantiate(paticcall, playerUp.amin.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(2);
			playerUp.OnDieFocore3D(new Vector3(0,-10,0));
			SoundManager.instance.hitFight.Play();
            Instantiate(paticcall, playerUp.amin.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(1);
			enamy1.amin.enabled= false;
		}
		if (check==4) {
			playerDown.GetComponent<Playerlv3>().OnSitDown(false);
			yield return new WaitForSeconds(1);

			suong.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
			yield return new WaitForSeconds(1);
			suong.GetChild(2).gameObject.AddComponent<Rigidbody2D>();
		}
    }
    /// <summary>
    /// Hides child 0 and shows child 1 for 1 s, then restores both, so each door needs at least two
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
            // Uses >=, so reaching checkP exactly is enough.
            if (playerDown.amin.transform.position.x >= checkP.position.x)
            {
                check = 2; StartCoroutine(DelayStart());
            }
        }
        if (check == 3)
        {
            // Fires 0.4 units before playerDown reaches tagetWC.
            if (playerDown.amin.transform.position.x >= tagetWC.position.x-0.4f)
            {
                check = 4; StartCoroutine(DelayPlay());
            }
        }

    }
}
