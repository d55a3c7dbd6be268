/*
 * Maps the Escape key to navigation by the build index of the loaded scene. Index 1 quits the
 * application, indices 2, 6 and 10 load MainMenu0, and indices 7, 8 and 9 load MainMenu1. Any
 * other index, including 0, ignores the key.
 */
using UnityEngine;
using UnityEngine.UI;

public class BHV_BackButton : MonoBehaviour {

    void OnGUI() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            switch (Application.loadedLevel) {
                case 1:
                    Application.Quit();
                    break;
                case 2:
                    Application.LoadLevel("MainMenu0");
                    break;
                case 6:
                    Application.LoadLevel("MainMenu0");
                    break;
                case 7:
                    Application.LoadLevel("MainMenu1");
                    break;
                case 8:
                    Application.LoadLevel("MainMenu1");
                    break;
                case 9://minigame
                    Application.LoadLevel("MainMenu1");
                    break;
                case 10:
                    Application.LoadLevel("MainMenu0");
                    break;
                default:
                    break;
            }
        }
    }
}
