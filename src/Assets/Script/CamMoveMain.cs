/*
 * Moves the camera toward taget's x and y at no more than speed units per second, keeping its own
 * z. The static instance lets triggers retarget it.
 */
using UnityEngine;

public class CamMoveMain : MonoBehaviour
{
    public Transform taget;
    public float speed;
    public static CamMoveMain instance;
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        
    }

    void Update()
    {
        if(taget)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(taget.position.x, taget.position.y, transform.position.z), speed * Time.deltaTime);
       }


    }
}
