using UnityEngine;

/// <summary>
/// The NGUI UIViewport.cs script is great for use with sprites, but doesn't work when you total clip a UI element off screen.
/// This script does the same thing, except remains active, and works with full screen UI textures.
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
    /// <summary>
    /// Main camera used to render the UI.
    /// </summary>

    public Camera sourceCamera;

    /// <summary>
    /// Top-left anchor point.
    /// </summary>

    public Transform topLeft;

    /// <summary>
    /// Bottom-right anchor point.
    /// </summary>

    public Transform bottomRight;

    /// <summary>
    /// This camera's orthographicSize is set to this value scaled by the height of the viewport rectangle.
    /// </summary>

    public float fullSize = 1f;

    Camera mCam;

    void Start()
    {
        // sourceCamera falls back to Camera.main when unset, and both cameras are read in every
        // LateUpdate.
        mCam = GetComponent<Camera>();
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate()
    {
        // If either anchor is unassigned, the camera keeps its current rect and enabled state.
        if (topLeft != null && bottomRight != null)
        {
            // If the anchors are inactive, disable the camera
            if (topLeft.gameObject.activeInHierarchy)
            {
                // Screen points of the UI element's anchors
                Vector3 worldTopLeft = sourceCamera.WorldToScreenPoint(topLeft.position);
                // Screen y grows upward, so the bottom-right anchor gives the rect's y. On a
                // 1000x500 screen, anchors at (100,400) and (500,100) give rect (0.1, 0.2, 0.4,
                // 0.6) and orthographicSize = fullSize * 0.6.
                Vector3 worldBottomRight = sourceCamera.WorldToScreenPoint(bottomRight.position);

                // Calculate the screen coordinates
                Rect rect = new Rect(worldTopLeft.x / Screen.width, worldBottomRight.y / Screen.height,
                    (worldBottomRight.x - worldTopLeft.x) / Screen.width, (worldTopLeft.y - worldBottomRight.y) / Screen.height);

                // Calculate the correct orthographicSize
                float orthographicSize = fullSize * rect.height;

                // Update the camera's rect only if it differs from the determined rect
                if (rect != mCam.rect) mCam.rect = rect;

                // Update the camera's orthographicSize variable only if it differs from the determined size
                if (mCam.orthographicSize != orthographicSize) mCam.orthographicSize = orthographicSize;

                mCam.enabled = true;
            }
            else mCam.enabled = false;
        }
    }
}
