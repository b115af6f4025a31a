/*
 * Checks the world around the runner: the road pieces laid out and recycled ahead of the player,
 * the alien's running, dodging and reactions to hits, armed humans, the hologram, projectiles and
 * explosions, cars, and a boomerang built by hand. Most tests start a run with Kosu, often through
 * Yalniz, then move objects into place, step frames with Motor.Kare or seconds with Motor.Bekle,
 * and assert on positions, animation names, flags and counts of named objects. Collisions are
 * staged by placing boxes from Kutu with a tag where an object will meet them in the next frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Yardimci;

public class DunyaTestleri : Test
{
    [Fact]
    public void SonsuzYol()
    {
        Menu();
        // The stored best score of 2 comes back later as the "Rekor 2" label.
        PlayerPrefs.SetInt("highSkoruAC", 2);
        Bul<BaslangicManager>().oyunaBasla();
        // The loading screen is up at 0.5 s and gone by 1.7 s after starting.
        Motor.Bekle(0.5f);
        Assert.True(Acik("yukleniyorPerdesi"));
        Motor.Bekle(1.2f);
        Assert.False(Acik("yukleniyorPerdesi"));
        Transform harita = Bul<HaritaManager>().transform, y1 = harita.GetChild(1), y2 = harita.GetChild(2);
        Assert.Equal(15, harita.childCount);
        // Neighbouring pieces are 34.45 apart along x, the same spacing used when the first piece
        // is moved past the last one.
        Assert.Equal(34.45f, y2.position.x - y1.position.x, 3);
        // Pieces 1 and 2 lie on opposite sides in z (-17 and 17.42), and the second is mirrored by
        // a z scale of -1.
        Assert.Equal((-17f, 1f, 17.42f, -1f), (y1.position.z, y1.localScale.z, y2.position.z, y2.localScale.z));
        Assert.Single(Object.FindObjectsOfType<insanHandler>(), i => i.transform.parent == y1.Find("insanRoot"));
        Oyuncu o = Bul<Oyuncu>();
        // Putting the player level with piece 1 has piece 0 carried to the far end: its x becomes
        // the last piece's first child x plus 34.45.
        o.transform.position = new Vector3(y1.position.x, 0, 0);
        Motor.Bekle(0.1f);
        Assert.Equal(harita.GetChild(14).GetChild(0).position.x + 34.45f, harita.GetChild(0).position.x, 3);
        Assert.Equal("1", GameObject.Find("skorT").GetComponent<Text>().text);
        Assert.Equal("Rekor 2", GameObject.Find("yuksekSkor").GetComponent<TMPro.TextMeshPro>().text);
        Assert.InRange(GameObject.Find("yuksekSkorIsareti").transform.position.x - o.transform.position.x, 33.5f, 35);
    }

    [Fact]
    public void Uzayli()
    {
        Oyuncu o = Yalniz(Kosu());
        AlienManager a = Bul<AlienManager>();
        a.transform.position = new Vector3(50, 0, -7);
        Motor.Kare();
        float x = a.transform.position.x;
        Motor.Bekle(1);
        // Over one second the alien covers 8 units along x, to within 0.1.
        Assert.Equal(8, a.transform.position.x - x, 1);
        // The box is put 4 units straight ahead, so the next frame should push the alien sideways:
        // its z ends up between 2 and 9 away from -7.
        Kutu("engel", a.transform.position + a.transform.forward * 4);
        Motor.Kare();
        Assert.InRange(Mathf.Abs(a.transform.position.z + 7), 2, 9);
        // With the player on top of the alien, one frame moves the alien between 10 and 10.2
        // further along x.
        o.transform.position = a.transform.position;
        x = a.transform.position.x;
        Motor.Kare();
        Assert.InRange(a.transform.position.x - x, 10, 10.2f);
        while (Time.time < 10) Motor.Kare();
        Transform top = GameObject.Find("atesTopu(Clone)").transform;
        // The fireball lines up with the player in z and starts 2.5 behind the alien in x.
        Assert.Equal(o.transform.position.z, top.position.z, 1);
        Assert.Equal(a.transform.position.x - 2.5f, top.position.x);
    }

    [Fact]
    public void Uzayli_ArkadanDarbeKritik()
    {
        Oyuncu o = Yalniz(Kosu());
        AlienManager a = Bul<AlienManager>();
        a.transform.position += new Vector3(100, 0, 0);
        GameObject darbe = Kutu("hasarVerici", a.transform.position);
        darbe.GetComponent<BoxCollider>().isTrigger = true;
        // The damager faces 170 degrees away from the alien's heading, the case that plays
        // "olumGibi" and drops the helix clone at a height of 0.58.
        darbe.transform.rotation = a.transform.rotation * Quaternion.Euler(0, 170, 0);
        Motor.Kare();
        Assert.Equal("olumGibi", a.GetComponent<Animator>().calan);
        Assert.Equal(0.58f, GameObject.Find("dnaSarmali(Clone)").transform.position.y);
        Vector3 konum = a.transform.position;
        // A second touch while "olumGibi" plays does not switch the animation, and for the next 4
        // s the alien stays where it was.
        Dokun(darbe, a, Quaternion.identity);
        Assert.Equal("olumGibi", a.GetComponent<Animator>().calan);
        Motor.Bekle(4);
        Assert.Equal(konum, a.transform.position);
        // Once the player reaches it, one frame moves the alien 25 further along x; after another
        // second a touch with the alien's own rotation gives "vurul".
        o.transform.position = konum;
        Motor.Kare();
        Assert.Equal(konum.x + 25, a.transform.position.x, 2);
        Motor.Bekle(1);
        Dokun(darbe, a, a.transform.rotation);
        Assert.Equal("vurul", a.GetComponent<Animator>().calan);
    }

    /// <summary>
    /// The damager is lifted 99 up for one frame and then brought back, so it leaves the alien's
    /// trigger and enters it again; leaving it in place would give no new enter.
    /// </summary>
    static void Dokun(GameObject darbe, AlienManager a, Quaternion donus)
    {
        darbe.transform.position = Vector3.up * 99;
        Motor.Kare();
        darbe.transform.position = a.transform.position;
        darbe.transform.rotation = donus;
        Motor.Kare();
    }

    [Fact]
    public void Insanlar()
    {
        Oyuncu o = Kosu();
        insanHandler insan = Bul<insanHandler>();
        Animator anim = insan.GetComponent<Animator>();
        // Sets the private weapon index to 0 through Motor.Ayarla before the human is put 6 behind
        // and 6 to the side of the player.
        Motor.Ayarla(insan, "silahIndex", 0);
        insan.transform.position = o.transform.position + new Vector3(-6, 0, 6);
        // The alien is moved onto the human, and within 0.1 s the human plays "shot" turned toward
        // the player to within 5 degrees.
        Bul<AlienManager>().transform.position = insan.transform.position;
        Motor.Bekle(0.1f);
        Assert.Equal("shot", anim.calan);
        Assert.True(Vector3.Angle(insan.transform.forward, o.transform.position - insan.transform.position) < 5);
        int kez = anim.GetInteger("saldiriKaldi");
        insan.gameObject.SendMessage("atesEt");
        Motor.Kare();
        // Each atesEt message uses one attack from saldiriKaldi and spawns a bullet clone.
        Assert.Equal(kez - 1, anim.GetInteger("saldiriKaldi"));
        Assert.NotNull(GameObject.Find("mermi(Clone)"));
        Motor.Bekle(kez);
        // kez seconds later the animation is "throw" while fewer than 6 attacks were left,
        // otherwise "idle"; at 6 s in total the human is no longer under control.
        Assert.Equal(kez < 6 ? "throw" : "idle", anim.calan);
        Motor.Bekle(6 - kez);
        Assert.False(insan.kontrolAltinda);
    }

    [Fact]
    public void Insanlar_DarbeVeAciTepkileri()
    {
        Kosu();
        insanHandler insan = Bul<insanHandler>();
        Animator anim = insan.GetComponent<Animator>();
        // One point lies one unit toward -x and one toward +x, so each kind of hit comes once from
        // each side and sets all four bools.
        Vector3 on = insan.transform.position - Vector3.right, arka = insan.transform.position + Vector3.right;
        insan.darbeAl(on, true);
        insan.darbeAl(arka, true);
        insan.darbeAl(on, false);
        insan.darbeAl(arka, false);
        Assert.True(anim.GetBool("patlamaDarbesiOn") && anim.GetBool("patlamaDarbesiArka") && anim.GetBool("kanDarbF") && anim.GetBool("kanDarbB"));
        // These messages clear the front blast flag and the rear blood flag, and neither stops the
        // script.
        insan.gameObject.SendMessage("patlamaDarbesiSonlandir");
        insan.gameObject.SendMessage("kanDarbesiSal");
        Assert.False(anim.GetBool("patlamaDarbesiOn") || anim.GetBool("kanDarbB") || insan.scriptDurdu);
        insan.gameObject.SendMessage("aciCek");
        // After aciCek the script stays stopped at 14.9 s and is running again by 15.1 s.
        Motor.Bekle(14.9f);
        Assert.True(insan.scriptDurdu);
        Motor.Bekle(0.2f);
        Assert.False(insan.scriptDurdu);
    }

    [Fact]
    public void Hologram()
    {
        Oyuncu o = Kosu();
        GameObject g = Bul<AlienManager>().transform.Find("hologram").gameObject;
        g.SetActive(true);
        // On activation the hologram starts at the player's position, to within 0.01.
        Assert.True((o.transform.position - g.transform.position).magnitude < 0.01f);
        float d = g.transform.localPosition.magnitude;
        Motor.Bekle(1);
        // It closes in on its local origin at 5 units per second: after 1 s its local distance is
        // d - 5, and after d / 5 s it is there and plays "walk".
        Assert.Equal(d - 5, g.transform.localPosition.magnitude, 1);
        Motor.Bekle(d / 5);
        Assert.Equal("walk", g.transform.GetChild(0).GetComponent<Animation>().calan);
        insanHandler insan = Bul<insanHandler>();
        // A human standing on the hologram has its script stopped the next frame, and 25 s later
        // the hologram is inactive.
        insan.transform.position = g.transform.position;
        Motor.Kare();
        Assert.True(insan.scriptDurdu);
        Motor.Bekle(25);
        Assert.False(g.activeSelf);
    }

    /// <summary>
    /// Counts transforms whose name matches exactly, one per live object, so clones carry the
    /// "(Clone)" suffix.
    /// </summary>
    static int Say(string ad) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == ad); }

    [Fact]
    public void Mermiler()
    {
        Oyuncu o = Yalniz(Kosu());
        while (Time.time < 10.1f) Motor.Kare();
        Transform top = GameObject.Find("atesTopu(Clone)").transform;
        Vector3 konum = top.position;
        Motor.Kare();
        // In one frame the fireball moves 25/64 toward -x, to within 0.001.
        Assert.Equal(-25f / 64, top.position.x - konum.x, 3);
        o.transform.position = top.position;
        Motor.Kare();
        // Touching the player destroys the fireball, takes health and leaves exactly one
        // explosion.
        Assert.True(top == null && o.canMiktari < 100);
        Assert.Equal(1, Say("patlama(Clone)"));
    }

    [Fact]
    public void Mermiler_KurulanPatlarNpcVurulurGerisiKaybolur()
    {
        Oyuncu o = Yalniz(Kosu());
        GameObject bicak = Bul<Oyun>().bicaklarPrefab;
        Vector3 konum = o.transform.position + new Vector3(0, 0, 50), ote = konum + new Vector3(0, 0, 20);
        // Only the first knife gets baslat; with a rock at each knife, exactly one explosion
        // appears after the frame.
        Object.Instantiate(bicak, konum, Quaternion.identity).SendMessage("baslat");
        Object.Instantiate(bicak, ote, Quaternion.identity);
        Kutu("kaya", konum);
        Kutu("kaya", ote);
        Motor.Kare();
        Assert.Equal(1, Say("patlama(Clone)"));
        insanHandler insan = Bul<insanHandler>();
        // A human weapon spawned at the human's govde stops its script; a knife left 99 above the
        // rocks is gone, like every other knife clone, 10 s later.
        Object.Instantiate(Bul<HaritaManager>().silahlarForInsan[0], insan.transform.Find("govde").position, Quaternion.identity);
        Object.Instantiate(bicak, konum + new Vector3(0, 99, 0), Quaternion.identity);
        Motor.Kare();
        Assert.True(insan.scriptDurdu);
        Motor.Bekle(10);
        Assert.Equal(0, Say("bicak(Clone)"));
    }

    [Fact]
    public void Arabalar()
    {
        Oyuncu o = Yalniz(Kosu());
        GameObject araba = Bul<HaritaManager>().transform.GetChild(0).Find("nesneBase").Find("araba").gameObject;
        araba.SetActive(false);
        float x = o.transform.position.x;
        // Switching the car off and on again places it 95 to 95.2 ahead of the player in x, with
        // exactly one of its first two children active.
        araba.SetActive(true);
        Motor.Kare();
        Transform t = araba.transform;
        Assert.InRange(t.position.x - x, 95, 95.2f);
        Assert.Single(new[] { t.GetChild(0), t.GetChild(1) }, c => c.gameObject.activeSelf);
        // Facing the car toward -x, one frame moves it 15/64 along its heading.
        t.rotation = Quaternion.Euler(0, -90, 0);
        Vector3 konum = t.position, yon = t.forward;
        Motor.Kare();
        Assert.Equal(15f / 64, Vector3.Dot(t.position - konum, yon), 4);
        // A box tagged NPC 4 ahead turns the car by 15/64 of a degree in one frame.
        Kutu("NPC", t.position + t.forward * 4);
        Motor.Kare();
        Assert.Equal(15f / 64, Vector3.Angle(yon, t.forward), 2);
        // Lining the player up with the car in x leaves the car inactive 4.1 s later.
        o.transform.position = new Vector3(t.position.x, 0, o.transform.position.z);
        Motor.Bekle(4.1f);
        Assert.False(araba.activeSelf);
    }

    [Fact]
    public void Bumerang()
    {
        Oyuncu o = Kosu();
        o.gucKullanimda = true;
        GameObject b = new GameObject("bumerang");
        b.transform.position = new Vector3(0, 0, -500);
        Transform govde = new GameObject("govde").transform, nesneler = new GameObject("nesneler").transform, sap = new GameObject("sap").transform;
        // The two objects named "atilan" go under nesneler and the rest directly under the
        // boomerang, the layout BoomerangEffect is expected to find.
        foreach (Transform t in new[] { govde, nesneler, sap, new GameObject("atilan").transform, new GameObject("atilan").transform })
            t.parent = t.name == "atilan" ? nesneler : b.transform;
        Transform atilan = nesneler.GetChild(0);
        b.AddComponent<BoomerangEffect>();
        // Timeline: sap reaches a y scale of about 2.8 by 2 s and govde an x scale of about 1.7 by
        // 4.1 s, the power ends by 5.1 s and the boomerang is destroyed by 7.2 s.
        Motor.Bekle(2);
        Assert.Equal(2.8f, sap.localScale.y, 1);
        Motor.Bekle(2.1f);
        Assert.Equal(1.7f, govde.localScale.x, 1);
        // The thrown child has been given a SaldiriYardimcisi marked as a character attack and a
        // trigger BoxCollider.
        Assert.True(atilan.GetComponent<SaldiriYardimcisi>().karakterSaldirisi && atilan.GetComponent<BoxCollider>().isTrigger);
        Motor.Bekle(1);
        Assert.False(o.gucKullanimda);
        Motor.Bekle(2.1f);
        Assert.True(b == null);
    }
}
