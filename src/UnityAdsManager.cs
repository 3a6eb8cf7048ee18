/*
 * Initializes Unity Ads with the Google Play game ID when the object starts.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsManager : MonoBehaviour
{
    private string AdsAppleID = "YOUR_APPLE_GAME_ID";
    private string AdsGooglePlayID = "YOUR_GOOGLE_PLAY_GAME_ID";
    // Use this for initialization
    void Start()
    {
        Advertisement.Initialize(AdsGooglePlayID);
    }
}
