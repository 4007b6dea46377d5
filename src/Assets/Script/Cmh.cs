/*
 * When snap is set, saves one screenshot into folder and clears snap. The file is named from the
 * frame count padded to four digits, so frame 42 gives "0042 shot.png". The folder is created at
 * start.
 */
using System.IO;
using UnityEngine;

public class Cmh : MonoBehaviour
{
    public bool snap;
    public string folder = "ScreenshotFolder";
    public int frameRate = 1;

    // Use this for initialization
    void Start()
    {
        Directory.CreateDirectory(folder);
    }

    // Update is called once per frame
    void Update()
    {
        if (snap)
        {
            string savePath = string.Format("{0}/{1:D04} shot.png", folder, Time.frameCount);

            ScreenCapture.CaptureScreenshot(savePath);
            snap = false;
        }
    }
}
