using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Saves screenshots as new numbered files under the persistent data path.
/// </summary>
public class PhotoRecorder : MonoBehaviour {

    public static PhotoRecorder _instance;
    public float autoShotInterval = 3f;
    public Vector2 randomWaitRange = new Vector2(1f, 3f);
    private int photoNumber;
    private Coroutine autoShot;

	void Start () {
        _instance = this;
	}

    public void ScreenShot () {
        string path;
        do {
            path = Path.Combine(Application.persistentDataPath, "Photo" + photoNumber++ + ".png");
        } while (File.Exists(path));
        ScreenCapture.CaptureScreenshot(path);
    }

    public void StartAutoScreenShot () {
        StopAutoScreenShot();
        autoShot = StartCoroutine(AutoScreenShot());
    }

    public void StopAutoScreenShot () {
        if (autoShot != null) {
            StopCoroutine(autoShot);
            autoShot = null;
        }
    }

    IEnumerator AutoScreenShot () {
        while (true) {
            yield return new WaitForSeconds(autoShotInterval);
            ScreenShot();
        }
    }

    /// <summary>
    /// Started by name; takes one photo after a random wait within randomWaitRange.
    /// </summary>
    IEnumerator RandomWaitPhoto () {
        yield return new WaitForSeconds(Random.Range(randomWaitRange.x, randomWaitRange.y));
        ScreenShot();
    }
}
