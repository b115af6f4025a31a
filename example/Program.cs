/*
 * Runs one round of the game without a display, playing the player's part in three stages counted
 * by adim. After loading scene 0 it steps frames until 180 game seconds pass or the game-over
 * screen appears, printing the screen name, health, score and coins once a second. It then prints
 * the final score and whether a record was set, and exits with 1 if Motor.hatalar holds any entry.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

// The engine's part: loads scene 0, runs the frames at a fixed step and delivers the taps that the
// scene's buttons would, then prints what the screens show once a game second.
Sahne.Kaydet();
SceneManager.LoadScene(0);
int adim = 0;
float oyunBasi = 0, sonYazim = -1;
while (Time.time < 180 && Ekran() != "oyun bitti")
{
    Motor.Kare();
    string ekran = Ekran();
    // adim moves on only when the expected screen is found, so each tap happens once and in order:
    // open game mode from the story screen, start the round, then use the power two game seconds
    // after the start.
    if (adim == 0 && ekran == "hikaye") { UnityEngine.Object.FindObjectOfType<GameManager>().OyunModunuAc(0); adim++; }
    else if (adim == 1 && ekran == "baslangic") { UnityEngine.Object.FindObjectOfType<BaslangicManager>().oyunaBasla(); adim++; oyunBasi = Time.time; }
    else if (adim == 2 && Time.time >= oyunBasi + 2) { UnityEngine.Object.FindObjectOfType<Oyun>().superYetenekKullan(); adim++; }
    if (Time.time >= sonYazim + 1)
    {
        // Flooring keeps the prints on whole seconds: a frame at 3.02 s prints as 3, and the next
        // print waits until 4.
        sonYazim = Mathf.FloorToInt(Time.time);
        Console.WriteLine($"{sonYazim,4} s  {ekran,-12} can {Deger("canT")}  skor {Deger("skorT")}  coin {PlayerPrefs.GetInt("coinAlmightyCorsy")}");
    }
}
Motor.Kare();
GameObject bitti = GameObject.Find("OyunBittiEkrani");
if (bitti)
    Console.WriteLine($"Oyun bitti: skor {bitti.transform.Find("skorT").GetComponent<TextMeshProUGUI>().text}, yeni rekor: {(bitti.transform.Find("highScore").gameObject.activeSelf ? "evet" : "hayir")}");
else
    Console.WriteLine("180 s doldu, kosu suruyor");
// Exit code 0 means Motor recorded no errors during the run; any recorded error gives 1.
return Motor.hatalar.Count == 0 ? 0 : 1;

static string Ekran()
{
    // The names are checked in this order and the first active match wins, so the game-over
    // screen, a child of OyunEkrani, is reported before the game screen.
    foreach (var (ad, ekran) in new[] { ("OyunBittiEkrani", "oyun bitti"), ("OyunEkrani", "oyun"), ("Başlangıç Ekranı", "baslangic"), ("Karakter Seçme Ekranı", "karakter secme"), ("StoryMode", "hikaye"), ("Giris", "giris") })
        if (GameObject.Find(ad)) return ekran;
    return "-";
}

static string Deger(string ad)
{
    GameObject g = GameObject.Find(ad);
    // A missing or inactive object reads as a dash instead of its text.
    return g ? g.GetComponent<Text>().text : "-";
}
