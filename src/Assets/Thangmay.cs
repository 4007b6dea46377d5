using UnityEngine;

public class Thangmay : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Sets Story6's check to 1 when this method runs.
    /// </summary>
    public void OnEndAnimation()
    {
        Story6.instance.check = 1;
    }
}
