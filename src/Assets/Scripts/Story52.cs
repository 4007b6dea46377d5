/*
 * Plays one of four endings for a two-player scene, chosen by level number. DelayStart sets both
 * players up, freezes them and reports to Uimanager. Play(lv) then resumes animation, prepares
 * taRight and taLeft, and runs the branch for lv, in which one player's icon changes first and the
 * other player reacts later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Story52 : MonoBehaviour
{
    public static Story52 instance;
    public Playerlv3 playerLeft;
    public Playerlv3 playerRight;
    public GameObject taRight;
    public GameObject taLeft;
    int check;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        // check is never changed in this class, so this intro branch always runs on Start.
        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            // Rotation is frozen on both bodies, so each player must carry a Rigidbody2D; cases 54
            // and 55 later destroy one of them.
            playerLeft.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            playerRight.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            playerLeft.Turning(0);
            playerLeft.amin.SetFloat("Blend", 1);
            playerRight.amin.SetFloat("Blend", 1);
            yield return new WaitForSeconds(1f);           
            playerLeft.amin.enabled = false;
            playerRight.amin.enabled = false;
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();

        }
        yield return new WaitForSeconds(0f);

    }
    public void Play(int lv)
    {
        StartCoroutine(DelayPlay(lv));

    }
    public IEnumerator DelayPlay(int lv)
    {
        playerLeft.amin.enabled = true;
        playerRight.amin.enabled = true;
        yield return new WaitForSeconds(1f);
        playerLeft.CreateIcon();
        playerRight.CreateIcon();        
        // Both bodies drop to a mass of 0.1, and taRight is switched off and then on again 0.01 s
        // later, before the branch runs.
        taRight.GetComponent<Rigidbody2D>().mass = 0.1f;
        taLeft.GetComponent<Rigidbody2D>().mass = 0.1f;
        taRight.SetActive(false);
        yield return new WaitForSeconds(0.01f);
        taRight.SetActive(true);
        yield return new WaitForSeconds(2f);
        // With the 1 s, 0.01 s and 2 s waits, a branch starts about 3.01 s after Play; in case 52
        // the left icon then changes at about 4.01 s and again at 11.01 s. Any lv outside 52 to 55
        // runs only the shared setup.
        switch (lv)
        {
            // Cases 52 and 53 mirror each other with the sides swapped.
            case 52:
                {
                    playerRight.icon.GetComponent<Icon>().Loadicon("het");
                    playerRight.amin.SetFloat("Blend", 0f);
                    yield return new WaitForSeconds(1f);
                    playerLeft.icon.GetComponent<Icon>().Loadicon("cuoituoi");
                    yield return new WaitForSeconds(7f);
                    playerLeft.icon.GetComponent<Icon>().Loadicon("het");
                    playerLeft.amin.SetFloat("Blend", 0f);
                   
                    break;
                }
            case 53:
                {
                    playerLeft.icon.GetComponent<Icon>().Loadicon("het");
                    playerLeft.amin.SetFloat("Blend", 0f);
                    yield return new WaitForSeconds(1f);
                    playerRight.icon.GetComponent<Icon>().Loadicon("cuoituoi");
                    yield return new WaitForSeconds(7f);
                    playerRight.icon.GetComponent<Icon>().Loadicon("het");
                    playerRight.amin.SetFloat("Blend", 0f);                    
                    break;
                }
            // Cases 54 and 55 also mirror each other: after 6.5 s the first player's Rigidbody2D
            // is destroyed before OnDieFocore3D is called, and a second later the other player
            // wakes, with true for the right player and false for the left.
            case 54:
                {
                    playerLeft.icon.GetComponent<Icon>().Loadicon("het");
                    playerLeft.amin.SetFloat("Blend", 0f);
                    yield return new WaitForSeconds(6.5f);
                    Destroy(playerLeft.GetComponent<Rigidbody2D>());
                    playerLeft.OnDieFocore3D(new Vector3());
                    yield return new WaitForSeconds(1f);
                    playerRight.OnWaking(true);
                    break;
                }
            case 55:
                {
                    playerRight.icon.GetComponent<Icon>().Loadicon("het");
                    playerRight.amin.SetFloat("Blend", 0f);
                    yield return new WaitForSeconds(6.5f);
                    Destroy(playerRight.GetComponent<Rigidbody2D>());
                    playerRight.OnDieFocore3D(new Vector3());
                    yield return new WaitForSeconds(1f);
                    playerLeft.OnWaking(false);
                    break;
                }
        }
     
       

    }
    // Update is called once per frame
    void Update()
    {
    }
}
