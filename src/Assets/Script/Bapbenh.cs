using UnityEngine;

public class Bapbenh : MonoBehaviour
{
    public Transform tagetMove;
    public GameObject obMove;
    public GameObject obRotay;
    public Transform tagetRotay;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Only position is followed each frame; rotation is left untouched.
        obMove.transform.position = tagetMove.position;
    }
}
