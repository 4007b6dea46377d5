/*
 * Plays a level's timed cutscenes: other code calls KichBan with a script number, which starts a
 * coroutine that aims and fires the player's gun, turns the player model and throws the held axe
 * as a 2D physics object. Start first attaches the axe to the hand in a fixed pose. Half a second
 * later, if the mode is story, it tells the UI to start the story. Each script is a chain of waits
 * and actions, and a number outside 1 to 6 only resets the Blend parameter and ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerTroll11 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach it from their Start; if several exist, the one
    /// whose Awake runs last is kept.
    /// </summary>
    public static ManagerTroll11 instance;
    public GameObject playerGun;
    public GameObject player;
    public GameObject ball;
    public GameObject ax;
    public GameObject hand;
    public GameObject ax2D;
    /// <summary>
    /// Aim point for script 2's first shot, used there in place of the ball.
    /// </summary>
    public Transform px;
    private void Awake()
    {
        instance = this;
        // Sets the "ax" trigger on the player's animator before any Start runs; script 6 sets it
        // again after the ball is launched.
        player.GetComponent<Playerlv3>().amin.SetTrigger("ax");
    }
    private void Start()
    {
        // Parenting and then zeroing localPosition puts the axe on the hand's pivot; the angles
        // give its held pose, which the scripts later swap for the throw pose.
        ax.transform.SetParent(hand.transform);
        ax.transform.localPosition = new Vector3(0f, 0f, 0f);
        ax.transform.localEulerAngles = new Vector3(-17.716f, 15.903f, -172.496f);
        // Invoke looks the method up by its string name, so renaming DelayCall without changing
        // this string stops the call from happening.
        Invoke("DelayCall", 0.5f);
    }
    void DelayCall()
    {
        // Only story mode starts the story UI; any other mode does nothing here.
        if(Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }    
    }
    /// <summary>
    /// Each call starts its own coroutine, so two calls run two sequences at once over the same axe
    /// and gun.
    /// </summary>
    public void KichBan(int kb)
    {
        StartCoroutine(Delay(kb));
    }

    IEnumerator Delay(int script)
    {
        // Runs before the first wait, so even an unknown script number clears Blend.
        player.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
        switch (script)
        {
            case 1:
                yield return new WaitForSeconds(1f);
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                // The gun is turned toward the ball itself but fires at a point 0.9 above it.
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z),1);
                // Each Rotate adds to the model's current rotation, so case 2, which does this
                // twice, leaves it 180 degrees from where it began.
                player.GetComponent<Playerlv3>().amin.transform.Rotate(0f, -90f, 0f);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.6f);
                // Hides the held axe and spawns a fresh ax2D copy 1 unit right and 2 up from the
                // player, using the player's rotation.
                ax.SetActive(false);
                GameObject ax2ds = Instantiate(ax2D, new Vector3(player.transform.position.x + 1, player.transform.position.y + 2, player.transform.position.z), player.transform.rotation);
                // Velocity (6.5, 10) sends the copy up and to the right, spinning at 400 degrees
                // per second.
                ax2ds.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10f);
                ax2ds.GetComponent<Rigidbody2D>().angularVelocity = 400f;
                yield return new WaitForSeconds(0.6f);
                // After 0.6 s the box collider stops being a trigger, so from then on the axe
                // collides solidly instead of only reporting overlaps.
                ax2ds.GetComponent<BoxCollider2D>().isTrigger = false;
                break;
            // Shoots at px and throws, then 1 s later shoots the ball and plays the throw
            // animation again; no second axe appears, because ax stays hidden.
            case 2:
                yield return new WaitForSeconds(1f);
                playerGun.GetComponent<GetGun>().DirectionGun(px.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(px.position.x, px.position.y , px.position.z),1);
                player.GetComponent<Playerlv3>().amin.transform.Rotate(0f, -90f, 0f);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.6f);
                ax.SetActive(false);
                GameObject ax2ds1 = Instantiate(ax2D, new Vector3(player.transform.position.x + 1, player.transform.position.y + 2, player.transform.position.z), player.transform.rotation);
                ax2ds1.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10f);
                ax2ds1.GetComponent<Rigidbody2D>().angularVelocity = 400f;
                yield return new WaitForSeconds(0.6f);
                ax2ds1.GetComponent<BoxCollider2D>().isTrigger = false;
                yield return new WaitForSeconds(1f);
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z), 1);
                player.GetComponent<Playerlv3>().amin.transform.Rotate(0f, -90f, 0f);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                break;
            // Throws without shooting first, then turns on the copy's CircleCollider2D and fires 2
            // right and 2 up from the axe, keeping the ball's z; an axe at (3, 4) gives a target
            // of (5, 6, ball z). The ball is shot 2 s later.
            case 3:
                yield return new WaitForSeconds(1f);
                player.GetComponent<Playerlv3>().amin.transform.Rotate(0f, -90f, 0f);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.6f);
                ax.SetActive(false);
                GameObject ax2ds3 = Instantiate(ax2D, new Vector3(player.transform.position.x + 1, player.transform.position.y + 2, player.transform.position.z), player.transform.rotation);
                ax2ds3.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10f);
                ax2ds3.GetComponent<Rigidbody2D>().angularVelocity = 400f;
                yield return new WaitForSeconds(0.6f);
                ax2ds3.GetComponent<BoxCollider2D>().isTrigger = false;
                ax2ds3.GetComponent<CircleCollider2D>().enabled = true;
                playerGun.GetComponent<GetGun>().DirectionGun(new Vector3(ax2ds3.transform.position.x+2, ax2ds3.transform.position.y + 2, ball.transform.position.z));
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ax2ds3.transform.position.x+2, ax2ds3.transform.position.y + 2, ball.transform.position.z), 1);
                yield return new WaitForSeconds(2f);
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z), 1);
                break;
            // Same as case 1, but also turns on the thrown copy's CircleCollider2D.
            case 4:
                yield return new WaitForSeconds(1f);
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z), 1);
                player.GetComponent<Playerlv3>().amin.transform.Rotate(0f, -90f, 0f);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.6f);
                ax.SetActive(false);
                GameObject ax2ds4 = Instantiate(ax2D, new Vector3(player.transform.position.x + 1, player.transform.position.y + 2, player.transform.position.z), player.transform.rotation);
                ax2ds4.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10f);
                ax2ds4.GetComponent<Rigidbody2D>().angularVelocity = 400f;
                yield return new WaitForSeconds(0.6f);
                ax2ds4.GetComponent<BoxCollider2D>().isTrigger = false;
                ax2ds4.GetComponent<CircleCollider2D>().enabled = true;
                break;
            // Shoots the ball, then plays the throw animation without spawning an axe; 0.5 s later
            // the ball's own velocity is set to (6, 10), so the ball flies instead.
            case 5:
                yield return new WaitForSeconds(1f);
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z), 1);
                yield return new WaitForSeconds(1.2f);
                player.GetComponent<Playerlv3>().amin.transform.Rotate(0f, -90f, 0f);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.5f);
                ball.GetComponent<Rigidbody2D>().velocity = new Vector3(6f, 10f);
                break;
            // Launches the ball as in case 5, then resets to the "ax" animation and, 2 s later,
            // throws a real axe copy as in case 1.
            case 6:
                yield return new WaitForSeconds(1f);
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z), 1);
                yield return new WaitForSeconds(1.2f);
                player.GetComponent<Playerlv3>().amin.transform.Rotate(0f, -90f, 0f);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.5f);
                ball.GetComponent<Rigidbody2D>().velocity = new Vector3(6f, 10f);
                yield return new WaitForSeconds(0.2f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("ax");
                yield return new WaitForSeconds(2f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.6f);
                ax.SetActive(false);
                GameObject ax2ds5 = Instantiate(ax2D, new Vector3(player.transform.position.x + 1, player.transform.position.y + 2, player.transform.position.z), player.transform.rotation);
                ax2ds5.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10f);
                ax2ds5.GetComponent<Rigidbody2D>().angularVelocity = 400f;
                yield return new WaitForSeconds(0.6f);
                ax2ds5.GetComponent<BoxCollider2D>().isTrigger = false;
                break;
        }
        // Waits one more frame before the coroutine ends.
        yield return 0;
    }
}
