using UnityEngine;

public class GunVacVai : MonoBehaviour
{
    public Transform taget;
    public float speed;
	// Update is called once per frame
	void Update ()
    {
        // Speed is units per second; never overshoots the target.
        transform.position = Vector3.MoveTowards(transform.position, taget.position, speed * Time.deltaTime);
	}
}
