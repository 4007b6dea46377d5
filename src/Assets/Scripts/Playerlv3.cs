/*
 * Controls one character. It picks a random idle animation, swaps skin materials, and plays push,
 * kick, sit, walk and run animations facing left or right. It also handles death. Level scripts
 * call OnPush or OnKick, which set isMainPlayer so Update keeps post on tagetPush; while that flag
 * is false, a ball hitting the character kills it. Ondie runs its effects once. OnDieFocore2D or
 * OnDieFocore3D then replace the animated body with a physics ragdoll and launch it. Child 0 holds
 * the skinned mesh and child 2 the 2D ragdoll.
 */
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;

public class Playerlv3 : MonoBehaviour
{
    public Animator amin;
    public Material mtDie;
    public GameObject post;
    public Transform tagetPush;
    public bool isMainPlayer;
    public bool iskick;
    public GameObject kickPost;

    public GameObject icon;
    public Transform tagetIcon;
    public GameObject vay;
    public Material mtGirl;
    public GameObject choseUi;
    public List<GameObject> body3D = new List<GameObject>();
    public List<GameObject> box = new List<GameObject>();

    public GameObject RIP;
    public GameObject nguc;
    public GameObject mong;
    public GameObject chanr;
    public GameObject chanl;
    public GameObject than;
    public GameObject hp;
    /// <summary>
    /// Makes Ondie's sound, animation, collider and UI steps run only on the first call.
    /// </summary>
    bool isfordie = true;


    void Start()
    {
       // The animator stays off until story mode enables it at once, or until RandumAnimation runs
       // after a random 0 to 1.9 s delay, so idle characters start out of step.
       amin.enabled = false; 
        float timewait = Random.Range(0.0f,1.9f);
        // Without a Managerlv instance, the random idle is used, the same as outside story mode.
        if (Managerlv.instance)
        {
            if(Managerlv.instance.AdModStyle == Mod.story)
            {
                amin.enabled = true;
                amin.SetFloat("Blend", 0);
            }
            else
            {
                Invoke("RandumAnimation", timewait);
            }
        }
        else
        {
            Invoke("RandumAnimation", timewait);
        }
    }

