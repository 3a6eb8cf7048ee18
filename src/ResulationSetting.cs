/*
 * Sets full screen at 75% of the current size, so 1920x1080 becomes 1440x810.
 */
using UnityEngine;

public class ResulationSetting : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        float width = Screen.width * 0.75f;
        float height = Screen.height * 0.75f;
        Screen.SetResolution((int)width, (int)height, true);
    }
}
