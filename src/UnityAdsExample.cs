/*
 * Initializes Unity Ads once at start, using the Android game ID and the test mode flag.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour
{
    [SerializeField] bool testMode = false;

    [SerializeField] string androidGameId = "YOUR_ANDROID_GAME_ID";

    [SerializeField] string iosGameId = "YOUR_IOS_GAME_ID";

   
    void Start()
    {
        // This guard keeps Initialize from running twice or on platforms without ad support.
        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize(androidGameId, testMode);
        }

      
    }  
}
