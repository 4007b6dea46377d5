/*
 * Animates the unarmed player for ManagerTroll2. PlayGame branches on
 * ManagerTroll2.instance.script. Script 1 turns, jumps, knocks the enemy's gunMain loose and turns
 * back. Script 3 turns and walks toward the enemy, and Update then sets "take" once near enough.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerNogun : MonoBehaviour
{
    public Animator amin;
    public static PlayerNogun instance;
    public GameObject gunActtack;
    public GameObject gun;
    private bool moveToEnamy;
    // Start is called before the first frame update
    void Start()
    {
        // Set in Start, but ManagerTroll2 reads it only after a 0.25 s delay.
        instance = this;
    }
   public IEnumerator PlayGame()
    {
        switch (ManagerTroll2.instance.script)
        {
            case 1:
                // Thirty 3° steps give a 90° turn about Y. Each WaitForSeconds lasts at least one
                // frame, so the turn takes at least 30 frames.
                for (int i = 0; i < 30; i++)
                {
                    yield return new WaitForSeconds(0.005f);
                    amin.transform.Rotate(0, 3, 0);
                }
                amin.SetTrigger("jump");
                yield return new WaitForSeconds(0.5f);
                amin.transform.Translate(0, 0.3f, 0);
                GetGun.instance.GetComponent<Enamy>().amin.GetComponent<EnamyIK>().enabled = false;
                // gunMain gets a body spinning at 400°/s and is unparented so it falls freely of
                // the enemy. The player's own gun and collider are dropped as well.
                GetGun.instance.gunMain.AddComponent<Rigidbody2D>();
                GetGun.instance.gunMain.GetComponent<Rigidbody2D>().angularVelocity = 400;
                GetGun.instance.gunMain.transform.SetParent(null);
                gun.AddComponent<Rigidbody2D>();
                GetComponent<CapsuleCollider2D>().enabled = false;
                yield return new WaitForSeconds(1);
                    for (int i = 0; i < 30; i++)
                    {
                        yield return new WaitForSeconds(0.005f);
                        amin.transform.Rotate(0, -3, 0);
                    }
                break;
            case 3:
                    for (int i = 0; i < 30; i++)
                    {
                        yield return new WaitForSeconds(0.005f);
                        amin.transform.Rotate(0, -3 , 0);
                    }
                moveToEnamy = true;
                    amin.SetTrigger("walk");
                break;
        }
        yield return new WaitForSeconds(0f);
    }
    // Update is called once per frame
    void Update()
    {
       if(moveToEnamy)
        {
            // Fires once the player's x is within 2.5 left of the enemy or past it. Nothing clears
            // moveToEnamy here, so the trigger is set again every frame after that.
            if(amin.transform.position.x>= Enamy.instance.amin.transform.position.x - 2.5f)
            {
                amin.SetTrigger("take");
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("bullet"))
        {
            
        }
    }
}
