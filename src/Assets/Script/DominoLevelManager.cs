/*
 * Applies per-level setup when LevelScript is called with a level number. Most levels fire "nha"
 * on the single Cranes instance, and some fire it on every crane-tagged object. Several also
 * retune mass, drag, gravity or material of bodies found by path under "maps". Levels 25 and 26
 * make a further change three seconds later. Unlisted numbers do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class DominoLevelManager : MonoBehaviour
{
    public static DominoLevelManager instance;


    void Start()
    { 
    }

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Objects are found by full hierarchy path on each call. A renamed or inactive object makes
    /// GameObject.Find return null, and the GetComponent access that follows then throws.
    /// </summary>
    public void LevelScript(int level)
    {
        switch (level)
        {
            case 1:
                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                break;
            case 2:
                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                // Level 2 also damps the M7 wheel: drag 0.7 slows its travel, angular drag 0.6
                // slows its spin, and mass 3 makes it harder to push.
                GameObject wheelM7 = GameObject.Find("maps/M7/WheelMain");
                Debug.Log(wheelM7.name);
                wheelM7.GetComponent<Rigidbody2D>().drag = 0.7f;
                wheelM7.GetComponent<Rigidbody2D>().angularDrag = 0.6f;
                wheelM7.GetComponent<Rigidbody2D>().mass = 3;
                break;
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 14:
            case 16:
            case 17:
            case 18:
            case 27:
            case 28:
            case 30:
            case 31:
            case 36:
            case 37:
            case 38:
            case 39:
            case 40:
                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                break;
            case 12:
                List<GameObject> cranesLv12 = new List<GameObject>();
                // FindGameObjectsWithTag returns only active objects, so every active crane gets
                // the trigger. Level 12 then gives aXX16 a mass of 30.
                cranesLv12.AddRange(GameObject.FindGameObjectsWithTag("crane"));
                for (int i = 0; i < cranesLv12.Count; i++)
                {
                    cranesLv12[i].GetComponent<Animator>().SetTrigger("nha");
                }
                GameObject aXX16 = GameObject.Find("maps/M16/Phz/aXX16");
                aXX16.GetComponent<Rigidbody2D>().mass =30;
                break;
            case 22:
            case 23:
                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                // Levels 22 and 23 share one setup. The first soccer ball has mass 3 and six times
                // gravity; the second has mass 1.5.
                GameObject ball22F = GameObject.Find("maps/M28/Phz/Soccer-Ball");
                ball22F.GetComponent<Rigidbody2D>().gravityScale = 6;
                ball22F.GetComponent<Rigidbody2D>().mass = 3;
                GameObject ball22S = GameObject.Find("maps/M28/Phz/Soccer-Ball (1)");
                ball22S.GetComponent<Rigidbody2D>().mass = 1.5f;
                break; 
            case 24:
                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                GameObject ball24F = GameObject.Find("maps/M28/Phz/Soccer-Ball");
                ball24F.GetComponent<Rigidbody2D>().gravityScale = 6;
                ball24F.GetComponent<Rigidbody2D>().mass = 3;
                List<GameObject> balls = new List<GameObject>();
                // Each direct child of blist gets the Phz material from Resources and a mass of
                // 0.1. If the load fails, the as cast yields null, and sharedMaterial is set to
                // null.
                GameObject ballList = GameObject.Find("maps/M28/Phz/blist");
                foreach (Transform ball in ballList.transform)
                {
                    balls.Add(ball.gameObject);
                }
               PhysicsMaterial2D phzMain = Resources.Load("Phz") as PhysicsMaterial2D;
                for (int i = 0; i < balls.Count; i++)
                {
                    balls[i].GetComponent<Rigidbody2D>().sharedMaterial = phzMain;
                    balls[i].GetComponent<Rigidbody2D>().mass = 0.1f;
                }
                break;
            case 25:
                // Levels 25 and 26 give the M24 ball mass 10 and gravity 2.2 before releasing the
                // crane, then change the wheel three seconds later through a coroutine.
                GameObject ball25 = GameObject.Find("maps/M24/Phz/Soccer-Ball");
                GameObject wheel25 = GameObject.Find("maps/M24/Phz/Wheel");
                ball25.GetComponent<Rigidbody2D>().mass = 10;
                ball25.GetComponent<Rigidbody2D>().gravityScale = 2.2f;
                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                StartCoroutine(DelayLevel25(wheel25));
                break;
            case 26:
                GameObject ball26 = GameObject.Find("maps/M24/Phz/Soccer-Ball");
                GameObject wheel26 = GameObject.Find("maps/M24/Phz/Wheel");
                ball26.GetComponent<Rigidbody2D>().mass = 10;
                ball26.GetComponent<Rigidbody2D>().gravityScale = 2.2f;
                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                StartCoroutine(DelayLevel26(wheel26));
                break;
            case 29:
                GameObject ball29 = GameObject.Find("maps/M24/Phz/Soccer-Ball");
                GameObject wheel29 = GameObject.Find("maps/M24/Phz/Wheel");
                GameObject wheel29S = GameObject.Find("maps/M24/Phz/Wheel (1)");
                // Level 29 only reweights the bodies: the first wheel 0.5, the second 0.61, the
                // ball 2.
                wheel29.GetComponent<Rigidbody2D>().mass = 0.5f;
                ball29.GetComponent<Rigidbody2D>().mass = 2;
                wheel29S.GetComponent<Rigidbody2D>().mass = 0.61f;
                Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                break;
            case 13:
            case 15:
            case 19:
            case 20:
            case 21:
            case 32:
            case 33:
            case 34:
            case 35:
                // These levels trigger every active crane-tagged object instead of the single
                // Cranes instance.
                List<GameObject> cranes = new List<GameObject>();
                cranes.AddRange(GameObject.FindGameObjectsWithTag("crane"));
                for (int i = 0; i < cranes.Count; i++)
                {
                    cranes[i].GetComponent<Animator>().SetTrigger("nha");
                }
            
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// The coroutines run on this component, so deactivating it within the three seconds cancels
    /// the late change. This one sets the wheel mass to 3.
    /// </summary>
    IEnumerator DelayLevel25(GameObject wheel)
    {
        yield return new WaitForSeconds(3);
        wheel.GetComponent<Rigidbody2D>().mass = 3;
        yield return 0;
    }
    IEnumerator DelayLevel26(GameObject wheel)
    {
        yield return new WaitForSeconds(3f);
         // The ball is looked up again after the delay and sent left at 5 units per second. The
         // wheel then gets mass 8 and gravity scale 2.
         GameObject ball = GameObject.Find("maps/M24/Phz/Soccer-Ball");
        ball.GetComponent<Rigidbody2D>().velocity = new Vector2(-5, 0);
        wheel.GetComponent<Rigidbody2D>().mass = 8;
        wheel.GetComponent<Rigidbody2D>().gravityScale = 2;
    }

    void Update()
    {
        
    }
}
