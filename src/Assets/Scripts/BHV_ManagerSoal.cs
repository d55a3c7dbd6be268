/*
 * Loads quiz questions from a text asset into paket in groups of five fields: question, correct
 * answer and three wrong answers. It then shuffles them and sets initSelesai for the level scripts
 * that poll it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BHV_ManagerSoal : MonoBehaviour {
    [SerializeField]
    public TextAsset srcFile;
    public bool initSelesai;

    public List<konten> paket = new List<konten>();

    // Use this for initialization
    void Start() {
        StartCoroutine(readFile());
    }

    IEnumerator readFile() {
        // Newlines become '~', so line breaks and '~' characters both separate fields; any
        // trailing '\r' is removed later by Trim in konten.
        string rawString = srcFile.text.Replace("\n", "~");
        string[] rawText = rawString.Split(new char[] { '~' });

        // Only complete groups are read: 11 fields give entries at 0 and 5, and the eleventh field
        // is dropped.
        for (int i = 0; i <= rawText.Length - 5; i += 5) {
            paket.Add(new konten(
                rawText[i],
                rawText[i + 1],
                rawText[i + 2],
                rawText[i + 3],
                rawText[i + 4]));
        }

        Debug.Log(paket.Count);

        // Shuffle has no yield before its loop, so StartCoroutine runs the whole shuffle before
        // initSelesai is set.
        StartCoroutine(Shuffle(paket));

        initSelesai = true;
        yield return null;
    }

    IEnumerator Shuffle(List<konten> paket) {
        int n = paket.Count - 1;

        while (n >= 0) {
            int k = Random.Range(0, n + 1);
            konten value = paket[k];
            paket[k] = paket[n];
            paket[n] = value;
            n--;
        }
        yield return null;
    }
}
/*
 Line 1 --- Soal
 Line 2 --- JawabanBenar
 Line 3 --- JawabanSalah1
 Line 4 --- JawabanSalah2
 Line 5 --- JawabanSalah3
 */
public class konten {
    public string Soal, jawabanBenar, jawabanSalah1, jawabanSalah2, jawabanSalah3;

    public konten(string newSoal, string newJawabanB, string newJawabanS1, string newJawabanS2, string newJawabanS3) {
        Soal = newSoal.Trim();
        jawabanBenar = newJawabanB.Trim();
        jawabanSalah1 = newJawabanS1.Trim();
        jawabanSalah2 = newJawabanS2.Trim();
        jawabanSalah3 = newJawabanS3.Trim();
    }
}
