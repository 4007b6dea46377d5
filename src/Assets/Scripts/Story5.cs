/*
 * Plays a scripted scene for two characters, driven by the integer check: 0 is the intro, 1 waits
 * for boyLauth to reach tahetCheck, 2 is the laughing sequence that ends by notifying Uimanager, 3
 * holds the book at tagetBook, 4 has the book in flight and 5 means the hit has been handled.
 * DelayStart is started twice, and each run only executes the branch matching the current check,
 * so check must be set before the coroutine is restarted. Play launches the book as a Rigidbody2D,
 * and Update reacts when it reaches boyLauth.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story5 : MonoBehaviour
{
    public GameObject boyReading;
    public GameObject boyLauth;
    public GameObject lapTop;
    public GameObject load;
    public GameObject book;
    public Transform tagetBook;
    public Transform tahetCheck;
    /// <summary>
    /// Set in Awake so other scripts can reach it from their own Start; a second Story5 in the
    /// scene would overwrite it.
    /// </summary>
    public static Story5 instance;
    int check;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        StartCoroutine(DelayStart());
    }
    
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            Uimanager.instance.isChoose = false;
            boyReading.GetComponent<Playerlv3>().CreateIcon();
            boyLauth.GetComponent<Playerlv3>().CreateIcon();
            boyReading.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            Camera.main.orthographicSize = 5;
            CameraManager.instance.transform.Translate(0, -2, 0);
            yield return new WaitForSeconds(2f);
            boyReading.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("Read");
            boyLauth.GetComponent<Playerlv3>().OnWaking(true);
            check = 1;
        }
        // On the first run check is 1 by this point, so this branch is skipped; it only runs when
        // Update restarts the coroutine after setting check to 2.
        if(check == 2)
        {
            boyLauth.GetComponent<Playerlv3>().OnSitDown(false);
            lapTop.SetActive(true);
            yield return new WaitForSeconds(2f);
            boyLauth.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoituoi");
            SoundManager.instance.laugh.Play();
            yield return new WaitForSeconds(3f);
            SoundManager.instance.laugh.Stop();
            boyLauth.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            boyReading.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(2f);
            boyReading.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("Read");
            yield return new WaitForSeconds(2f);
            boyLauth.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoituoi");
            // Looping stays on so the laugh lasts until the book hits, where Update stops it.
            SoundManager.instance.laugh.loop = true;
            SoundManager.instance.laugh.Play();
            yield return new WaitForSeconds(3f);
            load.SetActive(true);
            boyLauth.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoito");
            yield return new WaitForSeconds(2f);
            boyReading.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tuc");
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
        yield return new WaitForSeconds(2f);   
        // Stage 3 makes Update pin the book to tagetBook every frame while the throw animation
        // plays; check is overwritten whatever stage the scene was in.
        check = 3;
        boyReading.GetComponent<Playerlv3>().amin.SetTrigger("idie");
        boyReading.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.3f);
        boyReading.GetComponent<Playerlv3>().Turning(-90);
        yield return new WaitForSeconds(1f);
        boyReading.GetComponent<Playerlv3>().amin.SetTrigger("nem");
        yield return new WaitForSeconds(0.5f);
        // Leaving stage 3 releases the book from tagetBook before physics takes over; velocity
        // (-9, -2) sends it left and slightly down.
        check = 4;
        book.AddComponent<Rigidbody2D>();
        book.GetComponent<Rigidbody2D>().velocity = new Vector2(-9,-2);

    }
    private void Update()
    {
        if (check == 1)
        {
            // The 0.25 offset means boyLauth's animator must be a quarter unit past tahetCheck
            // before the laughing sequence starts.
            if (boyLauth.GetComponent<Playerlv3>().amin.transform.position.x >= tahetCheck.position.x + 0.25f)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 3)
        {
            book.transform.position = tagetBook.position;
        }
        if (check == 4)
        {   
            // Fires on the first frame the book is at or left of boyLauth's animator x; moving to
            // stage 5 prevents re-entry, and the book is knocked up-left at (-9, 5), spinning at
            // 500 degrees per second.
            if(book.transform.position.x <= boyLauth.GetComponent<Playerlv3>().amin.transform.position.x)
            {
                check = 5;
                book.GetComponent<Rigidbody2D>().velocity = new Vector2(-9, 5);
                book.GetComponent<Rigidbody2D>().angularVelocity = 500;
                book.AddComponent<PolygonCollider2D>();
                boyLauth.GetComponent<Playerlv3>().Ondie();
                boyLauth.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0f);
                SoundManager.instance.laugh.Stop();
                SoundManager.instance.hit.Play();
                load.SetActive(false);
            }
        }
    }
}
