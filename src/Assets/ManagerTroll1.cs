/*
 * Singleton that chooses which of four scripted openings runs and starts it. StartGame stores the
 * script number, starts raising the gun and runs DelayStart, which waits that script's delay. The
 * static isPlay flag is set here or by PlayerShoot and read by SetPosition; it releases characters
 * from their pinned start x.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class ManagerTroll1 : MonoBehaviour
{
    public PlayerShoot playerShoot;

    public List<GameObject> lisUiChoose;
    public static ManagerTroll1 instance;
    public int script = 2;
    public static bool isPlay = false;
    private void Awake()
    {
       instance = this;
    }
    public void StartGame(int scr)
    {
        script = scr;

        PlayerShoot.instance.moveGun = true;

        StartCoroutine(DelayStart());
    }
    void Start()
    {
        // In story mode, Uimanager is told the start is complete half a second after this object
        // starts.
        Invoke("DelayCall", 0.5f);
 
    }
    void DelayCall()
    {
         if (Managerlv.instance.AdModStyle == Mod.story)
         {
           Uimanager.instance.OnOnCompleteStartStory();
         }
    }
    public IEnumerator DelayStart()
    {
        // Scripts 1 and 2 add a Rigidbody2D to Balance, putting it under physics, and set isPlay.
        // Scripts 3 and 4 hand off to coroutines run on PlayerShoot's object; script 3 adds the
        // body itself after four shots. Any other value does nothing.
        switch (script)
        {
            case 1:
                yield return new WaitForSeconds(2);
                playerShoot.OnShoot();
                Balance.instance.gameObject.AddComponent<Rigidbody2D>();
                isPlay = true;
                break;
            case 2:
   
                yield return new WaitForSeconds(0.1f);
                isPlay = true;
                Balance.instance.gameObject.AddComponent<Rigidbody2D>();
                playerShoot.OnAnimationIdie();
                PlayerIdie.instance.OnScript2();
                SetPosition.instance.maxDistanceX = 6;
                PlayerShoot.instance.StartCoroutine(PlayerShoot.instance.OnFall());
                break;
            case 3:
                yield return new WaitForSeconds(2);
                PlayerShoot.instance.StartCoroutine(PlayerShoot.instance.ShootOnScript3());
                break;
            case 4:
                yield return new WaitForSeconds(1);
                PlayerShoot.instance.StartCoroutine(PlayerShoot.instance.ShootOnScript4());
                break;

                
        }
    }
}
