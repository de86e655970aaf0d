/*
 * Sizes the main orthographic camera once at startup from the screen's height-to-width ratio.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    void Start()
    {
        float screenRatio = (float) Screen.height / Screen.width;
        // Height 1920 and width 1080 give a ratio of 1.78, so the size is 1.78 × 2.5 ≈ 4.44.
        Camera.main.orthographicSize = screenRatio * 5f  * 0.5f;
    }

    void Update()
    {
    }
}
