/*
 * Plays a scene between wcBoy and wcBoyTuc in stages kept in the private check. Start clears
 * Uimanager.isChoose and runs DelayStart stage 0: emotion icons appear, then wcBoyTuc runs, and
 * check becomes 1. Update waits until wcBoyTuc's animated x reaches checkRun, then runs DelayStart
 * stage 2, which ends by calling Uimanager's OnOnCompleteStartStory and turning sound off. Play
 * then runs DelayPlay stage 2, which turns wcBoyTuc and walks it back. When Update sees it 4 units
 * left of checkRun, DelayPlay stage 4 runs the fart, bomb and falling WC pieces.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story4 : MonoBehaviour
{
    public static Story4 instance;
    public GameObject wcBoy;
    public GameObject wcBoyTuc;
    public Transform checkRun;
    public GameObject fart;
    public GameObject bom;
    public Transform WC;
    int check;
    public GameObject sound;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        Uimanager.instance.isChoose = false;
        StartCoroutine(DelayStart());
    }
    IEnumerator DelayStart()
    {
        if(check == 0)
        {
            wcBoy.GetComponent<Playerlv3>().OnSitDown(false);

            wcBoy.GetComponent<Playerlv3>().CreateIcon();
            wcBoyTuc.GetComponent<Playerlv3>().CreateIcon();
            yield return new WaitForSeconds(0.3f);
            wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoituoi");
            wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
            yield return new WaitForSeconds(3);
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("run");
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 1);
            // A local yaw of 90 turns the model's forward to +x, matching Update's stage 1 test
            // that its x reaches checkRun.
            wcBoyTuc.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
            check = 1;
        }
        if (check == 2)
        {
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("Angry");
            yield return new WaitForSeconds(1);
            wcBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.75f);
            wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1.5f);
            wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("leluoi");
            yield return new WaitForSeconds(1.5f);
            wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("het");
           
            yield return new WaitForSeconds(1.5f);
            wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
            // The root moves to the animated child's x, then the child's local offset is reset, so
            // the character stays where the run left it.
            wcBoyTuc.transform.position = new Vector3(wcBoyTuc.GetComponent<Playerlv3>().amin.transform.position.x, wcBoyTuc.transform.position.y, wcBoyTuc.transform.position.z);
            wcBoyTuc.GetComponent<Playerlv3>().amin.transform.localPosition = new Vector3(0, -0.533f, 0.66f);
            yield return new WaitForSeconds(2);
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }
    }
    /// <summary>
    /// Between the end of DelayStart stage 2 and this call check stays 2, so the first call runs
    /// DelayPlay stage 2.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    IEnumerator DelayPlay()
    {
        if (check == 2)
        {
            yield return new WaitForSeconds(1);
            wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tuc");
            yield return new WaitForSeconds(1);
            // A yaw of -90 faces -x for the walk back; with checkRun at x 5, Update's stage 3
            // fires once x is 1 or less.
            wcBoyTuc.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, -90, 0);

            yield return new WaitForSeconds(1);
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.25f);
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("walking");

            check = 3;
        }
        if (check == 4)
        {
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("ram");
            yield return new WaitForSeconds(2);
            wcBoyTuc.GetComponent<CapsuleCollider2D>().enabled = false;
            SoundManager.instance.fart.Play();
            fart.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            bom.SetActive(true);
            bom.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
            bom.transform.GetChild(0).GetComponent<TNT>().No();
            yield return new WaitForSeconds(0.2f);
            
            // Only direct children of WC get a Rigidbody2D; deeper children move with their
            // parents.
            foreach (Transform wc in WC) wc.gameObject.AddComponent<Rigidbody2D >() ;
            yield return new WaitForSeconds(1);
            wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoituoi");
            wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("0");
            yield return new WaitForSeconds(1);
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("idie");
            wcBoyTuc.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend",0.5f);
            
        }
    }
    void Update()
    {
        // Update polls only in stages 1 and 3; in every other stage it does nothing.
        if(check == 1)
        {
            if (wcBoyTuc.GetComponent<Playerlv3>().amin.transform.position.x >= checkRun.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 3)
        {
            if (wcBoyTuc.GetComponent<Playerlv3>().amin.transform.position.x <= checkRun.position.x - 4)
            {
                check = 4;
                StartCoroutine(DelayPlay());
            }
        }
    }
}
