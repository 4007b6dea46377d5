/*
 * Controls one character's death. The three ways of dying (a "diecheck" trigger, a "bullet"
 * trigger on a PlayerNogun object, a "ball" collision) all go through OnDie for material, sound
 * and blood. Each way then plays its animation trigger and shuts off the physics body or collider
 * so it can't fire again. OnDieFocore2D swaps in a ragdoll-like child. The static instance points
 * at the last Enamy to run Awake.
 */
using UnityEngine;

public class Enamy : MonoBehaviour
{
    public Animator amin;
    public static Enamy instance;
    public GameObject blood;
    public Material mtDie;
    public GameObject choseUi;
    // Start is called before the first frame update
    void Awake()
    {
        // Set in Awake rather than Start so that other scripts' Start and later calls can already
        // reach it.
        instance = this;
    }

    void Start()
    {
        
        
        
    }
    private void Update()
    {
        // Reset each frame, so physics or parents never leave the body tilted.
        transform.eulerAngles = new Vector3(0, 0, 0);
    }
    public void OnDie( )
    {
        transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().material = mtDie;
        SoundManager.instance.die.Play();
        blood.SetActive(true);
        // Only the first dying enemy that has a choseUi is stored; later deaths keep the earlier
        // dieObject.
        if(Uimanager.instance.dieObject == null && choseUi != null)
        {
            Uimanager.instance.dieObject = this.gameObject;
        }
    }
    /// <summary>
    /// Uses child order as a contract: child 0 is hidden, child 2 is shown, child 1 gets a physics
    /// body, and child 2's first child is launched with the given velocity.
    /// </summary>
    public void OnDieFocore2D(Vector2 value)
    {
        GetComponent<CapsuleCollider2D>().enabled = false;
        Destroy(GetComponent<Rigidbody2D     >());
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
        transform.GetChild(2).GetChild(0).GetComponent<Rigidbody2D>().velocity = value;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("diecheck"))
        {
            OnDie();
            amin.SetTrigger("die");
            Destroy(GetComponent<Rigidbody2D>());
            GetComponent<CapsuleCollider2D>().enabled = false;
            
        }
        if (collision.CompareTag("bullet") && GetComponent<PlayerNogun>())
        {
            OnDie();
            amin.SetTrigger("diefly");
            Destroy(collision.gameObject);
            GameObject bapbenh = GameObject.Find("bapbenh");
            bapbenh.AddComponent<Rigidbody2D>();
            GetComponent<CapsuleCollider2D>().enabled = false;
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Requiring its own Rigidbody2D makes the ball hit count once, because the body is
        // destroyed right after.
        if (collision.gameObject.CompareTag("ball") && GetComponent<Rigidbody2D>())
        {
            Destroy(GetComponent<Rigidbody2D>()) ;
            OnDie();
            amin.SetTrigger("die");
            GetComponent<CapsuleCollider2D>().enabled = false;
            // Checked first so child 1 doesn't get a second Rigidbody2D if OnDieFocore2D already
            // added one.
            if (!transform.GetChild(1).GetComponent<Rigidbody2D>())
            {
                transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            }
        }
    }
}
