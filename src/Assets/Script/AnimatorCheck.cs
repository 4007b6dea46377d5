using UnityEngine;

public class AnimatorCheck : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    public void OnTakeGun()
    {
        PlayerNogun.instance.gunActtack.SetActive(true);
        GetGun.instance.gun.SetActive(false);
    }
    public void OnActtack()
    {
        Enamy.instance.OnDie();
        Enamy.instance.amin.SetTrigger("die");
        Enamy.instance.GetComponent<Rigidbody2D>().velocity = new Vector2(3,3);
        Invoke("DowndTheObect", 0.3f);
    }
    void DowndTheObect()
    {
        transform.Translate(0, -0.25f, 0);
        transform.Rotate(0f, 90, 0f);
        Invoke("OnFall", 0.3f);
    }
    void OnFall()
    {
         var rn =transform.position;
        transform.root.gameObject.transform.position = new Vector3(rn.x, transform.root.gameObject.transform.position.y, rn.z);
         var rns = transform.root.gameObject.transform.position;
         transform.position = new Vector3(rns.x, transform.position.y, rns.z);
        transform.root.gameObject.AddComponent<Rigidbody2D>();
        transform.root.gameObject.GetComponent<PlayerNogun>().gun.AddComponent<Rigidbody2D>();
    }
}
