/*
 * Rocks this object about its z axis every physics step while ManagerTroll1.isPlay is false,
 * unless ManagerTroll1's script is 4. The static instance lets other scripts reach it, for example
 * to add a Rigidbody2D to it.
 */
using UnityEngine;

public class Balance : MonoBehaviour
{
    public float speed;
    public static Balance instance;
    Vector2 post;
    public bool changeRotate = true;
    void Start()
    {
        instance = this;
        post = transform.position;
    }

    void Update()
    {
        
    }
    void FixedUpdate()
    {
        
            if (ManagerTroll1.isPlay == false)
            {
            if (ManagerTroll1.instance.script == 4)
            {
                return;
            }
            else
            {
                // Quaternion.Angle is unsigned, so the 89–91 degree band from the zero rotation is
                // the turn-around zone. From 0 the object turns by +speed until the angle passes
                // 91, then by -speed until it drops below 89, so it wobbles near 90 degrees.
                // Inside the band, changeRotate keeps its last value.
                var angle = Quaternion.Angle(Quaternion.Euler(new Vector3(0, 0,0)), transform.rotation);
                if (angle > 91)
                {
                    changeRotate = false;
                }
                if (angle < 89)
                {
                    changeRotate = true;
                }
                transform.Rotate(new Vector3(0, 0, changeRotate == true ? speed : -speed));
            }
            
            }
        


    }
}
