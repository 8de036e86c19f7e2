using UnityEngine;

/// <summary>
/// Moves the main camera with a one-finger drag, so that the world point under the finger stays
/// under it. UIManagerScript turns this off while a menu is open.
/// </summary>
public class TouchCameraControl : MonoBehaviour
{
    public static bool touchAvailable = true;

    Vector3 touchStart;

    void Update()
    {
        if (!touchAvailable)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            touchStart = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        else if (Input.GetMouseButton(0))
        {
            Camera.main.transform.position += touchStart - Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }
}
