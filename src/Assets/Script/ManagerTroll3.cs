/*
 * Runs the ball level. KichBan picks a scenario, giving the ball a physics body with a set drag
 * and having the player push it. Scenario 4 has the player kick instead, and the ball only gets
 * physics in OnKickBall, which IsKickCheck calls on contact.
 */
using UnityEngine;

public class ManagerTroll3 : MonoBehaviour
{
    public static ManagerTroll3 instance;
    public Playerlv3 player;
    public GameObject ball;
    public GameObject boxOnScript3;

   public Vector2 focore;
    public GameObject txtWho;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        Invoke("DelayCall", 0.5f);
    }
    void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == Mod.story) {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void OffObject()
    {
        txtWho.SetActive(false);
    }
    public void KichBan(int kb)
    {
        if (ObjectShowInfor.instance)
        {
            // Any ObjectShowInfor instance is removed before a scenario starts.
            Destroy(ObjectShowInfor.instance.gameObject);
        }
        switch (kb)
        {
            // Cases 1–3 use mass 3 and differ only in drag (Unity default 0, then 2, then 1). Case
            // 3 also shows boxOnScript3.
            case 1:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 3;
                player.OnPush(ball);
                break;
            case 2:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 3;
                ball.GetComponent<Rigidbody2D>().drag = 2f;
                player.OnPush(ball);
                break;
            case 3:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 3;
                ball.GetComponent<Rigidbody2D>().drag = 1f;
                boxOnScript3.SetActive(true);
                player.OnPush(ball);
                break;
            case 4:
                player.OnKick(ball);
                break;
            default:break;
        }
    }
    /// <summary>
    /// The ball is launched with the focore velocity and no drag, so it keeps that speed until
    /// something else acts on it.
    /// </summary>
    public void OnKickBall()
    {
        ball.AddComponent<Rigidbody2D>();
        ball.GetComponent<Rigidbody2D>().mass = 3;
        ball.GetComponent<Rigidbody2D>().drag = 0f;
        ball.GetComponent<Rigidbody2D>().velocity = focore;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
