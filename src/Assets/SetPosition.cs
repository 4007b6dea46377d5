/*
 * Holds a character at its starting x until ManagerTroll1.isPlay is set, and in scripts 1 and 3
 * keeps it within 2 units of that x. OnDie swaps in the death material, shows blood and reports
 * the body to Uimanager. instance is set in Start, so with several of these in a scene the last to
 * start wins.
 */
using UnityEngine;

public class SetPosition : MonoBehaviour
{
    public float xPosition;
    public GameObject blood;
    public Material mtDie;
    public float maxDistanceX = 2;
    public static SetPosition instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        xPosition = transform.position.x;
        
    }

    // Update is called once per frame
    void Update()
    {
       
        // Rotation is reset to zero every frame, undoing any tilt from physics.
        transform.eulerAngles = new Vector3(0, 0, 0);
        if (ManagerTroll1.instance.script==1|| ManagerTroll1.instance.script == 3)
        {
            // Example: with a start x of 1, x stays between -1 and 3.
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, xPosition - 2, xPosition + 2), transform.position.y);
        }
        if (!ManagerTroll1.isPlay)
        {
            transform.position = new Vector3(xPosition, transform.position.y);
        }
        
    }
    public void OnDie()
    {
        transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().material = mtDie;
        blood.SetActive(true);
        // Only the first character to die is stored.
        if (Uimanager.instance.dieObject == null)
        {
           Uimanager.instance.dieObject = gameObject;
        }
        SoundManager.instance.die.Play();
    }
} 
