/*
 * Checks the game-over screen after a run: score and record, which buttons show, the gift and
 * video coin bonus, rating links, the character experiment, screenshot sharing, market, settings
 * and language. Each test starts with Kosu and ends through Bitir. Several tests set fields on
 * engine classes, such as Application.platform or Advertisement.sonuc, to pick a branch before
 * calling a button handler.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static Yardimci;

public class SonucTestleri : Test
{
    // The run ends with the given score and coins; the game-over screen is up.
    static OyunBittiYardimcisi Bitir(int skor, int coin)
    {
        // Coins and score are stored before OyunuBitir so the screen shown on the next frame
        // displays them.
        PlayerPrefs.SetInt("coinAlmightyCorsy", coin);
        Bul<HaritaManager>().skor = skor;
        Bul<Oyun>().OyunuBitir();
        Motor.Kare();
        return Bul<OyunBittiYardimcisi>();
    }

    static string Etiket(OyunBittiYardimcisi e, string ad) { return e.transform.Find(ad).GetComponent<TextMeshProUGUI>().text; }

    [Fact]
    public void Sonuclar()
    {
        Kosu();
        OyunBittiYardimcisi e = Bitir(7, 150);
        Assert.Equal(7, PlayerPrefs.GetInt("highSkoruAC"));
        Assert.True(Acik("highScore") && Acik("Deney Yap") && Acik("RateUs"));
        Assert.Equal("7", Etiket(e, "skorT"));
        Assert.Equal("Coins: 150", Etiket(e, "dnaL"));
    }

    [Fact]
    public void Sonuclar_RekorYoksaVe149CoindaGizler()
    {
        Kosu();
        PlayerPrefs.SetInt("highSkoruAC", 9);
        PlayerPrefs.SetInt("acOylandi", 1);
        // A lower score keeps the stored record of 9. 149 coins, one short of the 150 that showed
        // Deney Yap in Sonuclar, hides that button, and acOylandi 1 hides RateUs.
        Bitir(7, 149);
        Motor.Kare();
        Assert.Equal(9, PlayerPrefs.GetInt("highSkoruAC"));
        Assert.False(Acik("highScore") || Acik("Deney Yap") || Acik("RateUs"));
    }

    [Fact]
    public void HediyeVeVideo()
    {
        Kosu();
        OyunBittiYardimcisi e = Bitir(1, 0);
        Assert.False(Acik("DNACoklaWVideo"));
        Transform hediye = GameObject.Find("Hediye").transform;
        // From a balance of 0 the gift adds 60 to 156 coins and disables its button; 1.55 seconds
        // later the animation label shows that amount.
        e.DNACoklayici(hediye);
        int coin = PlayerPrefs.GetInt("coinAlmightyCorsy");
        Assert.InRange(coin, 60, 156);
        Assert.False(hediye.GetComponent<Button>().enabled);
        Motor.Bekle(1.55f);
        Assert.Equal("+ " + coin, e.transform.Find("CoklamaAnimasyonu").Find("artiCoin").GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void HediyeVeVideo_HediyeHazirDegilseReklamIzlenir()
    {
        Kosu();
        // A gift taken just now hides Hediye. The video button then pays the same range, while a
        // Skipped ad shows reklamYuklenmedi instead.
        PlayerPrefs.SetString("sonHediyeAC", DateTime.Now.ToString());
        OyunBittiYardimcisi e = Bitir(1, 0);
        Assert.False(Acik("Hediye"));
        e.DNACoklayici(GameObject.Find("DNACoklaWVideo").transform);
        Assert.InRange(PlayerPrefs.GetInt("coinAlmightyCorsy"), 60, 156);
        Advertisement.sonuc = ShowResult.Skipped;
        e.DNACoklayici(GameObject.Find("DNACoklaWVideo").transform);
        Assert.True(Acik("reklamYuklenmedi"));
    }

    [Fact]
    public void Oylama()
    {
        Kosu();
        OyunBittiYardimcisi e = Bitir(1, 0);
        // On the default platform nothing is opened; Android and iPhone get their own store
        // schemes, and acOylandi becomes 1.
        e.rateUsBT();
        Assert.Null(Application.sonAdres);
        Application.platform = RuntimePlatform.Android;
        e.rateUsBT();
        Assert.StartsWith("market://", Application.sonAdres);
        Application.platform = RuntimePlatform.IPhonePlayer;
        e.rateUsBT();
        Assert.StartsWith("itms-apps://", Application.sonAdres);
        Assert.Equal(1, PlayerPrefs.GetInt("acOylandi"));
    }

    [Fact]
    public void YeniKarakterDeneyi()
    {
        Kosu();
        OyunBittiYardimcisi e = Bitir(1, 200);
        Button buton = GameObject.Find("Deney Yap").GetComponent<Button>();
        // 200 coins leave 50, so the experiment costs 150.
        e.DeneyYap(buton);
        Assert.Equal(50, PlayerPrefs.GetInt("coinAlmightyCorsy"));
        Assert.False(buton.enabled);
        Assert.True(Acik("yeniKarakter"));
    }

    [Fact]
    public void Paylasma()
    {
        Kosu();
        // The file appears only after a frame. Bytes 1 to 3 are the PNG signature text and bytes
        // 16 to 19 the big-endian IHDR width, 320.
        Bitir(1, 0).Paylas();
        Motor.Kare();
        string dosya = Path.Combine(Application.temporaryCachePath, "shared img.png");
        Assert.Equal(dosya, NativeShare.sonDosya);
        byte[] png = File.ReadAllBytes(dosya);
        Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(png, 1, 3));
        Assert.Equal(320, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
    }

    [Fact]
    public void DigerButonlar()
    {
        Kosu();
        PlayerPrefs.SetString("ac_acikKarakterler", "tilki,kurt");
        QualitySettings.SetQualityLevel(2, true);
        OyunBittiYardimcisi e = Bitir(1, 0);
        // Market buttons are disabled for unlocked characters and enabled for locked ones.
        e.MarketiAc();
        Assert.False(GameObject.Find("kurt").GetComponent<Button>().enabled);
        Assert.True(GameObject.Find("ayi").GetComponent<Button>().enabled);
        e.AyarlariAc();
        Slider grafik = GameObject.Find("Grafik").GetComponent<Slider>();
        Assert.Equal(2, grafik.value);
        Slider ses = GameObject.Find("Ses").GetComponent<Slider>();
        grafik.value = 4;
        ses.value = 0.4f;
        // The handlers apply the slider values to QualitySettings and AudioListener.volume.
        e.GrafikAyarDegistir(grafik);
        e.SesAyarDegistir(ses);
        Assert.Equal((4, 0.4f), (QualitySettings.GetQualityLevel(), AudioListener.volume));
        e.DeleteAllData();
        Assert.False(PlayerPrefs.HasKey("ac_dil"));
        // ReadStory resets ac_story to 0 and, after a frame, brings back the intro Giris in place
        // of OyunEkrani.
        e.ReadStory();
        Assert.Equal(0, PlayerPrefs.GetInt("ac_story"));
        Motor.Kare();
        Assert.True(Acik("Giris") && !Acik("OyunEkrani"));
    }

    [Fact]
    public void Dil()
    {
        Kosu();
        OyunBittiYardimcisi e = Bitir(1, 420);
        TextMeshPro etiket = new GameObject("etiket").AddComponent<TextMeshPro>();
        // A DilDuzenleyici added after the screen still follows a switch. From index 0 it shows
        // sozluk[1], and the coin label changes from Coins to Para.
        etiket.gameObject.AddComponent<DilDuzenleyici>().sozluk = new[] { "a", "b", "c", "d" };
        e.DilDegistir();
        Assert.Equal("b", etiket.text);
        Assert.Equal("Para: 420", Etiket(e, "dnaL"));
        e.DilDegistir();
        // Four switches in all return the index to 0 and the label to a.
        e.DilDegistir();
        e.DilDegistir();
        Assert.Equal(0, PlayerPrefs.GetInt("ac_dil"));
        Assert.Equal("a", etiket.text);
    }
}
