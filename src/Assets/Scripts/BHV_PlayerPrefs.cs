/*
 * Stores the highest unlocked level under one PlayerPrefs key. The value starts at 1 on first
 * write and is only ever raised, to 2 or 3, never lowered.
 */
using UnityEngine;
using UnityEngine.UI;

public class BHV_PlayerPrefs : MonoBehaviour {
    private string keyLv = "UnlockedLevels";

    // Use this for initialization
    private void init() {
        if (!PlayerPrefs.HasKey(keyLv)) {
            PlayerPrefs.SetInt(keyLv, 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Returns 0 when the key has never been written, because PlayerPrefs.GetInt defaults to 0.
    /// </summary>
    public int getUnlockedLevels() {
        return PlayerPrefs.GetInt(keyLv);
    }

    public void unlockLv2() {
        init();
        if (PlayerPrefs.HasKey(keyLv)) {
            if (PlayerPrefs.GetInt(keyLv) < 2) {
                PlayerPrefs.SetInt(keyLv, 2);
                PlayerPrefs.Save();
            }
        }
    }

    public void unlockLv3() {
        init();
        if (PlayerPrefs.HasKey(keyLv)) {
            if (PlayerPrefs.GetInt(keyLv) < 3) {
                PlayerPrefs.SetInt(keyLv, 3);
                PlayerPrefs.Save();
            }
        }
    }
} 
