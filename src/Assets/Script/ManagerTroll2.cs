/*
 * Sequences the gun level by a script number. StartGame stores it in script, which GetGun.Update
 * and PlayerNogun.PlayGame also read. DelayPlay then starts the player and enemy actions for that
 * number. Start registers the instance and, in story mode, calls the story UI after 0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerTroll2 : MonoBehaviour
{
    public bool isPlay;
    public static ManagerTroll2 instance;
    public int script;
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
    public void StartGame(int scr)
    {
        // Must be set before the coroutine starts, since DelayPlay and the other scripts branch on
        // it.
        script = scr;
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        switch (script)
        {
            // Cases 1 and 3 both start the player's PlayGame and raise the gun, and PlayGame
            // itself tells them apart. Case 2 only raises the gun, and GetGun.Update then shoots.
            case 1:
                yield return new WaitForSeconds(0.25f);
                StartCoroutine(PlayerNogun.instance.PlayGame());
                GetGun.instance.moveGun = true;
                break;
            case 2:
                yield return new WaitForSeconds(0.25f);              
                GetGun.instance.moveGun = true;
                break;
            case 3:
                yield return new WaitForSeconds(0.25f);
                StartCoroutine(PlayerNogun.instance.PlayGame());
                GetGun.instance.moveGun = true;
                break;
            case 4:
                yield return new WaitForSeconds(0.25f);              
                GetGun.instance.moveGun = true;
                // Shrinks the player's capsule for the two shots. Each round is a 2 s wait, "ne" =
                // 1, a shot 0.1 s later and "ne" = 10 after 0.05 s. With 2 s more before the
                // restore and throw, the case takes 0.25 + 2×2.15 + 2 = 6.55 s.
                PlayerNogun.instance.GetComponent<CapsuleCollider2D>().offset = new Vector2(0, -0.4f);
                PlayerNogun.instance.GetComponent<CapsuleCollider2D>().size = new Vector2(1,1);
                for (int i = 0; i < 2; i++)
                {
                    yield return new WaitForSeconds(2f);
                    if(i == 1)
                    {
                        // Only the second round plays "ngam" on the enemy.
                        Enamy.instance.amin.Play("ngam");
                    }
                    PlayerNogun.instance.amin.SetInteger("ne",1);
                    yield return new WaitForSeconds(0.1f);
                    GetGun.instance.OnShoot();
                   yield return new WaitForSeconds(0.05f);
                    PlayerNogun.instance.amin.SetInteger("ne", 10);
                }
                yield return new WaitForSeconds(2f);
                PlayerNogun.instance.GetComponent<CapsuleCollider2D>().offset = new Vector2(0, 0.28f);
                PlayerNogun.instance.GetComponent<CapsuleCollider2D>().size = new Vector2(1, 2.37f);
                GetGun.instance.OnThrow();
                break;
        }
        yield return new WaitForSeconds(0f);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
