// The host's part of each scene. In Unity the scenes create the objects, attach the scripts, set
// their fields and wire the buttons; here each scene is built in code when the stand-in loads it.
// Art is a blank placeholder: a Sprite with a name.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
    // Build order: BHV_BackButton's cases rest on these indexes.
    public static readonly string[] order = {
        "SplashScreen", "MainMenu0", "MainMenu1", "InfoLv1", "InfoLv2", "InfoLv3",
        "Informasi", "Level1", "Level2", "Level3", "Akhir"
    };

    private static readonly Sprite benar = new Sprite("benar"), salah = new Sprite("salah");
    private static readonly Sprite waktuHabis = new Sprite("waktu habis"), kalah = new Sprite("kalah");

    // A fresh run of the game, from scene 0.
    public static void Start() {
        Host.Start(order, Build);
    }

    private static void Build(string name) {
        switch (name) {
            case "SplashScreen":
                BuildSplashScreen();
                break;
            case "Level1":
            case "Level2":
                BuildLevel(name);
                break;
            case "Level3":
                BuildLevel3();
                break;
            default:
                BuildMenu(name);
                break;
        }
    }

    private static GameObject Make(string name, Transform parent = null) {
        GameObject o = new GameObject(name);
        if (parent != null) {
            o.transform.parent = parent;
        }
        return o;
    }

    private static void MakeButton(string name, Action onClick) {
        Make(name).AddComponent<Button>().onClick = onClick;
    }

    private static List<Sprite> Art(params string[] names) {
        return new List<Sprite>(Array.ConvertAll(names, n => new Sprite(n)));
    }

    private static void BuildSplashScreen() {
        Make("Ads").AddComponent<BHV_Ads>();
        GameObject suara = Make("SuaradanButton");
        suara.AddComponent<AudioSource>();
        suara.AddComponent<BHV_Suara>();
        Make("SplashScreen").AddComponent<SplashScreen>();
    }

    private static void BuildMenu(string name) {
        UI_LevelManager manager = Make("LevelManager").AddComponent<UI_LevelManager>();
        Make("BackButton").AddComponent<BHV_BackButton>();
        switch (name) {
            case "MainMenu0":
                MakeButton("Button_Main", manager.loadLevelSelect);
                MakeButton("Button_Informasi", manager.loadInformasi);
                MakeButton("Button_Keluar", manager.exit);
                GameObject suara = Make("Button_Suara");
                suara.AddComponent<Image>();
                UI_ButtonSuara buttonSuara = suara.AddComponent<UI_ButtonSuara>();
                buttonSuara.img1 = new Sprite("suara nyala");
                buttonSuara.img2 = new Sprite("suara mati");
                suara.AddComponent<Button>().onClick = buttonSuara.SwitchImage;
                break;
            case "MainMenu1":
                MakeButton("Button_lv1", manager.loadInfoLevel1);
                MakeButton("Button_lv2", manager.loadInfoLevel2);
                MakeButton("Button_lv3", manager.loadInfoLevel3);
                MakeButton("Button_Kembali", manager.loadMainMenu);
                break;
            case "InfoLv1":
            case "InfoLv2":
            case "InfoLv3":
                Action[] levels = { manager.loadLevel1, manager.loadLevel2, manager.loadLevel3 };
                MakeButton("Button_Mulai", levels[Array.IndexOf(order, name) - 3]);
                MakeButton("Button_Kembali", manager.loadLevelSelect);
                break;
            default:
                MakeButton("Button_Kembali", manager.loadMainMenu);
                break;
        }
    }

    // The root object of a level: its background Image and its questions.
    private static GameObject MakeLevelRoot(string name) {
        Make("BackButton").AddComponent<BHV_BackButton>();
        GameObject root = Make(name);
        root.AddComponent<Image>();
        string file = Path.Combine(AppContext.BaseDirectory, "Soal", name + ".txt");
        root.AddComponent<BHV_ManagerSoal>().srcFile = new TextAsset(File.ReadAllText(file));
        return root;
    }

    private static void BuildLevel(string name) {
        GameObject root = MakeLevelRoot(name);
        if (name == "Level1") {
            BHV_Level1 level = root.AddComponent<BHV_Level1>();
            level.arrBackground = Art("latar 1", "latar 2");
            level.arrGbrMaman = Art("maman 1", "maman 2");
        } else {
            BHV_Level2 level = root.AddComponent<BHV_Level2>();
            level.arrBackground = Art("latar 1", "latar 2");
            level.arrGbrMaman = Art("maman 1", "maman 2");
        }
        Make("Image_Maman", root.transform).AddComponent<Image>();
        Transform label = Make("Label_Soal", root.transform).transform;
        Make("Text", label).AddComponent<Text>();
        if (name == "Level2") {
            Make("UI_Waktu", label).AddComponent<Text>().text = "10";
        }
        for (int i = 1; i <= 4; i++) {
            GameObject button = Make("Button_Jawaban" + i, root.transform);
            BHV_Jawab jawab = button.AddComponent<BHV_Jawab>();
            jawab.Img = new List<Sprite> { benar, salah };
            button.AddComponent<Button>().onClick = jawab.Jawab;
            Make("Text", button.transform).AddComponent<Text>();
        }
        GameObject overlay = Make("Image_OverlayBenerSalah", root.transform);
        overlay.AddComponent<Image>();
        if (name == "Level2") {
            overlay.AddComponent<UI_BenerSalah>().Img = new List<Sprite> { benar, salah, waktuHabis };
        }
    }

    private static void BuildLevel3() {
        GameObject root = MakeLevelRoot("Level3");
        BHV_Level3 level = root.AddComponent<BHV_Level3>();
        level.arrBackground = Art("latar 1", "latar 2");
        level.arrGbrWayang = Art("wayang 1", "wayang 2");
        level.arrBoxSoal = Art("kotak soal 1", "kotak soal 2");
        GameObject label = Make("Label_Soal", root.transform);
        label.AddComponent<Image>();
        Make("Text", label.transform).AddComponent<Text>();
        GameObject input = Make("InputField", root.transform);
        input.AddComponent<InputField>();
        Make("Placeholder", input.transform).AddComponent<Text>();
        Make("UI_Submit", root.transform).AddComponent<Button>().onClick = level.submit;
        Make("Image_Wayang", root.transform).AddComponent<Image>();
        GameObject overlay = Make("Image_OverlayBenerSalah", root.transform);
        overlay.AddComponent<Image>();
        overlay.AddComponent<UI_BenerSalah>().Img = new List<Sprite> { benar, salah, waktuHabis, kalah };
    }
}
