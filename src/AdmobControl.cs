/*
 * Shows a Google Mobile Ads interstitial on every third call, counting calls in PlayerPrefs under
 * "OPC", which Start resets to zero. RequestInterstitial loads a fresh ad only when the counter is
 * at a showing turn.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class AdmobControl : MonoBehaviour {

    public static AdmobControl Instance;

    int perShow = 3;

    string appId = "YOUR_ADMOB_APP_ID";
  
    // Use this for initialization
    void Awake() {
        Instance = this;
    }
    void Start()
    {
        MobileAds.Initialize(appId);
        PlayerPrefs.SetInt("OPC", 0);
    }

    string bannerID = "YOUR_ADMOB_INTERSTITIAL_ID";
    private InterstitialAd interstitial;


    public void ShowAdmob()
    {
        int val = PlayerPrefs.GetInt("OPC", 0);
        // With perShow 3, counter values 0, 3 and 6 pass this test, so the first, fourth and
        // seventh calls show the ad.
        if (val % perShow == 0)
        {
            interstitial.Show();
        }
        val++;
        PlayerPrefs.SetInt("OPC", val);
    }
    
    



    public void RequestInterstitial()
    {
        int val = PlayerPrefs.GetInt("OPC", 0);
        // Uses the same counter test as ShowAdmob, so a new ad is loaded, and the previous one
        // destroyed, only ahead of a showing turn.
        if (val % perShow == 0)
        {
            if (interstitial != null)
            {
                interstitial.Destroy();
            }
            interstitial = new InterstitialAd(bannerID);

            interstitial.LoadAd(new AdRequest.Builder().Build());
        }   
    }

}
