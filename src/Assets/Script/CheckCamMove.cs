using UnityEngine;

public class CheckCamMove : MonoBehaviour
{
    bool chek = true;
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
       
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (chek)
        { 
            CamMoveMain.instance.taget = this.transform.GetChild(0);
            chek = false;
        } 
    }

    void Update()
    {
        
    }
}
