using UnityEngine;

public class Shoot : MonoBehaviour
{
    public Transform postBullet;
    public GameObject bullet;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnShoot()
    {
        // The bullet spawns with identity rotation whatever the shooter's facing.
        Instantiate(bullet, postBullet.position, Quaternion.identity);
       
    }
    void Update()
    {
        
    }
}