    void RandumAnimation()
    {
        amin.enabled = true;
        // The int overload excludes 8, giving 1 to 7. Blend 0 comes from 1 and 3, 0.142 from 2, 4
        // and 6, and 0.571 from 5 and 7, so the three idles have odds 2/7, 3/7 and 2/7.
        int random = Random.Range(1, 8);
        float value = 0;
        switch (random)
        {
            case 1:
                value = 0;
                break;
            case 2:
                value = 0.142f;
                break;
            case 3:
                value = 0;
                break;
            case 4:
                value = 0.142f;
                break;
            case 5:
                value = 0.571f;
                break;
            case 6:
                value = 0.142f;
                break;
            case 7:
                value = 0.571f;
                break;
            default:
                break;
        }
        amin.SetFloat("Blend", value);
      
    }
    public void IsGirl(bool isgirl)
    {
        if (isgirl)
        {
            // Reads body3D entries 1 and 3, so the list needs at least four items. The same girl
            // material then goes on the skinned mesh and on mong, chanr and chanl.
            body3D[1].GetComponent<CapsuleCollider>().enabled = true;
            body3D[3].GetComponent<CapsuleCollider>().enabled = true;
            vay.SetActive(true);
            transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().material = mtGirl;
            mong.GetComponent<MeshRenderer>().material = mtGirl;
            chanr.GetComponent<MeshRenderer>().material = mtGirl;
            chanl.GetComponent<MeshRenderer>().material = mtGirl;
            Debug.Log("dm");
        }
    }
    public void ColorChange(Material MT)
    {
        transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().material = MT;

    }
    /// <summary>
    /// Unlike SetBox(false), this also replaces the skin material.
    /// </summary>
    public void IsZombie(Material mt)
    {
        transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().material = mt;
        for (int i = 0; i < box.Count; i++)
        {
            box[i].SetActive(false);
        }
    }
    public void SetBox(bool isShow)
    {
        for (int i = 0; i < box.Count; i++)
        {
            box[i].SetActive(isShow);
        }
    }
    public void CreateIcon()
    {
        // Loads the prefab named "icon" from a Resources folder. Update then keeps the copy 0.4
        // above tagetIcon.
        GameObject iconPrefab = Resources.Load("icon") as GameObject;
        icon = Instantiate(iconPrefab);

    }
    public void OnSitDown(bool isRight)
    {
        amin.SetTrigger("sitdown");
        // Sets an absolute Y angle of +90 or -90, unlike OnPush and OnKick, which turn relative to
        // the current facing.
        amin.transform.localEulerAngles = new Vector3(0, (isRight) ? 90: -90, 0);
    } 
    public void OnWaking(bool isRight)
    {
        amin.SetTrigger("walking");
        amin.transform.localEulerAngles = new Vector3(0, (isRight) ? 90 : -90, 0);
    }
    public void Run(bool isRight)
    {
        amin.SetTrigger("run");
        amin.transform.localEulerAngles = new Vector3(0, (isRight) ? 90 : -90, 0);
    }
    public void Turning(float angle)
    {
        amin.transform.localEulerAngles = new Vector3(0, angle, 0);
    }
    public void BackPlayerToPosAmin()
    {
        // Moves the root to the model's current X and resets the model's local offset, so the
        // character stays in place on screen while its root catches up. The XY variant below also
        // follows Y.
        transform.position = new Vector3(amin.transform.position.x, this.transform.position.y, this.transform.position.z);
        amin.transform.localPosition = new Vector3(0, -0.533f, 0.66f);
    }
    public void BackPlayerToPosAminXY()
    {
        transform.position = new Vector3(amin.transform.position.x, amin.transform.position.y, this.transform.position.z);
        amin.transform.localPosition = new Vector3(0, -0.533f, 0.66f);
    }
    // Update is called once per frame
    void Update()
    {
        if (icon)
        {
            icon.transform.position = new Vector3(tagetIcon.position.x, tagetIcon.position.y +0.4f, tagetIcon.position.z);
        }
        // OnPush and OnKick set this flag. While it holds, post is moved to tagetPush every frame.
        if (isMainPlayer)
        {
            post.transform.position = tagetPush.position;
        }
        // iskick is only ever set, never cleared, in this class. When both flags hold, post ends
        // at kickPost because that assignment runs second.
        if (iskick)
        {
            post.transform.position = kickPost.transform.position;
        }
      
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("ball") )
        {
            // A ball kills the character only while it is not pushing or kicking.
            if (!isMainPlayer)
            {
                Ondie();

            }
        }
    }
    public void OnTanXac()
    {
        // Random.Range(1, 10) gives 1 to 9, so child 2 needs at least ten children; index 0 is
        // never picked.
        int random = Random.Range(1, 10);
        transform.GetChild(2).GetChild(random).GetComponent<HingeJoint2D>().enabled = false;
    }
    public void OnDieFocore3DTaget(Vector3 value,int taget)
    {
        // taget indexes body3D. This sets the velocity without the collider and joint setup of
        // OnDieFocore3D.
        body3D[taget].GetComponent<Rigidbody>().velocity = value;
    }
    public void OnDieFocore3D(Vector3 value)
    {
        // The animator is turned off first so it stops posing the bones. Each rigid bone then gets
        // its first matching collider enabled, checked as capsule, box, then sphere. Its
        // constraints are freed and its character joint loosened.
        amin.enabled = false;
        for (int i = 0; i < body3D.Count; i++)
        {
            if (body3D[i].GetComponent<Rigidbody>())
            {

                if (body3D[i].GetComponent<CapsuleCollider>())
                {
                    body3D[i].GetComponent<CapsuleCollider>().enabled = true;
                }
                else if (body3D[i].GetComponent<BoxCollider>())
                {

                    body3D[i].GetComponent<BoxCollider>().enabled = true;
                }
                else if (body3D[i].GetComponent<SphereCollider>())
                {

                    body3D[i].GetComponent<SphereCollider>().enabled = true;
                }
                body3D[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                if (body3D[i].GetComponent<CharacterJoint>())
                {
                    body3D[i].GetComponent<CharacterJoint>().enableCollision = true;
                    body3D[i].GetComponent<CharacterJoint>().enableProjection = true;
                    body3D[i].GetComponent<CharacterJoint>().projectionAngle = 180;
                }
            }

        }
        // Velocity is applied in a second pass, after every bone has been freed, so all bones
        // share the same launch vector.
        for (int i = 0; i < body3D.Count; i++)
        {
            if (body3D[i].GetComponent<Rigidbody>())
            {
                body3D[i].GetComponent<Rigidbody>().velocity = value;
            }
        }
    }
    public void ShowDP3D()
    {
        body3D[0].transform.GetChild(0).gameObject.SetActive(true);
        // Shows the first child of body3D[0] and destroys it after 4 s.
        Destroy(body3D[0].transform.GetChild(0).gameObject, 4);
    }
    public void OnDieFocore2D(Vector2 value)
    {
        // Hides the animated model at child 0, shows the 2D ragdoll at child 2, and launches that
        // ragdoll's first part. If hp is set, it is destroyed 3 s later.
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(true);
        transform.GetChild(2).GetChild(0).GetComponent<Rigidbody2D>().velocity = value;
        if (hp)
        {
            Destroy(hp, 3);
        }

    }
    public void Ondie()
    {
  
        if (isfordie)
        {
            isfordie = false;
            SoundManager.instance.OnPlayDie();
            if (Managerlv.instance)
            {
                if (Managerlv.instance.AdModStyle != Mod.story)
                {
                    amin.SetFloat("Blend", 0);
                }
            }
            amin.SetTrigger("die");
            // The death material is applied only when the character has exactly three children.
            if (transform.childCount == 3)
            {
                transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().material = mtDie;

            }
            // Shrinks the capsule to 0.14 by 0.14 at a lowered offset. When Uimanager's
            // checkValueLevel is 5, the capsule is also disabled.
            GetComponent<CapsuleCollider2D>().offset = new Vector2(-0.047f, -0.42f);
            GetComponent<CapsuleCollider2D>().size = new Vector2(0.14f, 0.14f);
            if (Uimanager.instance)
            {
                if (Uimanager.instance.checkValueLevel == 5)
                {
                    GetComponent<CapsuleCollider2D>().enabled = false;
                }
                // Only the first dying character that has a choseUi is registered as dieObject.
                if (Uimanager.instance.dieObject == null && choseUi != null)
                {
                    Uimanager.instance.dieObject = this.gameObject;
                }
                if (icon != null)
                {
                    icon.GetComponent<Icon>().Loadicon("0");
                }
            }
        }
    }
    public void OnPush(GameObject ball)
    {
        // Example: a ball at x=3 with the player at x=1 turns the model -90 degrees. The turn is
        // relative, so repeated calls add up.
        if (ball.transform.position.x > transform.position.x)
        {
            amin.transform.Rotate(0, -90, 0);
        }
        else
        {
            amin.transform.Rotate(0, 90, 0);
        }
        isMainPlayer = true;
        post.SetActive(true);
        amin.SetTrigger("push");
        // After 4 s, OnDelay clears isMainPlayer and a ball can kill this character again. OnKick
        // schedules no such reset.
        Invoke("OnDelay",4);
    }
    void OnDelay()
    {
        isMainPlayer = false;
    }
    public void OnKick(GameObject obs)
    {
        if (obs.transform.position.x > transform.position.x)
        {
            amin.transform.Rotate(0, -90, 0);
        }
        else
        {
            amin.transform.Rotate(0, 90, 0);
        }
        isMainPlayer = true;
        iskick = true;
        post.SetActive(true);
        amin.SetTrigger("kick");
    }

}
