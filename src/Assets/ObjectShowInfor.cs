using UnityEngine;

public class ObjectShowInfor : MonoBehaviour
{
    public static ObjectShowInfor instance;
    private void Awake()
    {
        // The latest Awake overwrites instance; earlier objects are no longer referenced.
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject, 10f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
