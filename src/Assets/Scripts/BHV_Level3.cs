/*
 * Runs the Level3 screen, where the player types an answer instead of choosing one. After
 * BHV_ManagerSoal has loaded, each question shows its text, random background, box and character
 * sprites, and a placeholder with one "_ " per character of the correct answer. submit compares
 * the typed text ignoring case, locks input and starts the matching overlay coroutine on
 * UI_BenerSalah. When that coroutine ends it calls submit2, which unlocks input and then advances,
 * spends an attempt, or leaves the level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BHV_Level3 : MonoBehaviour {
    private BHV_ManagerSoal komponenSoal;
    private Image komponenImageBG, komponenImageTextSoal;
    private Transform komponenImageBenarSalah;
    private Text komponenTextSoal;
    private InputField komponenTextJawaban;
    private Button komponenButtonSubmit;
    private Text komponenPlaceHolder;
    private Image komponenImageWayang;

    [SerializeField]
    public List<Sprite> arrBackground = new List<Sprite>();
    [SerializeField]
    public List<Sprite> arrGbrWayang = new List<Sprite>();
    [SerializeField]
    public List<Sprite> arrBoxSoal = new List<Sprite>();
    /// <summary>
    /// nyawa counts the attempts left on the current question; initSoalJawab resets it to 3.
    /// </summary>
    public int SoalKe, nyawa;

    // Use this for initialization
    void Start() {
        komponenSoal = gameObject.GetComponent<BHV_ManagerSoal>();
        komponenImageBG = gameObject.GetComponent<Image>();
        komponenImageTextSoal = transform.Find("Label_Soal").GetComponent<Image>();
        komponenTextSoal = transform.Find("Label_Soal").Find("Text").GetComponent<Text>();
        komponenTextJawaban = transform.Find("InputField").GetComponent<InputField>();
        komponenImageBenarSalah = transform.Find("Image_OverlayBenerSalah");
        komponenButtonSubmit = transform.Find("UI_Submit").GetComponent<Button>();
        komponenPlaceHolder = komponenTextJawaban.transform.Find("Placeholder").GetComponent<Text>();
        komponenPlaceHolder.text = string.Empty;
        komponenImageWayang = transform.Find("Image_Wayang").GetComponent<Image>();

        SoalKe = 0;
        nyawa = 3;
        StartCoroutine(waitReadFile());
    }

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
        komponenImageTextSoal.sprite = arrBoxSoal[Random.Range(0, arrBoxSoal.Count)];
        komponenImageWayang.sprite = arrGbrWayang[Random.Range(0, arrGbrWayang.Count)];
    }

    public void initSoalJawab() {
        nyawa = 3;
        int index = SoalKe;

        komponenTextSoal.text = komponenSoal.paket[index].Soal;

        // Mengosongi jawaban
        komponenTextJawaban.text = string.Empty;
        komponenPlaceHolder.text = string.Empty;

        // For example, a four-character answer such as "ABCD" produces the placeholder "_ _ _ _ ".
        for (int i = 0; i < komponenSoal.paket[index].jawabanBenar.Length; i++) {
            komponenPlaceHolder.text = komponenPlaceHolder.text + "_ ";
        }
    }

    public void submit() {
        int index = SoalKe;
        // Both sides are upper-cased, so case does not matter, but whitespace does: the stored
        // answer is trimmed and the input is not.
        string uInput = komponenTextJawaban.text.ToUpper();
        string answer = komponenSoal.paket[index].jawabanBenar.ToUpper();

        komponenButtonSubmit.interactable = false;
        komponenTextJawaban.enabled = false;

        if (uInput.CompareTo(answer) == 0) {
            StartCoroutine(komponenImageBenarSalah.GetComponent<UI_BenerSalah>().overlayBenar());
        } else {
            StartCoroutine(komponenImageBenarSalah.GetComponent<UI_BenerSalah>().overlaySalah());
        }
    }

    public void submit2(bool benar) {
        //UI Submit
        komponenButtonSubmit.interactable = true;
        komponenTextJawaban.enabled = true;
        //stuff
        if (benar) {
            // SoalKe grows only while it is below 10, so the question at index 10 is the last;
            // answering it correctly loads Akhir.
            if (SoalKe < 10) {
                SoalKe++;
                variasiUI();
                initSoalJawab();
            } else {
                Debug.Log("Menang");
                Application.LoadLevel("Akhir");
            }
        } else {
            // With nyawa starting at 3, the first two wrong answers drop it to 2 and then 1 and
            // clear the input; the third, seen with nyawa at 1, loads MainMenu0.
            if (nyawa > 1) {
                Debug.Log("Salah");
                nyawa--;
                // Refresh Soal
                komponenTextJawaban.text = string.Empty;
            } else {
                Debug.Log("Kalah");
                Application.LoadLevel("MainMenu0");
            }
        }
    }
}
