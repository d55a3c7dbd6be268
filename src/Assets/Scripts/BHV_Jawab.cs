/*
 * Handles a click on one of the four multiple-choice answer buttons in Level1 or Level2, using the
 * button's tag, set by the level script, to choose between a correct and a wrong overlay. Both
 * overlays lock all four buttons for two seconds. After a correct answer, the parent level's
 * question counter advances and either the next level is unlocked after the tenth correct answer,
 * or new visuals and a new question are rolled. A wrong answer returns to MainMenu1. The class
 * inherits from BHV_PlayerPrefs to reach unlockLv2 and unlockLv3.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BHV_Jawab : BHV_PlayerPrefs {
    [SerializeField]
    public List<Sprite> Img;

    private Image imgComponent;

    void Start() {
        imgComponent = GameObject.Find("Image_OverlayBenerSalah").GetComponent<Image>();
        imgComponent.enabled = false;
    }

    /// <summary>
    /// In Level2 the parent's countdown coroutine is stopped first, so the timer cannot expire
    /// while the overlay is showing; initSoalJawab later starts a fresh countdown.
    /// </summary>
    public void Jawab() {
        if (Application.loadedLevelName == "Level2") {
            GetComponentInParent<BHV_Level2>().StopAllCoroutines();
            GetComponentInParent<BHV_Level2>().resetUIWaktu();
        }
        if (tag == "Benar") {
            StartCoroutine(overlayBenar());
        } else {
            StartCoroutine(overlaySalah());
        }
    }

    IEnumerator overlayBenar() {
        disableButton();
        //overlay benar
        imgComponent.enabled = true;
        imgComponent.sprite = Img[0];
        yield return new WaitForSeconds(2.0f);

        imgComponent.enabled = false;
        enableButton();
        //stuff
        if (Application.loadedLevelName == "Level1") {
            GetComponentInParent<BHV_Level1>().SoalKe++;
            // SoalKe starts at 0 and is incremented before this check, so the tenth correct answer
            // makes it 10 and ends the level. Until then it is also the index of the next question
            // in paket.
            if (GetComponentInParent<BHV_Level1>().SoalKe >= 10) {
                Debug.Log("Menang");
                unlockLv2();
                Application.LoadLevel("MainMenu1");
            } else {
                //variasi UI
                GetComponentInParent<BHV_Level1>().variasiUI();
                //Random pos
                GetComponentInParent<BHV_Level1>().initSoalJawab();
            }
        }
        if (Application.loadedLevelName == "Level2") {
            GetComponentInParent<BHV_Level2>().SoalKe++;
            if (GetComponentInParent<BHV_Level2>().SoalKe >= 10) {
                Debug.Log("Menang");
                unlockLv3();
                Application.LoadLevel("MainMenu1");
            } else {
                //variasi UI
                GetComponentInParent<BHV_Level2>().variasiUI();
                //Random pos
                GetComponentInParent<BHV_Level2>().initSoalJawab();
            }
        }
    }

    IEnumerator overlaySalah() {
        disableButton();
        //overlay salah
        imgComponent.enabled = true;
        imgComponent.sprite = Img[1];
        yield return new WaitForSeconds(2.0f);

        imgComponent.enabled = false;
        enableButton();
        Application.LoadLevel("MainMenu1");
    }

    void disableButton() {
        GameObject.Find("Button_Jawaban1").gameObject.GetComponent<Button>().interactable = false;
        GameObject.Find("Button_Jawaban2").gameObject.GetComponent<Button>().interactable = false;
        GameObject.Find("Button_Jawaban3").gameObject.GetComponent<Button>().interactable = false;
        GameObject.Find("Button_Jawaban4").gameObject.GetComponent<Button>().interactable = false;
    }

    void enableButton() {
        GameObject.Find("Button_Jawaban1").gameObject.GetComponent<Button>().interactable = true;
        GameObject.Find("Button_Jawaban2").gameObject.GetComponent<Button>().interactable = true;
        GameObject.Find("Button_Jawaban3").gameObject.GetComponent<Button>().interactable = true;
        GameObject.Find("Button_Jawaban4").gameObject.GetComponent<Button>().interactable = true;
    }
}
