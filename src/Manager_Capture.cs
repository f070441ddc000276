/*
 * Saves a screenshot of the current frame as a PNG in saveDir, named with the local time to the
 * second; Start creates the folder if it is missing, and Capture defers the pixel read to the end
 * of the frame.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class Manager_Capture : Manager_Instance<Manager_Capture> {

    Texture2D captureTexture;
    int height = 1280;
    int width = 720;
    string saveDir = "/storage/emulated/0/Pictures/TalkingOwl";

    void Start()
    {
        if (!Directory.Exists(saveDir))
            Directory.CreateDirectory(saveDir);
    }

    public void Capture()
    {
        StartCoroutine(WaitCapture());
    }

    IEnumerator WaitCapture()
    {
        // ReadPixels must run after rendering has finished, so the coroutine waits for the end of
        // the frame.
        yield return new WaitForEndOfFrame();
        width = Screen.width;
        height = Screen.height;
        captureTexture = new Texture2D(width, height, TextureFormat.RGB24, true);
        captureTexture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        captureTexture.Apply();

        byte[] bytes = captureTexture.EncodeToPNG();
        File.WriteAllBytes(getCaptureName(), bytes);

        DestroyImmediate(captureTexture);
    }

    string getCaptureName()
    {
        // Two captures within the same second get the same name, so the later file replaces the
        // earlier one.
        return string.Format("{0}/TalkingOwl_{1}.png", saveDir, System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
    }

}
