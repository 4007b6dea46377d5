/*
 * On the first 2D trigger entry, points the CamMoveMain camera at this object's first child. Later
 * entries are ignored, and the 3D trigger handler is empty.
 */
using UnityEngine;

public class CheckCamMove : MonoBehaviour
{
    bool check = true;
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
       
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (check)
        { 
            CamMoveMain.instance.taget = this.transform.GetChild(0);
            check = false;
        } 
    }

    void Update()
    {
        
    }
}
