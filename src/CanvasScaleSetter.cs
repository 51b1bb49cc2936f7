/*
 * Adjusts canvas scaling and camera size on screens at least twice as wide as they are tall.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasScaleSetter : MonoBehaviour
{

    [SerializeField]
    private CanvasScaler scaler;
    [SerializeField]
    private Camera camera;
    void OnEnable()
    {
        // Integer division truncates: 2340x1080 gives 2, and 1920x1080 gives 1.
        var ratio = Screen.width / Screen.height;
        if (ratio >= 2f)
        {
            if (scaler != null)
            {
                scaler.matchWidthOrHeight = 0.5f;
            }
            if (camera != null)
            {
                camera.orthographicSize = 3.1f;
            }

        }
    }
}
