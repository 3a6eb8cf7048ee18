/*
 * Keeps one camera from a list active and stores its index in PlayerPrefs under "CMD", so the
 * choice survives restarts. NextCam advances the index with wraparound and returns the new
 * camera's name. Setting Target passes the followed transform to touchCam and to each camera that
 * has a CameraFollow.
 */
using System.Collections.Generic;
using UnityEngine;
public class CamSystem : MonoBehaviour {
    Transform target;
    public UnityStandardAssets.Cameras.AutoCam touchCam;
    public List<GameObject> cams;
    [Header("Defaul Index")]
    public int camIndex;

    public static CamSystem Instance;

    public Transform Target
    {
        get
        {
            return target;
        }
        set
        {
           
            target = value;
            touchCam.Target = target;
            for (int i = 0; i != cams.Count; i++)
            {
                if (cams[i].GetComponent<CameraFollow>() != null)
                {
                    cams[i].GetComponent<CameraFollow>().target = target;
                }
            }
        }
    }

    // Use this for initialization
    void Awake () {
        Instance = this;
    }
    void Start()
    {
        SetCamIndex(PlayerPrefs.GetInt("CMD", camIndex));
    }
    public string NextCam()
    {
        camIndex++;
        // Wraps past the last camera: with 3 cameras, index 2 advances to 3 and is reset to 0.
        if(camIndex == cams.Count)
        {
            camIndex = 0;
        }
        return SetCamIndex(camIndex);
    }
    string SetCamIndex(int nextIndex)
    {
        PlayerPrefs.SetInt("CMD", nextIndex);
        camIndex = nextIndex;
        // Every camera is disabled before the chosen one is enabled, so exactly one stays active.
        for (int i = 0; i != cams.Count; i++)
        {
            cams[i].SetActive(false);
        }
        cams[nextIndex].SetActive(true);
        return cams[nextIndex].name;
    }

    public string GetActiveName()
    {
        return cams[camIndex].name;
    }
   
}
