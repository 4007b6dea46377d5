using UnityEngine;

public class MotoTaget : MonoBehaviour
{
    public Transform taget;
    private float delay;
    private float speed = 5f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // For the first 0.5 s it also drops at 5 units/s while moving toward taget at 6 units/s.
        // It disables itself once it reaches the target.
        delay += Time.deltaTime;
        if (delay < 0.5f)
        {
            transform.Translate(0 , -speed * Time.deltaTime, 0);
        }
       
        transform.position = Vector3.MoveTowards(transform.position, taget.position, 6 *Time.deltaTime);
        if(transform.position == taget.position)
        {
            gameObject.SetActive(false);
        }
    }
}
