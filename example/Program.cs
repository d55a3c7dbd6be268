// The game, played from typed commands, one a line: click NAME, type TEXT, escape, wait SECONDS.
// Each command is followed by one frame, then the screen is printed as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
    public static void Main() {
        Scenes.Start();
        Console.Write(Screen());
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null) {
            string message = Command(line);
            if (message != null) {
                Console.WriteLine(message);
            }
            if (!Host.quit) {
                Console.Write(Screen());
            }
        }
        PlayerPrefs.Save();
    }

    // Carries out one command, then plays one frame; returns a message when the command can't be done.
    public static string Command(string line) {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        string message = null;
        switch (words[0]) {
            case "click":
                GameObject target = GameObject.Find(argument);
                Button button = target == null ? null : target.GetComponent<Button>();
                if (button == null) {
                    message = "no button " + argument + " on the screen";
                } else {
                    button.Click();
                }
                break;
            case "type":
                GameObject input = GameObject.Find("InputField");
                InputField field = input == null ? null : input.GetComponent<InputField>();
                if (field == null || !field.enabled) {
                    message = "nothing to type into";
                } else {
                    field.text = argument;
                }
                break;
            case "escape":
                Host.Press(KeyCode.Escape);
                break;
            case "wait":
                if (double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds) && seconds >= 0) {
                    // The frames of the wait are its own.
                    Host.Wait(seconds);
                    return null;
                }
                message = "wait takes seconds, such as: wait 1.5";
                break;
            default:
                message = "commands: click NAME, type TEXT, escape, wait SECONDS";
                break;
        }
        Host.Frame();
        return message;
    }

    // The scene's name and index, then each object with a UI part or an AudioSource, and its state.
    public static string Screen() {
        StringBuilder screen = new StringBuilder();
        screen.AppendLine("== " + Application.loadedLevelName + " (" + Application.loadedLevel + ")");
        foreach (GameObject o in Host.objects) {
            List<string> parts = new List<string>();
            Text text = o.GetComponent<Text>();
            if (text != null) {
                parts.Add("\"" + text.text + "\"");
            }
            InputField field = o.GetComponent<InputField>();
            if (field != null) {
                parts.Add("input \"" + field.text + "\"" + (field.enabled ? "" : " (off)"));
            }
            Image image = o.GetComponent<Image>();
            if (image != null) {
                parts.Add(!image.enabled ? "hidden" : image.sprite == null ? "no sprite" : "sprite " + image.sprite.name);
            }
            Button button = o.GetComponent<Button>();
            if (button != null) {
                parts.Add(button.interactable ? "button on" : "button off");
            }
            AudioSource audio = o.GetComponent<AudioSource>();
            if (audio != null) {
                parts.Add(audio.isPlaying ? "playing" : "stopped");
            }
            if (parts.Count > 0) {
                screen.AppendLine("  " + Path(o.transform) + ": " + string.Join("; ", parts));
            }
        }
        return screen.ToString();
    }

    private static string Path(Transform t) {
        return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
    }
}
