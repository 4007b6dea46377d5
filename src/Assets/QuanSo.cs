/*
 * Kills the attached Playerlv3 character once its animator moves right of tageDie by a margin,
 * flinging it with a random force and destroying it eight seconds later.
 */
using UnityEngine;

public class QuanSo : MonoBehaviour
{
    public Transform tageDie;
    Animator am;
    bool call;
    private void Start()
    {
        call = true;
        am = GetComponent<Playerlv3>().amin;
    }
    public void Update()
    {
        if (call)
        {
            // The margin is re-rolled between 1 and 3 every frame, and clearing call first makes
            // OnDie run only once.
            if (am.transform.position.x > tageDie.position.x + Random.Range(1f, 3f))
            {
                call = false;
                OnDie();
            }
        }
    }
    void OnDie()
    {
        GetComponent<Playerlv3>().Ondie();
        GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(Random.Range(-5f, 5f), Random.Range(1f, 5f), 0));
        Destroy(gameObject, 8);
    }

}
