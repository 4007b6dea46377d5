/*
 * Shows a smoothed frame rate: deltaTime moves 10% toward each new frame time. A steady 0.02 s
 * displays 50. ReLoadPlay reloads the active scene and resets the time scale to 1.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;

public class FPS : MonoBehaviour
{
    float deltaTime = 0.0f;
    public Text SHOW;
    void Update()
    {
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        float fps = 1.0f / deltaTime;
        fps = Mathf.Round(fps);

        SHOW.text = fps.ToString();
    }
    public void ReLoadPlay()
    {
        int level = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(level, LoadSceneMode.Single);
        Time.timeScale = 1;
    }
}
