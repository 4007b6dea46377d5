/*
 * A fan that starts on or off from isplay and turns on at its first collision. Turning on shows
 * the wind, enables the box collider, plays the sound and tints the sprite red; off is green.
 * While on, fanRotay spins.
 */
using UnityEngine;

public class Fan : MonoBehaviour
{
    public Transform fanRotay;
    public GameObject windEffct;
    public SpriteRenderer sp;
    public float speed;
    public bool isplay;
    void Start()
    {
        SetFan(isplay);
        // A mirrored fan (negative x scale) blows with -50 instead of 50.
        GetComponent<AreaEffector2D>().forceMagnitude = transform.localScale.x <= 0 ? -50 : 50;
    }
    void SetFan(bool isOn)
    {
        windEffct.SetActive(isOn);
        GetComponent<BoxCollider2D>().enabled = isOn;
        if (isOn)
        {
            GetComponent<AudioSource>().Play();
        }
        sp.color = isOn ? Color.red : Color.green;
    }
    void Update()
    {
        if (isplay == true)
        {
            fanRotay.Rotate(0, 0, speed * Time.deltaTime);
        }

    }
    private void OnCollisionEnter2D(Collision2D collision)
    { 
        if(isplay== false)
        { 
            isplay = true;
            SetFan(isplay);
           
        }
    }
}
