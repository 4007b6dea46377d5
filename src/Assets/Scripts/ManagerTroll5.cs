/*
 * Level controller whose KichBan starts one of five push scenarios. Every case adds a Rigidbody2D
 * to the ball and makes the player push it. Cases 2 to 5 also give the ball 0.5 drag. Start
 * publishes the static instance and, 0.5 s later, asks Uimanager to complete the story start in
 * story mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManagerTroll5 : MonoBehaviour
{
    public static ManagerTroll5 instance;
    public Playerlv3 player;
    public GameObject ball;

    public GameObject boxCheckJump;
    void Start()
    {
        instance = this;
        Invoke("DelayCall", 0.5f);
    }
    void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void KichBan(int kb)
    {
        switch (kb)
        {
            case 1:
                ball.AddComponent<Rigidbody2D>();
                player.OnPush(ball);
                break;
            case 2:
                ball.AddComponent<Rigidbody2D>();
                // Drag 0.5 slows the ball over time. Case 1 keeps the new body's default drag.
                ball.GetComponent<Rigidbody2D>().drag = 0.5f;
                player.OnPush(ball);
                break;
            case 3:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().drag = 0.5f;
                // Cases 3 and 4 set isKickBall on the ball's RotayBall, while case 5 sets
                // isKickBallDie instead. Only case 4 enables boxCheckJump.
                ball.GetComponent<RotayBall>().isKickBall = true;
                player.OnPush(ball);
                break;
            case 4:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().drag = 0.5f;
                ball.GetComponent<RotayBall>().isKickBall = true;
                boxCheckJump.SetActive(true);
                player.OnPush(ball);
                break;
            case 5:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().drag = 0.5f;
                ball.GetComponent<RotayBall>().isKickBallDie = true;
                player.OnPush(ball);
                break;
            // Unknown numbers do nothing; unlike the other managers, no info popup is removed.
            default:
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
