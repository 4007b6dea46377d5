/*
 * Level controller that sets up the ball's physics for a scenario chosen through KichBan and then
 * has the player push it. Start publishes the static instance, runs Delay to pose the scene after
 * 0.2 s, and schedules the story-start callback at 0.5 s. Delay tilts the ball's first child
 * according to Managerlv's script. Outside level 34, Delay also puts aminsit into a sitting pose
 * with a shrunken collider. Each KichBan case gives the ball a Rigidbody2D with a chosen mass
 * before the push.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManagerTroll4 : MonoBehaviour
{
    public Playerlv3 player;
    public GameObject ball;
    public GameObject ball2;
    public PhysicsMaterial2D mt2D;

    public GameObject boxChanBapbenh;
    public GameObject boxFireBall;

    public static ManagerTroll4 instance;

    public Animator aminsit;
    void Start()
    {
        instance = this;
        StartCoroutine(Delay());
        Invoke("DelayCall",0.5f);
    }
    void DelayCall()
    {
        if(Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
       
    }
    public IEnumerator Delay()
    {
       
        yield return new WaitForSeconds(0.2f);
        // Level 35 skips the tilt. Otherwise script 2 turns the ball's child by -100 degrees,
        // scripts 3 to 5 turn it by 35, and other scripts leave it alone.
        if (Managerlv.instance.ValueLevel != 35)
        {
            if (Managerlv.instance.script == 2)
            {
                ball.transform.GetChild(0).Rotate(0, 0, -100);
            }
            if (Managerlv.instance.script == 3 || Managerlv.instance.script == 4
                || Managerlv.instance.script == 5)
            {

                ball.transform.GetChild(0).Rotate(0, 0, 35);
            }
        }
       
        if (Managerlv.instance.ValueLevel != 34)
        {
            aminsit.enabled = true;
            aminsit.SetTrigger("sit");
            aminsit.transform.Rotate(0, 90, 0);
            // Shrinks the sitter's parent capsule to 0.14 by 0.14 at a lowered offset, the same
            // values Playerlv3.Ondie uses.
            aminsit.transform.parent.GetComponent<CapsuleCollider2D>().offset = new Vector2(-0.047f, -0.42f);
            aminsit.transform.parent.GetComponent<CapsuleCollider2D>().size = new Vector2(0.14f, 0.14f);
            if (Managerlv.instance.script == 5 || Managerlv.instance.script == 4)
            {
                // Scripts 4 and 5 turn the sitter a further 180 degrees and shift its parent 1.3
                // units along its own negative X.
                aminsit.transform.Rotate(0, 180, 0);
                aminsit.transform.parent.Translate(-1.3f, 0, 0);
            }
        }
    }
    public void KichBan(int kb)
    {
        if(ObjectShowInfor.instance)
        {
            Destroy(ObjectShowInfor.instance.gameObject);
        }
        switch (kb)
        {
            case 1:
             
                ball.AddComponent<Rigidbody2D>();
                // Masses differ by case. Cases 1, 4, 5 and 6 use 10 and case 2 uses 20. Case 3
                // uses 1 against a ball2 of 100.
                ball.GetComponent<Rigidbody2D>().mass = 10;
                player.OnPush(ball);
                break;
            case 2:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 20;
                player.OnPush(ball);
                break;
            case 3:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 1;
                ball2.GetComponent<Rigidbody2D>().mass = 100;
                // Bounciness is written on the shared mt2D asset, so every collider using that
                // material sees 0.7.
                mt2D.bounciness = 0.7f;
                ball.GetComponent<CircleCollider2D>().sharedMaterial = mt2D;
                boxChanBapbenh.SetActive(false);
                player.OnPush(ball);
                break;
            case 4:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 10;
                // Cases 4 and 5 are identical: both enable the fire box before the push.
                boxFireBall.SetActive(true);
                player.OnPush(ball);
                break;
            case 5:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass =10;
                boxFireBall.SetActive(true);
                player.OnPush(ball);
                break;
            case 6:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 10;
                player.OnPush(ball);
                break;
            // Unknown numbers only remove the info popup above.
            default:
                break;
        }
    }
  
    void Update()
    {
        
    }
}
