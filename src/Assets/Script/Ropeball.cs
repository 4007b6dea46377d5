/*
 * Redraws a two-point line between postSt and postEn every frame. On the first 2D trigger entry it
 * moves its first child to the scene root and turns off the DistanceJoint2D; count keeps this from
 * happening again.
 */
using UnityEngine;

public class Ropeball : MonoBehaviour
{
    public Transform postSt;
    public Transform postEn;
    public LineRenderer line;
    private int count;
    private void Start()
    {
        line.positionCount = 2;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
       if(count==0)
        {
            count = 1;
            transform.GetChild(0).SetParent(null);
            GetComponent<DistanceJoint2D>().enabled = false;
        }
    }
    private void Update()
    {
        line.SetPosition(0, postSt.position);
        line.SetPosition(1, postEn.position);
    }
}
