/*
 * Drives the enemy's gun. Update raises the gun while moveGun is set; when it is done,
 * ManagerTroll2.instance.script picks the next step (1 idles, 2 shoots). The shoot and throw
 * methods play triggers on the Enamy animator on the same object and swap the held gun for
 * gunMain. OnshootDirection fires aimed bullets and repeats itself through the GunEffct coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GetGun : MonoBehaviour
{
    public bool moveGun;
    public Transform tagetCheck;
    public GameObject gun;
    public GameObject gunMain;
    public float speed;
    public static GetGun instance;
    public GameObject gun2D;
    public Transform postBullet;
    public GameObject bullet;

    /// <summary>
    /// Holds the last aim point so that later shots in a burst reuse it.
    /// </summary>
    private Vector3 tagets;
   
    void Awake()
    {
        instance = this;
    }
void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (moveGun)
        {
            // Rises at speed units per second until it is within 0.2 below tagetCheck. Then
            // moveGun is cleared so the branch below runs only once.
            if (gun.transform.position.y <= tagetCheck.position.y-0.2f)
            {
               gun.transform.Translate(0, speed * Time.deltaTime,0);
            }
            else
            {
                moveGun = false;
                    if(ManagerTroll2.instance.script == 1)
                {
                    Invoke("OnAnimationIdie", 0f);
                }
                    if (ManagerTroll2.instance.script == 2)
                {
                    Invoke("OnShoot", 0.3f);
                }
            }
        }
    }
    void OnAnimationIdie()
    {
        GetComponent<Enamy>().amin.SetTrigger("idie");
        gunMain.SetActive(true);
        gun.SetActive(false);
    }
    public void OnShoot()
    {
        GetComponent<Enamy>().amin.SetTrigger("fire");
        gunMain.SetActive(true);
        gun.SetActive(false);
        Instantiate(bullet, postBullet.position, Quaternion.identity);
    }
    public void OnshootDirection(Vector3 taget, int shots)
    {
        tagets = taget;
        GetComponent<Enamy>().amin.SetTrigger("fire");
       
        var shot= Instantiate(bullet, postBullet.position, Quaternion.identity);
        shot.GetComponent<Bullet>().isLine = false;
        // The direction is normalized and scaled to a speed of 20, whatever the distance to the
        // target is.
        Vector2 direction = taget - postBullet.position;
        direction= direction.normalized;
        shot.GetComponent<Bullet>().direction = direction*20;
        StartCoroutine(GunEffct(direction, shots));
    }
    /// <summary>
    /// Recoil: five 0.01 s steps forward by direction.x/10, then five back, for no net movement.
    /// After 1.8 s it fires again while shots is left. Example: shots = 3 fires, then 2, then 1,
    /// then the count drops to 0 and stops, giving three bullets.
    /// </summary>
    IEnumerator GunEffct(Vector2 direction, int shots)
    {
        shots--;
        for (int i = 0; i < 10; i++)
        {
            if (i < 5)
            {
                gun.transform.Translate(0, 0, direction.x / 10);
            }else
            {
                gun.transform.Translate(0, 0, -direction.x / 10);
            }          
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(1.8f);
        if (shots >=1)
        {
            OnshootDirection(tagets, shots);
        }
    }
    public void OnThrow()
    {
        // The EnamyIK component on the animator is turned off before the throw trigger fires.
        GetComponent<Enamy>().amin.GetComponent<EnamyIK>().enabled =false;
        GetComponent<Enamy>().amin.SetTrigger("throw");
        gunMain.SetActive(true);
        gun.SetActive(false);
    }
    public void OnThrowGun()
    {
        gunMain.SetActive(false);
        GameObject thrownGun=Instantiate(gun2D,gunMain.transform.position, Quaternion.identity);
        // Thrown up and to the left at (-5, 5).
        thrownGun.GetComponent<Rigidbody2D>().velocity =new Vector2(-5,5);
    }
    public void OnWalking()
    {
        GetComponent<Enamy>().amin.SetTrigger("walk");
        // Four seconds after walking starts, OnVictory turns the model -90° about Y and plays
        // "victory".
        Invoke("OnVictory", 4f);
    }
    public void OnVictory()
    {
        GetComponent<Enamy>().amin.transform.Rotate(0, -90, 0);
        GetComponent<Enamy>().amin.SetTrigger("victory");
    }
    public void DirectionGun(Vector3 pos)
    {
        gun.transform.LookAt(pos);
    }
    private float AngleBetweenVector2(Vector2 vec1, Vector2 vec2)
    {
        // Returns the angle of vec2 - vec1 from the +x axis, negative when vec2 is lower. Example:
        // (0,0) to (0,-1) gives 90 × -1 = -90.
        Vector2 difference = vec2 - vec1;
        float sign = (vec2.y < vec1.y) ? -1.0f : 1.0f;
       return  Vector2.Angle(Vector2.right, difference) * sign;
    }    
}
