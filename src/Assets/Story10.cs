/*
 * Stages a scene in two phases that share the check counter. DelayStart runs only while check is
 * 0. It seats both characters, gives the smoker an EnamyIK hand target, shows icons, then starts
 * the story UI. Play runs DelayPlay, in which the main character throws lap, ghe and ban in turn.
 * While check is odd, Update pins the current object to taynem. The next even value gives that
 * object a Rigidbody2D, velocity and spin, followed by a hit sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story10 : MonoBehaviour
{
    public static Story10 instance;
    public Transform tagetSmoke;
    public Transform tagetSmokeHand;
    public Transform smoke;
    public GameObject playerMain;
    public GameObject playerSmoke;
    public GameObject lap,ghe,ban;
    public Transform taynem, posghecuasmokeboy;
    /// <summary>
    /// 0 before the throws; odd 1, 3 and 5 mean an object is held at taynem; even 2, 4 and 6 mean
    /// it has been thrown.
    /// </summary>
    private int check;
    private void Awake()
    {
        instance = this;
        
    }
    // Start is called before the first frame update
    void Start()
    {
        
        StartCoroutine(DelayStart());
    }

    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            Uimanager.instance.isChoose = false;
            smoke.gameObject.SetActive(false);
            Camera.main.orthographicSize = 5f;
            yield return new WaitForSeconds(1f);
            playerMain.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.5f);
            playerSmoke.GetComponent<Playerlv3>().OnSitDown(false);

            playerMain.GetComponent<Playerlv3>().CreateIcon();
            playerSmoke.GetComponent<Playerlv3>().CreateIcon();

          
            yield return new WaitForSeconds(3f);
            // EnamyIK is added at runtime here, so the GetComponent calls below can find it; its
            // rightHand is set to tagetSmoke with handValue 1.
            playerSmoke.GetComponent<Playerlv3>().amin.gameObject.AddComponent<EnamyIK>();
            playerSmoke.GetComponent<Playerlv3>().amin.GetComponent<EnamyIK>().rightHand = tagetSmoke;
            playerSmoke.GetComponent<Playerlv3>().amin.GetComponent<EnamyIK>().handValue = 1f;
            smoke.gameObject.SetActive(true);
            yield return new WaitForSeconds(2f);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(2f);
            playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.75f);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
            yield return new WaitForSeconds(2f);
           
            Uimanager.instance.OnOnCompleteStartStory();
           
        }
    }

     public void Play()
    {
        StartCoroutine(DelayPlay());
    }

    public IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(1f);
        playerMain.GetComponent<Playerlv3>().amin.SetTrigger("idie");
        yield return new WaitForSeconds(1f);
        playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
        playerMain.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
        playerMain.GetComponent<Playerlv3>().amin.SetTrigger("nem");
        playerMain.GetComponent<CapsuleCollider2D>().enabled = false;
        playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
        check = 1;
        yield return new WaitForSeconds(0.5f);

        // Physics is added only at release. Until then the object has no Rigidbody2D, so Update
        // can place it on taynem each frame. Velocity (10, 1) and 500 degrees per second of spin
        // send it to the right.
        lap.AddComponent<Rigidbody2D>();
        lap.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 1f);
        lap.GetComponent<PolygonCollider2D>().enabled = true;
        lap.GetComponent<Rigidbody2D>().angularVelocity = 500;
        check = 2;


        // The hit sound plays 0.4 s after the release, and the next throw pose comes 0.6 s later.
        yield return new WaitForSeconds(0.4f);
        SoundManager.instance.hit.Play();

        yield return new WaitForSeconds(0.6f);
      
        playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
        playerMain.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
        playerMain.GetComponent<Playerlv3>().amin.SetTrigger("nem");
        playerMain.GetComponent<CapsuleCollider2D>().enabled = false;
        playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
        check = 3;
        yield return new WaitForSeconds(0.5f);

        ghe.AddComponent<Rigidbody2D>();
        ghe.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0f);
        ghe.GetComponent<PolygonCollider2D>().enabled = true;
        ghe.GetComponent<Rigidbody2D>().angularVelocity = 500;
        // Each direct child of posghecuasmokeboy gets its own Rigidbody2D and enabled
        // PolygonCollider2D, so the pieces fall as separate bodies; each child must carry a
        // PolygonCollider2D.
        foreach(Transform posr in posghecuasmokeboy)
        {
            posr.gameObject.AddComponent<Rigidbody2D>();
            posr.GetComponent<PolygonCollider2D>().enabled = true;
        }    
        check = 4;
       yield return new WaitForSeconds(0.4f);
        SoundManager.instance.hit.Play();

        yield return new WaitForSeconds(0.6f);
        playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 1f);
        playerMain.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
        playerMain.GetComponent<Playerlv3>().amin.SetTrigger("nem");
        playerMain.GetComponent<CapsuleCollider2D>().enabled = false;
        playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
        check = 5;
        yield return new WaitForSeconds(1f);

        // Mass 5, velocity (20, -3) and a spin of 1000 make the last throw faster and heavier than
        // the first two.
        ban.AddComponent<Rigidbody2D>();
        ban.GetComponent<Rigidbody2D>().mass = 5;
        ban.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -3f);
        ban.GetComponent<PolygonCollider2D>().enabled = true;
        ban.GetComponent<Rigidbody2D>().angularVelocity = 1000;
        playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend",0.28f);
        check = 6;
        yield return new WaitForSeconds(0.3f);
        SoundManager.instance.hit.Play();
    }

    /// <summary>
    /// The smoke follows the smoker's hand every frame whatever check holds; a held object stops
    /// following as soon as its throw sets the next even value.
    /// </summary>
    private void Update()
    {
        smoke.position = tagetSmokeHand.position;
        if(check==1)
        {
            lap.transform.position = taynem.position;
        }    
        if(check==3)
        {
            ghe.transform.position = taynem.position;
        }
        if (check == 5)
        {
            ban.transform.position = taynem.position;
        }
    }
}
