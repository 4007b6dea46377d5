using UnityEngine;

public class BackTaget : MonoBehaviour
{
    public Transform postTaget;
    public Transform postBack;
    private Animator amins;
    // Start is called before the first frame update
    void Start()
    {
        amins = GetComponent<Playerlv3>().amin;
    }

    // Update is called once per frame
    public void Update()
    {
        // When the animator's object passes postTaget on x, it is moved back to postBack's x and
        // z, keeping its height.
        if(amins.transform.position.x> postTaget.position.x)
        {
            amins.transform.position = new Vector3(postBack.position.x, amins.transform.position.y, postBack.position.z);
        }
    }
}
