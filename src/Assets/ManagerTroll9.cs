/*
 * Runs scripted gun sequences for a level. Start publishes the instance and sets the rope player's
 * drag flag. After 0.5 s it starts the story UI, but only in story mode. KichBan stores a script
 * number and starts a coroutine. In each script the gun aims, waits one second, then shoots at
 * points taken from the rope player or the ball. Script 2 also calls Rope.instance.OnRope and
 * clears the drag flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ManagerTroll9 : MonoBehaviour
{
    public static ManagerTroll9 instance;
    public int scrpt;
    public GameObject playerGun;
    public GameObject playerRope;
    public GameObject ball;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        playerRope.GetComponent<Playerlv3>().amin.SetBool("drag", true);
        Invoke("DelayCall", 0.5f);
    }

    private void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }

    /// <summary>
    /// Any value other than 1 to 4 still starts the coroutine, but no branch matches, so nothing
    /// happens.
    /// </summary>
    public void KichBan(int kb)
    {
        scrpt = kb;
        StartCoroutine(Delay());
    }

    IEnumerator Delay()
    {
       
        if(scrpt==1)
        {
            playerGun.GetComponent<GetGun>().DirectionGun(playerRope.transform.position);
            yield return new  WaitForSeconds(1f);
            playerGun.GetComponent<GetGun>().OnshootDirection(playerRope.transform.position, 1);
        }    
        if(scrpt==2)
        {
            playerGun.GetComponent<GetGun>().DirectionGun(playerRope.transform.position);
            yield return new WaitForSeconds(1f);
            // The shot lands one unit below the rope player; for example, y 3 becomes 2.
            playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(playerRope.transform.position.x,playerRope.transform.position.y-1f,playerRope.transform.position.z), 1);
            yield return new WaitForSeconds(1f);
            Rope.instance.OnRope();
            playerRope.GetComponent<Playerlv3>().amin.SetBool("drag", false);
        }
        if(scrpt==3)
        {
            // Both the aim and the shot target a point 2.5 units above the rope player.
            playerGun.GetComponent<GetGun>().DirectionGun(new Vector3(playerRope.transform.position.x, playerRope.transform.position.y+ 2.5f, playerRope.transform.position.z));
            yield return new WaitForSeconds(1f);
            playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(playerRope.transform.position.x, playerRope.transform.position.y + 2.5f, playerRope.transform.position.z), 1);
        }
        if(scrpt==4)
        {
            playerGun.GetComponent<GetGun>().DirectionGun(playerRope.transform.position);
            yield return new WaitForSeconds(1f);
            playerGun.GetComponent<GetGun>().OnshootDirection(playerRope.transform.position, 1);
            // Script 4 fires twice: first at the rope player, then 0.5 s to re-aim at the ball and
            // 0.5 s more before the second shot.
            yield return new WaitForSeconds(0.5f);
            playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
            yield return new WaitForSeconds(0.5f);
            playerGun.GetComponent<GetGun>().OnshootDirection(ball.transform.position, 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
