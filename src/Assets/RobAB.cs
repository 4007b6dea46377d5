using UnityEngine;

public class RobAB : MonoBehaviour
{
    public LineRenderer line;
    public Transform a;
    public Transform b;
    // Start is called before the first frame update
    void Start()
    {
        line.positionCount = 2;
    }

    // Update is called once per frame
    void Update()
    {
        // Set every frame so the line follows both endpoints as they move.
        line.SetPosition(0, a.position);
        line.SetPosition(1, b.position);
    }
}
