/*
 * Waits 1.5 seconds, asks the persistent Ads object to show an ad, and then loads MainMenu0 in the
 * same frame.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {

    private BHV_Ads adComponent;

    // Use this for initialization
    void Start() {
        adComponent = GameObject.Find("Ads").GetComponent<BHV_Ads>();
        StartCoroutine(Splash());
    }

    IEnumerator Splash() {
        yield return new WaitForSeconds(1.5f);
        adComponent.showAds();
        Application.LoadLevel("MainMenu0");
    }
}
