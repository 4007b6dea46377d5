using UnityEngine;

public class AnimationCheck : MonoBehaviour
{
    void Start()
    {
        
    }

     
    void Update()
    {
        
    }

    private void OnCheckKick()
    {
        PlayerShoot.instance.OnDie();
        ManagerTroll1.isPlay = true;
        Invoke("AnimationDelay", 1);
    }
    void AnimationDelay()
    {
        transform.Rotate(0,90,0);
        Vector3 P = transform.position;
        transform.root.gameObject.transform.position = new Vector3(P.x, transform.root.gameObject.transform.position.y, P.z);
        Vector3 Bl = transform.root.gameObject.transform.position;
        transform.position = new Vector3(Bl.x, transform.position.y, Bl.z);  
        Balance.instance.gameObject.AddComponent<Rigidbody2D>();
    }

     
}
