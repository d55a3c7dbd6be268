// Plays the game's jobs through the example's scenes and commands and the stand-in's frame loop.
// The engine is static, so the tests run one at a time (one class), each from a fresh PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class GameTests {
    public GameTests() {
        PlayerPrefs.DeleteAll();
        Scenes.Start();
    }

    private static void Play(params string[] commands) {
        foreach (string command in commands) {
            Assert.Null(Program.Command(command));
        }
    }

    private static void Go(string command, string scene) {
        Play(command);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    private static void Open(string scene) {
        Application.LoadLevel(scene);
        Host.Frame();
    }

    private static T Part<T>(string name) {
        return GameObject.Find(name).GetComponent<T>();
    }

    private static Text TextOf(string name) {
        return GameObject.Find(name).transform.Find("Text").GetComponent<Text>();
    }

    // The click on the answer button tagged Benar (right) or Salah (wrong).
    private static string Answer(string tag) {
        for (int i = 1; ; i++) {
            if (GameObject.Find("Button_Jawaban" + i).tag == tag) {
                return "click Button_Jawaban" + i;
            }
        }
    }

    private static void AssertOverlay(string sprite) {
        Image overlay = Part<Image>("Image_OverlayBenerSalah");
        Assert.True(overlay.enabled);
        Assert.Equal(sprite, overlay.sprite.name);
    }

    [Fact]
    public void SplashShowsAnAdThenOpensTheMainMenu() {
        Play("wait 1.4");
        Assert.Equal("SplashScreen", Application.loadedLevelName);
        Assert.Equal(0, Advertisement.shown);
        Play("wait 0.1");
        Assert.Equal("MainMenu0", Application.loadedLevelName);
        Assert.Equal(1, Advertisement.shown);
    }

    [Fact]
    public void MenuButtonsOpenTheirScenesAndKeluarQuits() {
        Play("wait 1.5");
        Go("click Button_Informasi", "Informasi");
        Go("click Button_Kembali", "MainMenu0");
        Go("click Button_Main", "MainMenu1");
        Go("click Button_lv1", "InfoLv1");
        Go("click Button_Kembali", "MainMenu1");
        Go("click Button_Kembali", "MainMenu0");
        Assert.NotNull(Program.Command("click Button_lv1"));
        Assert.False(Host.quit);
        Play("click Button_Keluar");
        Assert.True(Host.quit);
    }

    [Fact]
    public void LevelSelectOpensOnlyUnlockedLevels() {
        Play("wait 1.5", "click Button_Main", "click Button_lv2", "click Button_lv3");
        Assert.Equal("MainMenu1", Application.loadedLevelName);
        Assert.False(Part<Button>("Button_lv2").interactable);
        Assert.False(Part<Button>("Button_lv3").interactable);
        PlayerPrefs.SetInt("UnlockedLevels", 2);
        Play("click Button_Kembali", "click Button_Main");
        Assert.True(Part<Button>("Button_lv2").interactable);
        Assert.False(Part<Button>("Button_lv3").interactable);
        PlayerPrefs.SetInt("UnlockedLevels", 3);
        Play("click Button_Kembali", "click Button_Main");
        Assert.True(Part<Button>("Button_lv3").interactable);
    }

    [Fact]
    public void MusicSwitchHoldsAcrossScenesAndRuns() {
        Play("wait 1.5");
        AudioSource music = Part<AudioSource>("SuaradanButton");
        Assert.True(music.isPlaying);
        Play("click Button_Suara");
        Assert.False(music.isPlaying);
        Assert.Equal("suara mati", Part<Image>("Button_Suara").sprite.name);
        Play("click Button_Suara");
        Assert.True(music.isPlaying);
        Assert.Equal("suara nyala", Part<Image>("Button_Suara").sprite.name);
        Play("click Button_Suara", "click Button_Main");
        Assert.Same(music, Part<AudioSource>("SuaradanButton"));
        Play("click Button_Kembali");
        Assert.False(music.isPlaying);
        Assert.Equal("suara mati", Part<Image>("Button_Suara").sprite.name);
        Play("click Button_Keluar");
        Scenes.Start();
        Play("wait 1.5");
        Assert.False(Part<AudioSource>("SuaradanButton").isPlaying);
        Assert.Equal("suara mati", Part<Image>("Button_Suara").sprite.name);
    }

    [Theory]
    [InlineData("MainMenu0", "MainMenu0")]
    [InlineData("MainMenu1", "MainMenu0")]
    [InlineData("InfoLv1", "InfoLv1")]
    [InlineData("Informasi", "MainMenu0")]
    [InlineData("Level1", "MainMenu1")]
    [InlineData("Level2", "MainMenu1")]
    [InlineData("Level3", "MainMenu1")]
    [InlineData("Akhir", "MainMenu0")]
    public void EscapeGoesBackOrQuitsOnTheMainMenu(string scene, string back) {
        Open(scene);
        Go("escape", back);
        Assert.Equal(scene == "MainMenu0", Host.quit);
    }

    [Theory]
    [InlineData("Level1", 10)]
    [InlineData("Level2", 10)]
    [InlineData("Level3", 11)]
    public void QuestionFileLoadsEveryQuestionShuffled(string level, int count) {
        Open(level);
        List<konten> paket = Part<BHV_ManagerSoal>(level).paket;
        string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Soal", level + ".txt"));
        List<string> inFile = lines.Where((line, i) => i % 5 == 0).ToList();
        List<string> loaded = paket.Select(k => k.Soal).ToList();
        Assert.Equal(count, paket.Count);
        Assert.NotEqual(inFile, loaded);
        Assert.Equal(inFile.OrderBy(s => s), loaded.OrderBy(s => s));
        foreach (konten k in paket) {
            Assert.DoesNotContain("", new[] { k.Soal, k.jawabanBenar, k.jawabanSalah1, k.jawabanSalah2, k.jawabanSalah3 });
            Assert.True(level != "Level3" || !k.jawabanBenar.Contains(' '));
        }
        // Each place, each sprite and each order can come up: the file's last question last too.
        bool lastQuestionLast = false, secondBackground = false, rightOnFourth = level == "Level3";
        for (int run = 0; run < 200; run++) {
            Open(level);
            lastQuestionLast |= Part<BHV_ManagerSoal>(level).paket[count - 1].Soal == inFile[count - 1];
            secondBackground |= Part<Image>(level).sprite.name == "latar 2";
            rightOnFourth = rightOnFourth || Answer("Benar") == "click Button_Jawaban4";
        }
        Assert.True(lastQuestionLast);
        Assert.True(secondBackground);
        Assert.True(rightOnFourth);
    }

    [Fact]
    public void Level1TenRightAnswersUnlockLevel2() {
        Play("wait 1.5", "click Button_Main", "click Button_lv1");
        Go("click Button_Mulai", "Level1");
        List<konten> paket = Part<BHV_ManagerSoal>("Level1").paket;
        HashSet<string> places = new HashSet<string>();
        for (int i = 0; i < 10; i++) {
            Assert.Equal(paket[i].Soal, TextOf("Label_Soal").text);
            string right = Answer("Benar");
            Assert.Equal(paket[i].jawabanBenar, TextOf(right.Substring(6)).text);
            string[] shown = Enumerable.Range(1, 4).Select(n => TextOf("Button_Jawaban" + n).text).OrderBy(s => s).ToArray();
            Assert.Equal(new[] { paket[i].jawabanBenar, paket[i].jawabanSalah1, paket[i].jawabanSalah2, paket[i].jawabanSalah3 }.OrderBy(s => s), shown);
            places.Add(right);
            Play(right);
            AssertOverlay("benar");
            Assert.False(Part<Button>("Button_Jawaban1").interactable);
            Play("wait 2");
        }
        Assert.True(places.Count > 1);
        Assert.Equal("MainMenu1", Application.loadedLevelName);
        Assert.True(Part<Button>("Button_lv2").interactable);
        Scenes.Start();
        Play("wait 1.5", "click Button_Main");
        Assert.True(Part<Button>("Button_lv2").interactable);
    }

    [Fact]
    public void WrongAnswerShowsSalahThenLevelSelect() {
        Open("Level1");
        Play(Answer("Salah"));
        AssertOverlay("salah");
        Play("wait 2");
        Assert.Equal("MainMenu1", Application.loadedLevelName);
        Assert.False(Part<Button>("Button_lv2").interactable);
    }

    [Fact]
    public void Level2ClockStopsOnEachAnswerAndWinUnlocksLevel3() {
        PlayerPrefs.SetInt("UnlockedLevels", 2);
        Play("wait 1.5", "click Button_Main", "click Button_lv2");
        Go("click Button_Mulai", "Level2");
        Text clock = GameObject.Find("Label_Soal").transform.Find("UI_Waktu").GetComponent<Text>();
        Play("wait 2");
        Assert.Equal("9", clock.text);
        for (int i = 0; i < 10; i++) {
            Play(Answer("Benar"));
            Assert.Equal("10", clock.text);
            AssertOverlay("benar");
            Play("wait 2");
        }
        Assert.Equal("MainMenu1", Application.loadedLevelName);
        Assert.True(Part<Button>("Button_lv3").interactable);
    }

    [Fact]
    public void Level2TimeOutShowsWaktuHabisThenLevelSelect() {
        Open("Level2");
        Play("wait 11");
        AssertOverlay("waktu habis");
        Assert.False(Part<Button>("Button_Jawaban1").interactable);
        Play("wait 3");
        Assert.Equal("MainMenu1", Application.loadedLevelName);
    }

    [Fact]
    public void Level3ElevenTypedAnswersOpenAkhir() {
        PlayerPrefs.SetInt("UnlockedLevels", 3);
        Play("wait 1.5", "click Button_Main", "click Button_lv3");
        Go("click Button_Mulai", "Level3");
        List<konten> paket = Part<BHV_ManagerSoal>("Level3").paket;
        for (int i = 0; i < 11; i++) {
            string answer = paket[i].jawabanBenar;
            Assert.Equal(paket[i].Soal, TextOf("Label_Soal").text);
            Assert.Equal(string.Concat(Enumerable.Repeat("_ ", answer.Length)), GameObject.Find("Placeholder").GetComponent<Text>().text);
            Play("type " + answer.ToLower(), "click UI_Submit");
            AssertOverlay("benar");
            Play("wait 2");
        }
        Assert.Equal("Akhir", Application.loadedLevelName);
        Go("click Button_Kembali", "MainMenu0");
    }

    [Fact]
    public void Level3WrongOrEmptyAnswersCostThreeLivesThenKalah() {
        Open("Level3");
        Play("type salah", "click UI_Submit");
        AssertOverlay("salah");
        Assert.NotNull(Program.Command("type x"));
        Play("wait 2.5");
        Assert.Equal(2, Part<BHV_Level3>("Level3").nyawa);
        Play("click UI_Submit", "wait 2.5");
        Assert.Equal(1, Part<BHV_Level3>("Level3").nyawa);
        Play("type salah", "click UI_Submit");
        AssertOverlay("kalah");
        Play("wait 2.5");
        Assert.Equal("MainMenu0", Application.loadedLevelName);
    }
}
