using UnityEngine;

public class Dieth : MonoBehaviour
{
    public Transform taget;
    // Start is called before the first frame update
    void Start()
    {
        
    }
  

    // Update is called once per frame
    void Update()
    {
        if(taget)
        {
            // Moves at most 60 units per second and never overshoots the target.
            transform.position = Vector3.MoveTowards(transform.position, taget.position, 60f * Time.deltaTime);
        }
    }
}
