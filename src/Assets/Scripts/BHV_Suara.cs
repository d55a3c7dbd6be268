using UnityEngine;

public class BHV_Suara : MonoBehaviour {
    // Use this for initialization
    void Start() {
        // Kept alive across scene loads instead of being recreated per scene.
        DontDestroyOnLoad(gameObject);
    }
}
