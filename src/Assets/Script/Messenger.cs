/*
 * Turns on this object's Animator 2 s after Start and plays sounds when MessenderOn or
 * MessenderOn1 is called; only the first MessenderOn1 call tells Story2 the script has ended.
 */
using UnityEngine;

public class Messenger : MonoBehaviour
{
    public static Messenger instance;
    private int check;
    private void Start()
    {
        instance = this;
        Invoke("MessenderOnStart", 2f);
    }
    public void MessenderOnStart()
    {
        GetComponent<Animator>().enabled = true;
    }
    private void Update()
    {
      
    }
    public void MessenderOn()
    {
        GetComponent<AudioSource>().Play();
    }
    public void MessenderOn1()
    {
        check++;
        if(check == 1)
        {
            Story2.instance.OnEndScript();
        }    
      transform.GetChild(0).GetComponent<AudioSource>().Play();
    }
}
