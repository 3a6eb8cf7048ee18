/*
 * Accumulates frames and frame time until at least a second has passed, then stores the rounded
 * rate in currentFPS and starts over; the static instance holds the last one woken.
 */
using UnityEngine;

namespace XFrameEffect
{
    public enum XFRAME_FPS_LOCATION
    {
        TopLeftCorner,
        TopRightCorner,
        BottomLeftCorner,
        BottomRightCorner
    }

    /// <summary>
    /// Counts the frames of each second and holds how XFrameFPSInfo draws the count.
    /// </summary>
    public class XFrameManager : MonoBehaviour
    {
        public static XFrameManager instance;

        public int fpsFontSize = 20;
        public Color fpsColor = Color.yellow;
        public XFRAME_FPS_LOCATION fpsLocation;

        public int currentFPS;

        int frames;
        float elapsed;

        void Awake()
        {
            instance = this;
        }

        void Update()
        {
            frames++;
            elapsed += Time.deltaTime;
            if (elapsed >= 1)
            {
                // For example 61 frames over 1.02 s give 59.8 + 0.5, truncated to 60.
                currentFPS = (int)(frames / elapsed + 0.5f);
                frames = 0;
                elapsed = 0;
            }
        }
    }
}
