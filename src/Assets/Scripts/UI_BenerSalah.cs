/*
 * Drives the result overlay image: each coroutine shows a sprite from Img, hides it after a delay,
 * and in Level3 reports the result back through submit2. Img[0] marks a correct answer, Img[1] a
 * wrong one, Img[3] a wrong answer on the last attempt, and Img[2] a timeout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UI_BenerSalah : MonoBehaviour {

    [SerializeField]
    public List<Sprite> Img;
    private Image imgComponent;

    // Use this for initialization
    void Start() {
        imgComponent = GetComponent<Image>();
        imgComponent.enabled = false;
    }

    public IEnumerator overlayBenar() {
        imgComponent.enabled = true;
        imgComponent.sprite = Img[0];
        yield return new WaitForSeconds(2.0f);

        imgComponent.enabled = false;
        if (Application.loadedLevelName == "Level3") {
            GetComponentInParent<BHV_Level3>().submit2(true);
        }
    }

    public IEnumerator overlaySalah() {
        imgComponent.enabled = true;
        // This check runs before submit2 decrements nyawa, so a value of 1 means this wrong answer
        // ends the level.
        if (Application.loadedLevelName == "Level3" && GetComponentInParent<BHV_Level3>().nyawa <= 1) {
            imgComponent.sprite = Img[3];
        } else {
            imgComponent.sprite = Img[1];
        }
        yield return new WaitForSeconds(2.5f);

        imgComponent.enabled = false;
        if (Application.loadedLevelName == "Level3") {
            GetComponentInParent<BHV_Level3>().submit2(false);
        }
    }

    public IEnumerator overlayWaktuHabis() {
        imgComponent.enabled = true;
        imgComponent.sprite = Img[2];
        yield return new WaitForSeconds(2.0f);

        imgComponent.enabled = false;
    }
}
