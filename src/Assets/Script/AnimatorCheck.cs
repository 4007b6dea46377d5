/*
 * Runs a timed kill sequence. OnActtack kills Enamy.instance and launches it, then two 0.3 s
 * Invoke steps lower and turn this object and finally give physics to its root and to the root's
 * PlayerNogun gun. OnTakeGun swaps the enemy's gun over to the player's attack gun.
 */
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
    /// <summary>
    /// Invoke finds this method by its name string, so renaming it silently breaks the chain
    /// started in OnActtack.
    /// </summary>
    void DowndTheObect()
    {
        transform.Translate(0, -0.25f, 0);
        transform.Rotate(0f, 90, 0f);
        Invoke("OnFall", 0.3f);
    }
    void OnFall()
    {
         var position =transform.position;
        // Moving the root also moves this child. The next lines snap the child back onto the
        // root's new x and z, so both end up at the child's former horizontal spot.
        transform.root.position = new Vector3(position.x, transform.root.position.y, position.z);
         var rootPosition = transform.root.position;
         transform.position = new Vector3(rootPosition.x, transform.position.y, rootPosition.z);
        transform.root.gameObject.AddComponent<Rigidbody2D>();
        transform.root.GetComponent<PlayerNogun>().gun.AddComponent<Rigidbody2D>();
    }
}
