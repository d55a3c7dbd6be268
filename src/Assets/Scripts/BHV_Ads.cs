/*
 * Keeps one ads object alive across scene loads and initializes the ad service once in Awake. It
 * shows an ad immediately if one is ready; otherwise a coroutine checks once per frame and shows
 * the ad as soon as it becomes ready.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class BHV_Ads : MonoBehaviour {

    [SerializeField]
    private bool adTestMode;
    [SerializeField]
    private string gameID = "YOUR_UNITY_ADS_GAME_ID";

    void Awake() {
        DontDestroyOnLoad(gameObject);
        Advertisement.Initialize(gameID, adTestMode);
    }

    public void showAds() {
        if (Advertisement.IsReady()) {
            Advertisement.Show();
        } else {
            StartCoroutine(waitInitAds());
        }
    }

    IEnumerator waitInitAds() {
        while (!Advertisement.IsReady()) {
            yield return null;
        }
        Advertisement.Show();
    }
}
