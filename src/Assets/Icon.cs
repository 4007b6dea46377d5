/*
 * Shows one named child under the first child and hides the rest, pulsing the scale and playing a
 * sound on a match. It can also type text into the Text field one character at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Icon : MonoBehaviour
{
    public Text text;

    private void Awake()
    {
        transform.Translate(100, 100, 100);
    }

    void Start()
    {
        Loadicon("cuoi");
    }

    public void MakeText(string txt)
    {
        text.text = string.Empty;
        Loadicon("Canvas");
        StartCoroutine(DelayText(txt));
    }

    IEnumerator DelayText(string txt)
    {
        yield return new WaitForSeconds(0.1f);
        // A 10-character string takes 0.1 + 10 × 0.015 = 0.25 s of scaled time.
        for (int a = 0; a < txt.Length; a++)
        {
            yield return new WaitForSeconds(0.015f);
            text.text += txt[a];
        }
    }

    public void Loadicon(string icName)
    {
        StartCoroutine(DelayZoom());
        // With no match every child is hidden and no sound plays. Each duplicate match is shown
        // and restarts the sound.
        for (int a = 0; a < transform.GetChild(0).childCount; a++)
        {
            if (transform.GetChild(0).GetChild(a).gameObject.name == icName)
            {
                transform.GetChild(0).GetChild(a).gameObject.SetActive(true);
                GetComponent<AudioSource>().Play();
            }
            else
            {
                transform.GetChild(0).GetChild(a).gameObject.SetActive(false);

            }
        }
    }

    IEnumerator DelayZoom()
    {
        for (int a = 0; a < 10; a++)
        {
            yield return new WaitForSeconds(0.01f);
            if (a < 5)
            {
                transform.localScale += new Vector3(0.05f, 0.05f, 0.001f);
            }
            else
            {
                transform.localScale -= new Vector3(0.05f, 0.05f, 0.001f);
            }
        }
        // Five steps up and five down take x and y from 1 to 1.25 and back to 1. The reset clears
        // drift, or overlap from a second pulse started mid-run.
        transform.localScale = new Vector3(1, 1, 1);
    }





    private void FixedUpdate()
    {




    }

}
