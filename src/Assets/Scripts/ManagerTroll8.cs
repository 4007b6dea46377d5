/*
 * Level controller for a car scene. Start seats playerMain in the car at a fixed local offset and
 * turns it to face a direction set by the level. It also makes playerMain a kinematic body with
 * its collider off and all motion frozen, so it rides with the car, and starts the driving
 * animation. KichBan sets the car moving. In scenarios 1 to 4, playerGun fires at the car after
 * one second. EnamyCarDie takes the player out of the car and starts its death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManagerTroll8 : MonoBehaviour
{
    public GameObject playerMain;
    public GameObject playerGun;
    public GameObject car;
    public static ManagerTroll8 instance;
    public int scrpt;
    void Start()
    {
        instance = this;
        playerMain.transform.SetParent(car.transform);
        playerMain.transform.localPosition = new Vector3(0.39f, 0.27f, -0.06f);
        if (Managerlv.instance.ValueLevel == 24)
        {
            // Level 24 faces the model at +90 degrees, every other level at -90.
            playerMain.GetComponent<Playerlv3>().Turning(90);
        }
        else
        {
            playerMain.GetComponent<Playerlv3>().Turning(-90);
        }

        playerMain.GetComponent<CapsuleCollider2D>().enabled = false;
        // Kinematic with position and rotation frozen, so physics cannot pull the player away and
        // the car's transform carries it.
        playerMain.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        playerMain.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezePositionX;
        playerMain.GetComponent<Playerlv3>().amin.SetTrigger("driving");
        Invoke("DelayCall", 0.5f);
    }
    void DelayCall()
    {
        if(Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void KichBan(int kb)
    {
        scrpt = kb;
        switch (kb)
        {
            case 1:
                car.GetComponent<Rigidbody2D>().velocity = new Vector2(7,0);
                StartCoroutine(Delay(2));
                break;
            case 2:
                car.GetComponent<Rigidbody2D>().velocity = new Vector2(7, 0);
                StartCoroutine(Delay(2));
                break;
            case 3:
                car.GetComponent<Rigidbody2D>().velocity = new Vector2(7, 0);
                StartCoroutine(Delay(2));
                break;
            case 4:
                car.GetComponent<Rigidbody2D>().velocity = new Vector2(7, 0);
                StartCoroutine(Delay(2));
                break;
            case 5:
                // Scenario 5 drives the car the other way at speed 10 and schedules no shot.
                car.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
                break;
            default:
                break;
        }
        // Runs for every kb, including unknown values, and activates the car's child at index 4.
        car.transform.GetChild(4).gameObject.SetActive(true);
    }
    public void EnamyCarDie()
    {
        playerMain.GetComponent<Playerlv3>().Ondie();
        // Unparenting after Ondie stops the body following the car. The zero vector gives the 2D
        // ragdoll's first part no initial speed.
        playerMain.transform.SetParent(null);
        playerMain.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(0,0));
    }
    /// <summary>
    /// KichBan always passes 2 shots. The car's position is read after the 1 s wait, so the gun
    /// aims where the car is at that moment.
    /// </summary>
    IEnumerator Delay(int shots)
    {
        yield return new WaitForSeconds(1);
        playerGun.GetComponent<GetGun>().OnshootDirection(car.transform.position, shots);
        playerGun.GetComponent<GetGun>().DirectionGun(car.transform.position);
    }
}
