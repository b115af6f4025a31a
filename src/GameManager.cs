/*
 * Picks a stored language code from the system language on first run and reloads scene 0. It then
 * waits 4.5 real seconds, removes the "Giris" object, and shows either StoryMode or OyunMode
 * depending on the "ac_story" preference. OyunModunuAc switches OyunMode between its start screen
 * and its character selection screen. oyuncuyuAyarla enables the player's loader, destroys both
 * screens and shows OyunEkrani. The serialized objects must be assigned, and the named children
 * under "Arayüzler" must exist, because every Find result is used without a check.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System;

public class GameManager : MonoBehaviour
{
    [SerializeField]
    private GameObject StoryMode, OyunMode,OyunEkrani;
    public List<Transform> karakterler = new List<Transform>();
    private bool denemeKilit = true;
    private void Start()
    {
        // This runs only while no language is stored; after the key is written, scene 0 is
        // reloaded and the next Start skips the block.
        if (!PlayerPrefs.HasKey("ac_dil"))
        {
            // The enum is compared by its name, and any language other than the three listed
            // stores 0.
            switch (Application.systemLanguage.ToString())
            {
                case "Turkish":
                    PlayerPrefs.SetInt("ac_dil", 1);
                    break;
                case "Portuguese":
                    PlayerPrefs.SetInt("ac_dil", 2);
                    break;
                case "Ukrainian":
                    PlayerPrefs.SetInt("ac_dil", 3);
                    break;
                default:
                    PlayerPrefs.SetInt("ac_dil", 0);
                    break;
                    
            }
            SceneManager.LoadScene(0);
        }
                
        StartCoroutine(modYukleyici());
    }
    public void duraklatFN()
    {
        // Only an exact 1 becomes 0; any other scale, for example 0.5 or 0, becomes 1.
        Time.timeScale = Time.timeScale == 1 ? 0 : 1;
    }
    public void oyuncuyuAyarla()
    {
        // Requires a "Player"-tagged object with a "Yukleyici" child that holds a
        // BilesenYukleyici.
        GameObject oyuncu = GameObject.FindWithTag("Player");
        oyuncu.transform.Find("Yukleyici").GetComponent<BilesenYukleyici>().enabled = true;
        Destroy(OyunMode.transform.Find("Arayüzler").Find("Karakter Seçme Ekranı").gameObject);
        Destroy(OyunMode.transform.Find("Arayüzler").Find("Başlangıç Ekranı").gameObject);
        OyunEkrani.SetActive(true);
    }
    IEnumerator modYukleyici()
    {
        // The delay is in real time, so it still elapses while timeScale is 0.
        yield return new WaitForSecondsRealtime(4.5f);
        Destroy(GameObject.Find("Giris"));
        // GetInt returns 0 when the key is absent, so a first launch shows the story.
        if (PlayerPrefs.GetInt("ac_story") == 0)
        {
            StoryMode.SetActive(true);
            OyunMode.SetActive(false);
        }
        else
        {
            Destroy(StoryMode);
            OyunModunuAc(0);
        }
        
    }
    public void OyunModunuAc(int param)
    {
        // Leaving the story marks it as read, so later launches open the start screen.
        if (StoryMode)
        {
            Destroy(StoryMode);
            PlayerPrefs.SetInt("ac_story", 1);
        }
        OyunMode.SetActive(true);
        // A param of 1 opens character selection and hides "BaslangicKamerasi", which
        // GameObject.Find reaches only while that object is active; any other value shows the
        // start screen.
        if (param == 1)
        {
            OyunMode.transform.Find("Arayüzler").Find("Karakter Seçme Ekranı").gameObject.SetActive(true);
            GameObject.Find("BaslangicKamerasi").SetActive(false);
            OyunMode.transform.Find("Arayüzler").Find("Başlangıç Ekranı").gameObject.SetActive(false);
        }
        else
        {
            OyunMode.transform.Find("Arayüzler").Find("Başlangıç Ekranı").gameObject.SetActive(true);
            OyunMode.transform.Find("Arayüzler").Find("Karakter Seçme Ekranı").gameObject.SetActive(false);
        }
        
    }
    private void Update()
    {
        // GetKey stays true on every frame the key is held, so each action repeats once per frame.
        if (Input.GetKey(KeyCode.Delete))
        {
            PlayerPrefs.DeleteAll();
        }
        if(Input.GetKey(KeyCode.K))
        {
            // The file name is the current millisecond count, 0 to 999, and the 7 is the supersize
            // factor.
            ScreenCapture.CaptureScreenshot(DateTime.Now.Millisecond.ToString() + ".png", 7);
        }
    }

}
