/*
 * Runs the menu flow on a fresh engine set up by the Yardimci helpers, and checks scene objects by
 * name and PlayerPrefs keys. It covers first launch and intro, a stored language, game modes,
 * pause, hotkeys, then character locking, buying and the start of a run. Motor.Kare advances one
 * frame and Motor.Bekle advances simulated seconds, so each assertion depends on how far time was
 * moved before it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Yardimci;

public class MenuTestleri : Test
{
    [Fact]
    public void Acilis()
    {
        // With no stored language, the tr-TR culture is saved as index 1 in ac_dil after one
        // frame.
        SahneAc("tr-TR");
        Motor.Kare();
        Assert.Equal(1, PlayerPrefs.GetInt("ac_dil"));
        Motor.Bekle(4.55f);
        Assert.Null(GameObject.Find("Giris"));
        Assert.NotNull(GameObject.Find("StoryMode"));
        Assert.Empty(Motor.hatalar);
    }

    [Fact]
    public void Acilis_SonrakiAcilistaDilKalirVeBaslangicEkraniAcilir()
    {
        Menu();
        // Index 3, written after Menu, survives reloading scene 0, and with ac_story already 1 the
        // intro leads to the start screen, not StoryMode.
        PlayerPrefs.SetInt("ac_dil", 3);
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Motor.Bekle(4.6f);
        Assert.Null(GameObject.Find("StoryMode"));
        Assert.NotNull(GameObject.Find("Başlangıç Ekranı"));
        Assert.Equal(3, PlayerPrefs.GetInt("ac_dil"));
    }

    [Fact]
    public void OyunModlari()
    {
        SahneAc();
        Motor.Bekle(4.6f);
        GameManager gm = Bul<GameManager>();
        gm.OyunModunuAc(0);
        Motor.Kare();
        Assert.Null(GameObject.Find("StoryMode"));
        Assert.Equal(1, PlayerPrefs.GetInt("ac_story"));
        // No frame runs first: opening mode 1 shows character selection and removes the start
        // camera and screen within the call.
        gm.OyunModunuAc(1);
        Assert.NotNull(GameObject.Find("Karakter Seçme Ekranı"));
        Assert.Null(GameObject.Find("BaslangicKamerasi"));
        Assert.Null(GameObject.Find("Başlangıç Ekranı"));
    }

    [Fact]
    public void Duraklatma()
    {
        Oyuncu o = Kosu();
        // duraklatFN toggles. The first call sets timeScale to 0, so a simulated second leaves the
        // runner in place; the second call resumes and one frame moves it.
        Bul<GameManager>().duraklatFN();
        Vector3 konum = o.transform.position;
        Motor.Bekle(1);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(konum, o.transform.position);
        Bul<GameManager>().duraklatFN();
        Motor.Kare();
        Assert.NotEqual(konum, o.transform.position);
    }

    [Fact]
    public void Tuslar()
    {
        Menu();
        Input.basiliTuslar.Add(KeyCode.K);
        Motor.Kare();
        Input.basiliTuslar.Clear();
        Assert.Empty(Motor.hatalar);
        // K held for one frame writes a PNG to the working directory, which is deleted so a later
        // GetFiles(...)[0] can't pick it up. Bytes 16 to 19 are the big-endian PNG IHDR width,
        // expected to be 320 * 7 = 2240.
        string dosya = Directory.GetFiles(".", "*.png")[0];
        byte[] png = File.ReadAllBytes(dosya);
        File.Delete(dosya);
        Assert.Equal(320 * 7, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
        // Delete clears the stored preferences, ac_dil included.
        Input.basiliTuslar.Add(KeyCode.Delete);
        Motor.Kare();
        Assert.False(PlayerPrefs.HasKey("ac_dil"));
    }
}

public class KarakterTestleri : Test
{
    /// <summary>
    /// Reads the emission colour of the player's body material; in these tests white goes with an
    /// unlocked character and black with a locked one.
    /// </summary>
    static Color Isik()
    {
        return Materyal(GameObject.FindWithTag("Player").transform).GetColor("_EmissionColor");
    }

    [Fact]
    public void KarakterSecme()
    {
        KarakterSecmeManager ksm = Secme(0);
        // maxValue 7 gives eight slider positions, 0 to 7.
        Assert.Equal(7, GameObject.Find("Karakter Kaydırma").GetComponent<Slider>().maxValue);
        Assert.False(Acik("Kilit"));
        Assert.Equal(Color.white, Isik());
        ksm = Secme(1);
        Assert.True(Acik("Kilit") && Acik("SatinAl"));
        Assert.False(Acik("superPower"));
        Assert.Equal(Color.black, Isik());
        ksm = Secme(7);
        Assert.True(Acik("Kilit") && Acik("SadeceKutuda"));
        Assert.False(Acik("SatinAl"));
        // Backing out of a locked character leaves no Fake-tagged object; backing out of character
        // 0 stores it as tilki in ac_seciliKarakter.
        ksm.geriDon();
        Motor.Kare();
        Assert.True(Acik("Başlangıç Ekranı") && GameObject.FindWithTag("Fake") == null);
        ksm = Secme(0);
        ksm.geriDon();
        Motor.Kare();
        Assert.Equal("tilki", PlayerPrefs.GetString("ac_seciliKarakter"));
        Assert.True(Acik("Başlangıç Ekranı"));
    }

    [Fact]
    public void KarakterSecme_RastgeleSecimAciklardanYapilir()
    {
        Menu();
        PlayerPrefs.SetString("ac_acikKarakterler", "ayi");
        Bul<GameManager>().OyunModunuAc(1);
        Motor.Kare();
        Bul<KarakterSecmeManager>().randomSec();
        Motor.Kare();
        Assert.Equal("ayi", GameObject.FindWithTag("Player").transform.GetChild(0).name);
    }

    [Fact]
    public void KarakterSatinAlma()
    {
        KarakterSecmeManager ksm = Secme(1);
        // Before odenir is set, the purchase leaves the unlocked list as tilki. Once it is set,
        // kurt is appended after a comma and character 1 shows white with no lock or buy button.
        ksm.satinAl();
        Assert.Equal("tilki", PlayerPrefs.GetString("ac_acikKarakterler"));
        UnityEngine.Purchasing.UnityPurchasing.odenir = true;
        ksm.satinAl();
        Assert.Equal("tilki,kurt", PlayerPrefs.GetString("ac_acikKarakterler"));
        Assert.False(Acik("Kilit") || Acik("SatinAl"));
        Assert.Equal(Color.white, Isik());
    }

    [Fact]
    public void KosuyaBaslama()
    {
        Menu();
        Motor.Kare();
        GameObject oyuncu = GameObject.FindWithTag("Player");
        Assert.Equal("tilki", oyuncu.transform.GetChild(0).name);
        Assert.Equal(GameObject.Find("spawnPoint").transform.position, oyuncu.transform.position);
        Assert.Null(oyuncu.transform.Find("superPower"));
        // One frame after oyunaBasla every menu screen and the start camera are gone, and gravity,
        // the collider and the Oyuncu script are on.
        Bul<BaslangicManager>().oyunaBasla();
        Motor.Kare();
        Assert.False(Acik("BaslangicKamerasi") || Acik("Başlangıç Ekranı") || Acik("Karakter Seçme Ekranı"));
        Assert.True(Acik("OyunEkrani"));
        Assert.True(oyuncu.GetComponent<Rigidbody>().useGravity && oyuncu.GetComponent<BoxCollider>().enabled && oyuncu.GetComponent<Oyuncu>().enabled);
    }
}
