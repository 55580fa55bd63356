using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class ShareScreenshot : MonoBehaviour {
    const string FILE_NAME = "screenshot.png";

    /// <summary>
    /// Waits a frame (the caller's layout change draws), captures the screen, hands message and
    /// file to the device's share, then calls done.
    /// </summary>
    public void Share(string message, Action done) {
        StartCoroutine(share_work(message, done));
    }

    IEnumerator share_work(string message, Action done) {
        yield return null;
        ScreenCapture.CaptureScreenshot(FILE_NAME);
        // The device's share sheet is not here, so what it would get is logged.
        Debug.Log("share: " + message + " | " + Path.Combine(Application.persistentDataPath, FILE_NAME));
        done();
    }
}
