using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Fails a test after which a script threw: the engine only logs such exceptions.
/// </summary>
public class Test : System.IDisposable
{
    public void Dispose() { Assert.Empty(Motor.hatalar); }
}

/// <summary>
/// Loads scene 0 as the start does, on a clean engine, and takes it to the screen a test needs.
/// </summary>
static class Yardimci
{
    public static void SahneAc(string kultur = "en-US")
    {
        Motor.Sifirla();
        CultureInfo.CurrentUICulture = new CultureInfo(kultur);
        Sahne.Kaydet();
        SceneManager.LoadScene(0);
        Motor.Kare();
    }

    // A later launch: language and story already stored, the intro passed, the start screen open.
    public static void Menu(string karakter = null)
    {
        SahneAc();
        PlayerPrefs.SetInt("ac_dil", 0);
        PlayerPrefs.SetInt("ac_story", 1);
        if (karakter != null) PlayerPrefs.SetString("ac_seciliKarakter", karakter);
        Motor.Bekle(4.6f);
    }

    // The start button tapped: the run is on with the given character.
    public static Oyuncu Kosu(string karakter = "tilki")
    {
        Menu(karakter);
        Bul<BaslangicManager>().oyunaBasla();
        Motor.Bekle(0.1f);
        return Bul<Oyuncu>();
    }

    // The character selection screen open, showing character i.
    public static KarakterSecmeManager Secme(int i = 0)
    {
        Menu();
        Bul<GameManager>().OyunModunuAc(1);
        Motor.Kare();
        Slider s = GameObject.Find("Karakter Kaydırma").GetComponent<Slider>();
        s.value = i;
        KarakterSecmeManager ksm = Bul<KarakterSecmeManager>();
        ksm.gec(s);
        Motor.Kare();
        return ksm;
    }

    // Takes the runner off the road, where nothing touches it.
    public static Oyuncu Yalniz(Oyuncu o)
    {
        o.transform.position += new Vector3(0, 0, 500);
        return o;
    }

    // A box with the given tag where the runner is.
    public static GameObject Kutu(string etiket, Vector3 konum)
    {
        GameObject g = new GameObject(etiket) { tag = etiket };
        g.AddComponent<BoxCollider>();
        g.transform.position = konum;
        return g;
    }

    // The material on a character's body, its second child.
    public static Material Materyal(Transform karakter) { return karakter.GetChild(1).GetComponent<SkinnedMeshRenderer>().material; }

    public static T Bul<T>() where T : Object { return Object.FindObjectOfType<T>(); }
    public static bool Acik(string ad) { return GameObject.Find(ad) != null; }
}
