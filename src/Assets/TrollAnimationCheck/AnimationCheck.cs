/*
 * OnCheckKick kills the PlayerShoot instance and sets ManagerTroll1.isPlay, which stops Balance's
 * rocking. One second later this object turns 90 degrees about y.
 */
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
        Vector3 position = transform.position;
        // The root moves under this object in x and z, this object is then put back over the root,
        // and Balance's object gets a Rigidbody2D so physics moves it.
        transform.root.position = new Vector3(position.x, transform.root.position.y, position.z);
        Vector3 rootPosition = transform.root.position;
        transform.position = new Vector3(rootPosition.x, transform.position.y, rootPosition.z);  
        Balance.instance.gameObject.AddComponent<Rigidbody2D>();
    }

     
}
