using UnityEngine;
using UnityEngine.UI;

public class UI_ButtonSuara : MonoBehaviour {
    public Sprite img1, img2;
    private AudioSource audioSrc;
    private int nyala; // Untuk menyimpan nilai variabel setSuara di PlayerPrefs;
    private Image imgComponent;

    // Use this for initialization
    void Start() {
        imgComponent = GetComponent<Image>();
        audioSrc = GameObject.Find("SuaradanButton").GetComponent<AudioSource>();

        // Mengambil data dari PlayerPrefs
        // True = Pilihan Suara Default
        // False = Pilihan Suara di Mute
        if (PlayerPrefs.HasKey("setSuara")) {
            // 1 means sound on and 0 muted. Any other value shows img2 and leaves the audio as it
            // is.
            nyala = PlayerPrefs.GetInt("setSuara");

            if (nyala == 1) //Pemilihan Gambar sesuai Suara
                imgComponent.sprite = img1;
            else
                imgComponent.sprite = img2;
        } else {
            // Untuk pertama kali aplikasi dimainkan di Device ini
            PlayerPrefs.SetInt("setSuara", 1); // 1 == Pilihan Suara Default
            imgComponent.sprite = img1;

            nyala = PlayerPrefs.GetInt("setSuara"); // Synchronizing nilai variabel nyala di script dengan PlayerPrefs
        }

        // Plays only when not already playing, so reloading a scene does not restart the track
        // from the start.
        if (nyala == 1 && !audioSrc.isPlaying)
            audioSrc.Play();
        else if (nyala == 0) {
            audioSrc.Stop();
        } // Quick hack setelah restart level
    }

    // Fungsi untuk mengganti gambar pada tombol suara
    public void SwitchImage() {
        // The toggle state is read from the sprite name, so img1 and img2 must have different
        // names.
        if (imgComponent.sprite.name.CompareTo(img1.name) == 0) {
            imgComponent.sprite = img2;
            PlayerPrefs.SetInt("setSuara", 0);
            nyala = 0;
        } else {
            imgComponent.sprite = img1;
            PlayerPrefs.SetInt("setSuara", 1);
            nyala = 1;
        }

        if (nyala == 1)
            audioSrc.Play();
        else if (nyala == 0) {
            audioSrc.Stop();
        }
    }
}
