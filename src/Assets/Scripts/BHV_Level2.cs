/*
 * Runs the timed Level2 quiz screen, which works like Level1 but adds a countdown per question.
 * After the question manager finishes loading, each call to initSoalJawab shows question SoalKe
 * with its answers shuffled over the four buttons, tags the correct button Benar and the others
 * Salah, and starts a countdown coroutine. When an answer is clicked, BHV_Jawab stops that
 * coroutine through StopAllCoroutines and resets the display. If the countdown runs out first, a
 * timeout overlay taken from the UI_BenerSalah sprites is shown and the scene returns to
 * MainMenu1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BHV_Level2 : MonoBehaviour {
    private BHV_ManagerSoal komponenSoal;
    private Image komponenImageBG, komponenImageMaman;
    private Transform komponenImageBenarSalah;
    private Text komponenTextSoal;
    private List<Text> komponenTextJawabArr = new List<Text>();
    [SerializeField]
    private int sisaWaktu;
    private Text komponenTextWaktu;

    [SerializeField]
    public List<Sprite> arrBackground = new List<Sprite>();
    [SerializeField]
    public List<Sprite> arrGbrMaman = new List<Sprite>();
    [SerializeField]
    public List<Sprite> arrBoxSoal = new List<Sprite>();
    public int SoalKe;

    // Use this for initialization
    void Start() {
        komponenSoal = gameObject.GetComponent<BHV_ManagerSoal>();
        komponenImageBG = gameObject.GetComponent<Image>();
        komponenImageMaman = transform.Find("Image_Maman").GetComponent<Image>();
        komponenTextSoal = transform.Find("Label_Soal").Find("Text").GetComponent<Text>();
        komponenTextJawabArr.Add(transform.Find("Button_Jawaban1").Find("Text").GetComponent<Text>());
        komponenTextJawabArr.Add(transform.Find("Button_Jawaban2").Find("Text").GetComponent<Text>());
        komponenTextJawabArr.Add(transform.Find("Button_Jawaban3").Find("Text").GetComponent<Text>());
        komponenTextJawabArr.Add(transform.Find("Button_Jawaban4").Find("Text").GetComponent<Text>());
        komponenTextWaktu = transform.Find("Label_Soal").Find("UI_Waktu").GetComponent<Text>();
        komponenImageBenarSalah = transform.Find("Image_OverlayBenerSalah");
        SoalKe = 0;
        StartCoroutine(waitReadFile());
    }

    /// <summary>
    /// Waits frame by frame until BHV_ManagerSoal sets initSelesai, since paket is empty before
    /// then.
    /// </summary>
    IEnumerator waitReadFile() {
        while (komponenSoal.initSelesai == false) {
            yield return null;
        }
        variasiUI();
        initSoalJawab();
        yield return null;
    }

    public void variasiUI() {
        komponenImageBG.sprite = arrBackground[Random.Range(0, arrBackground.Count)];
        komponenImageMaman.sprite = arrGbrMaman[Random.Range(0, arrGbrMaman.Count)];
    }

    public void initSoalJawab() {
        int index = SoalKe;

        komponenTextSoal.text = komponenSoal.paket[index].Soal;

        // Uses the same probing shuffle as Level1: each of the four slots starts at a random index
        // from 0 to 3 and moves forward, wrapping past 3 to 0, to the first index not yet taken.
        // With four values and at most three taken, acakPos always ends as a permutation of 0..3.
        List<int> acakPos = new List<int>();
        for (int l = 0; l < 4; l++) {
            int x = Random.Range(0, 4);
            while (true) {
                if (!acakPos.Contains(x)) {
                    acakPos.Add(x);
                    break;
                } else {
                    x++;
                    if (x > 3 || x < 0) {
                        x = 0;
                    }
                }
            }
        }

        komponenTextJawabArr[acakPos[0]].text = komponenSoal.paket[index].jawabanBenar;
        komponenTextJawabArr[acakPos[1]].text = komponenSoal.paket[index].jawabanSalah1;
        komponenTextJawabArr[acakPos[2]].text = komponenSoal.paket[index].jawabanSalah2;
        komponenTextJawabArr[acakPos[3]].text = komponenSoal.paket[index].jawabanSalah3;

        komponenTextJawabArr[acakPos[0]].transform.parent.tag = "Benar";
        komponenTextJawabArr[acakPos[1]].transform.parent.tag = "Salah";
        komponenTextJawabArr[acakPos[2]].transform.parent.tag = "Salah";
        komponenTextJawabArr[acakPos[3]].transform.parent.tag = "Salah";

        // The countdown runs as a coroutine on this component, which is why BHV_Jawab can cancel
        // it with StopAllCoroutines on the parent.
        StartCoroutine(startTimer());
    }

    /// <summary>
    /// Counts from 10 down to 0 with one label update per second, so the label reads 10, 9, …, 0.
    /// The loop exits after eleven seconds, when sisaWaktu reaches -1.
    /// </summary>
    IEnumerator startTimer() {
        sisaWaktu = 10;
        while (sisaWaktu >= 0) {
            yield return new WaitForSeconds(1f);
            Debug.Log(sisaWaktu);
            komponenTextWaktu.text = sisaWaktu.ToString();
            sisaWaktu--;
        }
        //overlay waktu habis dan pindah level
        disableButton();
        komponenImageBenarSalah.GetComponent<Image>().enabled = true;
        // The timeout sprite comes from Img[2] of the UI_BenerSalah component on the overlay
        // object, not from a list in this script.
        komponenImageBenarSalah.GetComponent<Image>().sprite = komponenImageBenarSalah.GetComponent<UI_BenerSalah>().Img[2];
        yield return new WaitForSeconds(3.0f);

        komponenImageBenarSalah.GetComponent<Image>().enabled = false;
        enableButton();
        Application.LoadLevel("MainMenu1");
    }

    public void resetUIWaktu() {
        komponenTextWaktu.text = "10";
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
