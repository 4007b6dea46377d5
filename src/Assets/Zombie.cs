/*
 * Drives a character through its Playerlv3 animator. In idle mode it turns at the right and left x
 * bounds. Otherwise, once within dt of the player target, it sets the idie trigger with Blend 3,
 * calls Story51.instance.OnZomBieActtack, turns if isRotate is set, and sets isStop so this
 * happens only once.
 */
using UnityEngine;

public class Zombie : MonoBehaviour
{
    public Transform rightTaget;
    public Transform leftTaget;
    public Transform playerTaget;

    private Animator amin;
    public bool isIdiee;
    public bool isStop;
    public bool isRotate;
    public float dt;
    // Start is called before the first frame update
    void Start()
    {
        amin = GetComponent<Playerlv3>().amin;
        dt = 1.5f;
    }

    // Update is called once per frame
    void Update()
    {
        if(isIdiee)
        {
            if(amin.transform.position.x>=rightTaget.position.x)
            {
                GetComponent<Playerlv3>().Turning(-90);
            }
            if(amin.transform.position.x <= leftTaget.position.x)
            {
                GetComponent<Playerlv3>().Turning(90);
            }
        }
        else
        {
            if (!isStop)
            {
                // For example, with the player at x 4 and dt 1.5, this fires once the animator is
                // at or left of x 5.5.
                if (amin.transform.position.x <= playerTaget.position.x+dt)
                {
                    amin.SetTrigger("idie");
                    amin.SetFloat("Blend", 3);
                    Story51.instance.OnZomBieActtack();
                    if (isRotate)
                    {
                        GetComponent<Playerlv3>().Turning(90);
                    }    

                    isStop = true;
                }
            }    

           
        }
    }
}
