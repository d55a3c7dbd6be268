// Stand-in for Unity's UI (UnityEngine.UI), not Unity itself: only the members that the game's
// scripts, example/ and tests/ call.
using System;

namespace UnityEngine.UI {
    public class Image : Behaviour {
        public Sprite sprite;
    }

    public class Text : Behaviour {
        public string text = "";
    }

    public class InputField : Behaviour {
        public string text = "";
    }

    public class Button : Behaviour {
        public bool interactable = true;
        // Wired by the host to a script's method, as a scene does in Unity.
        public Action onClick;

        public void Click() {
            if (interactable) {
                onClick();
            }
        }
    }
}
