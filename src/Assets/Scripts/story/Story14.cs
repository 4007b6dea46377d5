/*
 * Plays an axe throw with gunshots. Awake sets the "ax" trigger, and Start puts the ax in the hand
 * with a fixed pose and, after 0.5 s, ends the intro only in story mode. Play fires playerGun at
 * px, hides the held ax and launches a physics copy of ax2D, fires again, then calls
 * OnWaking(false).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story14 : MonoBehaviour
{
    public static Story14 instance;
    public GameObject playerGun,player,ball,ax,hand,ax2D;
    public Transform px;
    private void Awake()
    {
        instance = this;
        player.GetComponent<Playerlv3>().amin.SetTrigger("ax");
    }
    private void Start()
    {
        ax.transform.SetParent(hand.transform);
        ax.transform.localPosition = new Vector3(0, 0, 0);
        ax.transform.localEulerAngles = new Vector3(-17.716f, 15.903f, -172.496f);
        // Invoke finds DelayCall by its name string, so renaming the method silently stops the
        // call.
        Invoke("DelayCall", 0.5f);
    }
    private void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }    

    }
    public void Play()
    {
        StartCoroutine(Delay());
    }     
    IEnumerator Delay()
    {
       player.GetComponent<Playerlv3>().amin.SetFloat("Blend",0);
        yield return new WaitForSeconds(1);
        playerGun.GetComponent<GetGun>().DirectionGun(px.position);
        playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(px.position.x,
            px.position.y,
            px.position.z),1);
        player.GetComponent<Playerlv3>().amin.transform.Rotate(0, -90, 0);
        ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);     
        player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
        yield return new WaitForSeconds(0.6f);
        ax.SetActive(false);

        // The thrown copy spawns 1 unit right of and 2 units above the player's root.
        GameObject ax2ds1 = Instantiate(ax2D,
          new Vector3(player.transform.position.x + 1,
          player.transform.position.y + 2,
          player.transform.position.z),
          player.transform.rotation);

        // The Vector3 becomes a Vector2, so z is dropped; angularVelocity is in degrees per
        // second.
        ax2ds1.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10);
        ax2ds1.GetComponent<Rigidbody2D>().angularVelocity = 400;

   

        yield return new WaitForSeconds(0.6f);
        // The collider stays a trigger for 0.6 s after launch and only then starts colliding.
        ax2ds1.GetComponent<BoxCollider2D>().isTrigger = false;
        yield return new WaitForSeconds(1);
        playerGun.GetComponent<GetGun>().DirectionGun(px.position);
        playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(px.position.x,
            px.position.y,
            px.position.z), 1);
        // A second -90° turn about y, 180° in total since Play began.
        player.GetComponent<Playerlv3>().amin.transform.Rotate(0, -90, 0);
        ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
        yield return new WaitForSeconds(1);
        yield return new WaitForSeconds(1);
        player.GetComponent<Playerlv3>().OnWaking(false);
    }  
}
