/*
 * Checks the runner and its super abilities: steady running and steering, health and game over,
 * damage and coins, each character's power picked by the name given to Kosu, and the camera shake
 * after an explosion. Tests start a run, fire the power through Oyun.superYetenekKullan, step time
 * with Motor.Kare and Motor.Bekle, and assert on positions, health, materials, animation names and
 * the gucKullanimda and superYetenekKullaniliyor flags, which can differ while a power winds down.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;
using static Yardimci;

public class KosuTestleri : Test
{
    [Fact]
    public void Kosucu()
    {
        Oyuncu o = Yalniz(Kosu());
        Vector3 konum = o.transform.position, yon = o.transform.forward;
        Motor.Bekle(1);
        // In one second the runner covers 9.9 to 10 units and turns about 22 degrees, still
        // heading toward +z.
        Assert.InRange((o.transform.position - konum).magnitude, 9.9f, 10);
        Assert.InRange(Vector3.Angle(yon, o.transform.forward), 21.9f, 22.1f);
        Assert.True(o.transform.forward.z > 0);
        // Facing it toward -x shows the aura and turns the runner to the alien within a frame; the
        // aura is off again 1.5 s later.
        o.transform.rotation = Quaternion.Euler(0, -90, 0);
        Motor.Kare();
        Assert.True(Acik("darkAura"));
        Assert.True(Vector3.Angle(o.transform.forward, Bul<AlienManager>().transform.position - o.transform.position) < 1);
        Motor.Bekle(1.5f);
        Assert.False(Acik("darkAura"));
        Assert.Equal("100", GameObject.Find("canT").GetComponent<Text>().text);
    }

    [Fact]
    public void Kosucu_CanBitinceOyunBiter()
    {
        Oyuncu o = Kosu();
        o.canMiktari = 0;
        Motor.Bekle(0.1f);
        Assert.Equal("death", o.GetComponent<Animation>().calan);
        Assert.True(Acik("OyunBittiEkrani"));
        // The score saved under "oyunSkoruAC" must equal the map's score at game over.
        Assert.Equal(PlayerPrefs.GetInt("oyunSkoruAC"), Bul<HaritaManager>().skor);
    }

    [Fact]
    public void HasarVeCoin()
    {
        Oyuncu o = Yalniz(Kosu());
        Kutu("hasarVerici", o.transform.position);
        Motor.Kare();
        // Touching a damager costs 10 to 15 health, and the runner then stands still for at least
        // 0.45 s and moves again by 0.55 s.
        Assert.InRange(o.canMiktari, 85, 90);
        Vector3 konum = o.transform.position;
        Motor.Bekle(0.45f);
        Assert.Equal(konum, o.transform.position);
        Motor.Bekle(0.1f);
        Assert.NotEqual(konum, o.transform.position);
        GameObject coin = Kutu("coin", o.transform.position);
        Motor.Kare();
        // A fresh run has no coins stored, so one coin makes the count exactly 1 and the coin is
        // destroyed.
        Assert.Equal(1, PlayerPrefs.GetInt("coinAlmightyCorsy"));
        Assert.True(coin == null);
        int can = o.canMiktari;
        Object.Instantiate(Bul<HaritaManager>().silahlarForInsan[0], o.transform.position, Quaternion.identity);
        Motor.Bekle(0.1f);
        // A human weapon at the runner costs 1 to 3 health and leaves a blood effect clone.
        Assert.InRange(can - o.canMiktari, 1, 3);
        Assert.NotNull(GameObject.Find("kanEfekt(Clone)"));
    }

    [Fact]
    public void GucButonu()
    {
        Oyuncu o = Kosu("ayi");
        Transform nokta = o.transform.Find("attackPoint");
        Bul<Oyun>().superYetenekKullan();
        // The second call comes straight after the first and adds nothing; after 1.6 s a third
        // call adds a second child.
        Bul<Oyun>().superYetenekKullan();
        Assert.Equal(1, nokta.childCount);
        Motor.Bekle(1.6f);
        Bul<Oyun>().superYetenekKullan();
        Assert.Equal(2, nokta.childCount);
    }

    [Fact]
    public void Amenotejikara()
    {
        Oyuncu o = Yalniz(Kosu("kartal"));
        Vector3 konum = o.transform.position, hedef = konum + new Vector3(20, 0, 0);
        GameObject nesne = Kutu("degisebilirNesne", hedef);
        insanHandler insan = Bul<insanHandler>();
        // The human is put 90 ahead in z; the power swaps the box 20 along x with the runner's old
        // spot and leaves the human engelli.
        insan.transform.position = konum + new Vector3(0, 0, 90);
        Bul<Oyun>().superYetenekKullan();
        Motor.Kare();
        Assert.Equal(konum, nesne.transform.position);
        Assert.True(insan.engelli);
        Transform kamera = Bul<Oyun>().oyuncuKamera;
        // Grayscale is on and the camera faces the moved object for the swap, is off after 0.75 s,
        // and the object is back on layer 0.
        Assert.True(kamera.GetComponent<Grayscale>().enabled);
        Assert.True(Vector3.Angle(kamera.forward, nesne.transform.position - kamera.position) < 1);
        Motor.Bekle(0.75f);
        Assert.False(kamera.GetComponent<Grayscale>().enabled);
        Assert.Equal(0, nesne.layer);
    }

    [Fact]
    public void OneForAll()
    {
        Oyuncu o = Yalniz(Kosu("kurt"));
        Assert.Equal(200, o.canMiktari);
        Bul<Oyun>().superYetenekKullan();
        Vector3 konum = o.transform.position;
        Motor.Bekle(1);
        // With the power on the runner covers 19 to 20 units in a second, about twice its usual
        // pace, and a bleeding hit leaves its 200 health unchanged.
        Assert.InRange((o.transform.position - konum).magnitude, 19, 20);
        o.kanAkitmaliHasarAl(konum);
        Assert.Equal(200, o.canMiktari);
        Motor.Bekle(2.1f);
        Assert.False(o.gucKullanimda);
        // By 3.1 s the power is over and the run animation is back at normal speed.
        Assert.Equal(1, o.GetComponent<Animation>()["run"].speed);
    }

    [Fact]
    public void OneForAll_NpcyeDegenceErkenBiter()
    {
        Oyuncu o = Yalniz(Kosu("kurt"));
        Bul<Oyun>().superYetenekKullan();
        Kutu("NPC", o.transform.position);
        Motor.Kare();
        // Touching an NPC ends gucKullanimda at once while superYetenekKullaniliyor stays set.
        Assert.False(o.gucKullanimda);
        Assert.True(Bul<Oyun>().superYetenekKullaniliyor);
    }

    [Fact]
    public void Gorunmezlik()
    {
        Oyuncu o = Kosu("yilan");
        insanHandler insan = Bul<insanHandler>();
        Bul<Oyun>().superYetenekKullan();
        // The power stops the human's script at once and swaps in the "gorunmez" material.
        Assert.True(insan.scriptDurdu);
        Assert.Equal("gorunmez", Materyal(o.transform).name);
        // By 10.1 s the material is restored but the human is still stopped; only by 11.1 s is it
        // free and the power flag cleared.
        Motor.Bekle(10.1f);
        Assert.Equal("yilan", Materyal(o.transform).name);
        Assert.True(insan.scriptDurdu);
        Motor.Bekle(1);
        Assert.False(insan.scriptDurdu);
        Assert.False(Bul<Oyun>().superYetenekKullaniliyor);
    }

    [Fact]
    public void GolgeFelci()
    {
        Oyuncu o = Kosu("baykus");
        insanHandler insan = Bul<insanHandler>();
        insan.transform.position = o.transform.position;
        SaldiriYardimcisi mermi = Object.Instantiate(Bul<HaritaManager>().silahlarForInsan[0], o.transform.position + new Vector3(0, 0, 5), Quaternion.identity).GetComponent<SaldiriYardimcisi>();
        Transform golge = o.transform.Find("golgeFelciTeknigi");
        Bul<Oyun>().superYetenekKullan();
        Vector3 yer = golge.position;
        // The human's script and animator are both stopped, and the projectile 5 ahead stops
        // advancing.
        Assert.True(insan.scriptDurdu && !insan.GetComponent<Animator>().enabled);
        Assert.False(mermi.ilerle);
        // The shadow stays where it was for 9.9 s, and by 10.1 s it is back under the runner and
        // the human is free.
        Motor.Bekle(9.9f);
        Assert.Equal(yer, golge.position);
        Motor.Bekle(0.2f);
        Assert.Equal(o.transform, golge.parent);
        Assert.False(insan.scriptDurdu);
    }

    [Fact]
    public void BijuuDama()
    {
        Oyuncu o = Kosu("ayi");
        Bul<Oyun>().superYetenekKullan();
        Assert.Equal("bijuuDama(Clone)", o.transform.Find("attackPoint").GetChild(0).name);
        BijuuDamaDefansif kalkan = Bul<BijuuDamaDefansif>();
        kalkan.enabled = true;
        Material materyal = Materyal(o.transform);
        // The outline starts at 0.05 and shrinks by 0.003 in the first second; by 11 s the
        // material and shield are gone.
        Assert.Equal(0.05f, materyal.GetFloat("_OutlineSize"));
        Motor.Bekle(1);
        Assert.Equal(0.047f, materyal.GetFloat("_OutlineSize"), 4);
        Motor.Bekle(10);
        Assert.Equal("ayi", Materyal(o.transform).name);
        Assert.False(kalkan.enabled || kalkan.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void Bicaklar()
    {
        Oyuncu o = Yalniz(Kosu());
        while (Mathf.FloorToInt(Time.time) % 15 != 3) Motor.Kare();
        Bul<Oyun>().superYetenekKullan();
        Motor.Bekle(0.7f);
        SaldiriYardimcisi[] bicaklar = Object.FindObjectsOfType<SaldiriYardimcisi>().Where(b => b.karakterSaldirisi).ToArray();
        Assert.Equal(3, bicaklar.Length);
        Vector3 konum = bicaklar[0].transform.position, yon = o.transform.forward;
        Motor.Kare();
        // In one frame the first knife moves 60/64 along the runner's heading; the power is still
        // on at 0.7 s and over by 1.0 s.
        Assert.Equal(60f / 64, Vector3.Dot(bicaklar[0].transform.position - konum, yon), 2);
        Assert.True(o.gucKullanimda);
        Motor.Bekle(0.3f);
        Assert.False(o.gucKullanimda);
        Assert.False(Bul<Oyun>().superYetenekKullaniliyor);
    }

    [Fact]
    public void SenpoDikenSaclar()
    {
        Oyuncu o = Kosu("aslan");
        Motor.Bekle(1.2f);
        Transform diken = o.transform.Find("dikenSaclarOfansif");
        Assert.Equal(21, diken.childCount);
        // After 1.2 s there are 21 hair pieces, and the last one's first child is tilted -71
        // degrees about x.
        Assert.Equal(Quaternion.Euler(-71, 0, 0), diken.GetChild(20).GetChild(0).localRotation);
        Bul<Oyun>().superYetenekKullan();
        senpoSaciAktifEt sac = diken.GetChild(20).GetChild(0).GetComponent<senpoSaciAktifEt>(), savunma = diken.GetChild(5).GetChild(0).GetComponent<senpoSaciAktifEt>();
        Assert.Equal(0, sac.GetComponent<Animator>().GetInteger("saldiriTuru"));
        sac.transform.GetChild(0).tag = "hasarVerici";
        // With its first child tagged hasarVerici, two updates switch the attack type from 0 to -1
        // and put the tag back to Untagged.
        sac.guncelle();
        sac.guncelle();
        Assert.Equal(-1, sac.GetComponent<Animator>().GetInteger("saldiriTuru"));
        Assert.Equal("Untagged", sac.transform.GetChild(0).tag);
        Motor.Ayarla(savunma, "defansif", true);
        savunma.guncelle();
        savunma.guncelle();
        // The defensive jump sets the velocity to 6 up and, forward, the x gap to the alien
        // divided by 1.5, turned into the runner's frame; a 30-unit gap gives 20 forward.
        float aralik = (Bul<AlienManager>().transform.position.x - o.transform.position.x) / 1.5f;
        Assert.Equal(o.transform.rotation * new Vector3(0, 6, aralik), o.GetComponent<Rigidbody>().velocity);
        Assert.Equal("jump", o.GetComponent<Animation>().calan);
        // The jump animation gives way to "run" by 1.05 s, and the defensive hair piece is then
        // inactive.
        Motor.Bekle(1.05f);
        Assert.Equal("run", o.GetComponent<Animation>().calan);
        Assert.False(savunma.gameObject.activeSelf);
    }

    [Fact]
    public void SenpoDikenSaclar_DikenCoinToplar()
    {
        Oyuncu o = Yalniz(Kosu("aslan"));
        Transform sac = o.transform.Find("dikenSaclarOfansif");
        // A coin half a unit behind the spiked hair is collected in one frame, which needs the
        // hair itself to gather it.
        GameObject coin = Kutu("coin", sac.position - o.transform.forward * 0.5f);
        Motor.Kare();
        Assert.True(PlayerPrefs.GetInt("coinAlmightyCorsy") > 0 && coin == null);
    }

    [Fact]
    public void KameraSallama()
    {
        Oyuncu o = Kosu();
        Transform kamera = Bul<Oyun>().oyuncuKamera;
        Vector3 konum = kamera.position;
        Bul<Oyun>().patlamaOlustur(o.transform.position, true);
        Motor.Kare();
        Assert.True(o.canMiktari < 100);
        // An explosion at the runner with the flag set costs health and throws the camera 10/64
        // along the runner's heading in one frame.
        Assert.Equal(10f / 64, Vector3.Dot(kamera.position - konum, o.transform.forward), 3);
        Motor.Bekle(1);
        konum = kamera.position;
        Motor.Kare();
        // A second later the shake is over and one frame leaves the camera where it was.
        Assert.Equal(konum, kamera.position);
    }
}
