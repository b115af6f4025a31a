/*
 * Builds the game's single scene in code and registers it as scene 0. Kur makes the menus, the
 * shop, one prefab per character, the road map with its obstacles, coins and humans, the alien and
 * the round object, and passes references into serialized fields through Motor.Ayarla. Small
 * helpers make named children at local positions, boxes that stand on their object, clips,
 * inactive particle effects and prefabs. Many objects start inactive for the game's scripts to
 * switch on, and some are looked up by name with GameObject.Find.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Utility;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Builds scene 0 from code, as the editor's scene file would: the objects and names the scripts look
/// up, with blank placeholders for art (empty objects, named materials, clips with a length).
/// </summary>
public static class Sahne
{
    /// <summary>
    /// The characters in slider order and the power flag each prefab sets; kutu is the Fake one.
    /// </summary>
    public static readonly string[] karakterAdlari = { "tilki", "kurt", "ayi", "kartal", "yilan", "baykus", "aslan", "kutu" };
    /// <summary>
    /// Index i of guclar belongs to karakterAdlari[i], and Kur walks both with one index, so the
    /// two arrays must keep the same length and order. The null entry gives its character the Fake
    /// tag, no power flag and no shop button.
    /// </summary>
    public static readonly string[] guclar = { "bicakFirlatma", "oneForAll", "bijuDama", "amenotejikara", "gizlilik", "golgeFelci", "senpoDikenSaclar", null };

    public static void Kaydet()
    {
        // Registers Kur as the builder of scene index 0, named Oyun; Program makes this call
        // before SceneManager.LoadScene(0).
        Motor.SahneEkle(0, "Oyun", Kur);
    }

    static GameObject Yeni(string ad, GameObject ebeveyn = null, float x = 0, float y = 0, float z = 0, bool aktif = true)
    {
        GameObject g = new GameObject(ad);
        if (ebeveyn != null) g.transform.parent = ebeveyn.transform;
        // The position is set after parenting, so x, y and z are local to the parent; with no
        // parent they are world coordinates.
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(aktif);
        return g;
    }

    // A box standing on its object (bottom at the object's y, or at taban above it).
    static BoxCollider Kutu(GameObject g, float sx, float sy, float sz, bool tetik = false, string etiket = "Untagged", float taban = 0)
    {
        BoxCollider k = g.AddComponent<BoxCollider>();
        k.size = new Vector3(sx, sy, sz);
        // The box's bottom sits taban above the object: sy 2 with taban 0 spans y 0 to 2, and the
        // fireball's sy 0.5 with taban 0.75 spans 0.75 to 1.25.
        k.center = new Vector3(0, taban + sy / 2, 0);
        k.isTrigger = tetik;
        // The tag goes on the whole object, so the default Untagged replaces any tag set earlier
        // unless the caller passes that tag back in.
        g.tag = etiket;
        return k;
    }

    static T Yazi<T>(GameObject ebeveyn, string ad, bool aktif = true) where T : Component, new()
    {
        return Yeni(ad, ebeveyn, aktif: aktif).AddComponent<T>();
    }

    static AnimationClip Klip(string ad, float uzunluk)
    {
        return new AnimationClip { name = ad, length = uzunluk };
    }

    static GameObject Bos(string ad)
    {
        // Returns what Motor.PrefabYap gives back for a fresh empty object, for prefabs that need
        // no parts of their own.
        return Motor.PrefabYap(new GameObject(ad));
    }

    static ParticleSystem Efekt(string ad, GameObject ebeveyn)
    {
        return Yeni(ad, ebeveyn, aktif: false).AddComponent<ParticleSystem>();
    }

    static void Kur()
    {
        // Giris is the only screen active when the scene is built, so Program's Ekran first
        // reports giris.
        Yeni("Giris");
        GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
        GameObject hikaye = Yeni("StoryMode", aktif: false);
        GameObject oyunModu = Yeni("OyunMode", aktif: false);
        GameObject arayuzler = Yeni("Arayüzler", oyunModu);
        GameObject baslangicKamerasi = Yeni("BaslangicKamerasi");
        Yeni("spawnPoint", x: 5).transform.rotation = Quaternion.Euler(0, 90, 0);
        // yukleniyorPerdesi becomes the Yukleniyor object's first child, the one its baslat and
        // bitir show and hide, and it starts hidden.
        Yeni("yukleniyorPerdesi", Yazi<Yukleniyor>(null, "Yukleniyor").gameObject, aktif: false);

        // The characters' prefabs, and the shop's buy button for each one that is sold.
        GameObject market = Yeni("Market");
        market.AddComponent<MarketSatinAlim>();
        // MarketPaneli must stay the market's first child, because MarketSatinAlim reads its
        // products and buttons from GetChild(0).
        GameObject panel = Yeni("MarketPaneli", market, aktif: false);
        for (int i = 0; i < karakterAdlari.Length; i++)
        {
            gm.karakterler.Add(Karakter(karakterAdlari[i], guclar[i]));
            // i > 0 skips tilki and the null power skips kutu, so six buttons, kurt through aslan,
            // become shop products named by character.
            if (i > 0 && guclar[i] != null) Yazi<Button>(panel, karakterAdlari[i]);
        }
        Yeni("yeniKarakter", Yeni("Yeni Karakter Açma Ekranı"), aktif: false);

        // This screen sits under Arayüzler inside the inactive OyunMode, so it stays hidden until
        // both OyunMode and the screen itself are switched on.
        GameObject secme = Yeni("Karakter Seçme Ekranı", arayuzler, aktif: false);
        KarakterSecmeManager ksm = secme.AddComponent<KarakterSecmeManager>();
        Motor.Ayarla(ksm, "karakterKilitliBT", Yeni("Kilit", secme));
        Motor.Ayarla(ksm, "gunes", Yeni("Gunes", secme));
        Motor.Ayarla(ksm, "butonSatinAl", Yeni("SatinAl", secme));
        Motor.Ayarla(ksm, "onlyOnBox", Yeni("SadeceKutuda", secme));
        Motor.Ayarla(ksm, "spawnTransform", Yeni("KarakterNoktasi", secme, -50).transform);
        Yazi<LookatTarget>(secme, "Camera");
        Yazi<Slider>(secme, "Karakter Kaydırma");
        GameObject baslangic = Yeni("Başlangıç Ekranı", arayuzler, aktif: false);
        Motor.Ayarla(baslangic.AddComponent<BaslangicManager>(), "kamera", baslangicKamerasi);

        // The in-round screen is a top-level inactive object, and its canT and skorT children are
        // the texts Program prints.
        GameObject oyunEkrani = Yeni("OyunEkrani", aktif: false);
        Yazi<Text>(oyunEkrani, "canT");
        Yazi<Text>(oyunEkrani, "skorT");
        Harita(oyunEkrani);
        Transform uzayli = Uzayli(oyunEkrani);
        OyunNesnesi(oyunEkrani, uzayli);

        Motor.Ayarla(gm, "StoryMode", hikaye);
        Motor.Ayarla(gm, "OyunMode", oyunModu);
        Motor.Ayarla(gm, "OyunEkrani", oyunEkrani);
    }

    static Transform Karakter(string ad, string guc)
    {
        // A character with no power is tagged Fake, and any other character is tagged Player.
        GameObject k = new GameObject(ad + "Karakteri") { tag = guc == null ? "Fake" : "Player" };
        Oyuncu o = k.AddComponent<Oyuncu>();
        o.enabled = false;
        Motor.Ayarla(o, "kosuAnimasyonu", Klip("run", 1));
        Motor.Ayarla(o, "hasarAnimasyonu", Klip("damage", 0.5f));
        Motor.Ayarla(o, "hariciEfekt", Bos("yerDegistirmeEfekti"));
        // The power's name is also the name of the Oyuncu field that is set to true.
        if (guc != null) Motor.Ayarla(o, guc, true);
        k.AddComponent<Animation>();
        k.AddComponent<Rigidbody>().useGravity = false;
        // Passing k.tag keeps the Fake or Player tag, which Kutu would otherwise reset to
        // Untagged.
        Kutu(k, 1, 2, 1, etiket: k.tag).enabled = false;

        Yeni(ad, k);
        GameObject govde = Yeni("govde", k);
        Material materyal = new Material { name = ad };
        govde.AddComponent<SkinnedMeshRenderer>().material = materyal;
        // Slots 0 and 1 both hold the body material and slot 2 holds one named gorunmez, so
        // ShaderDegistir.degistir accepts indexes 0 to 2.
        Motor.Ayarla(govde.AddComponent<ShaderDegistir>(), "materyaller", new[] { materyal, materyal, new Material { name = "gorunmez" } });
        Yeni("superPower", k);
        Yeni("Yukleyici", k).AddComponent<BilesenYukleyici>().enabled = false;
        // At local (0, 1, 2), one unit up and two ahead of the character on z.
        Yeni("attackPoint", k, 0, 1, 2);
        Yeni("golgeFelciTeknigi", k).AddComponent<Animator>();
        if (guc == "senpoDikenSaclar")
        {
            // Builds the chain dikenSaclarOfansif, sac, diken, placed 1.5 up and 1 behind the
            // character. diken gets the Animator, the script and a trigger box.
            GameObject diken = Yeni("diken", Yeni("sac", Yeni("dikenSaclarOfansif", k, 0, 1.5f, -1)));
            diken.AddComponent<Animator>();
            Motor.Ayarla(diken.AddComponent<senpoSaciAktifEt>(), "kemik", Yeni("kemik", diken).transform);
            Kutu(diken, 0.5f, 0.5f, 0.5f, true);
        }
        if (guc == "bijuDama")
        {
            GameObject kalkan = Yeni("bijuuKalkani", k);
            // The shield's trigger box and its BijuuDamaDefansif both start disabled. The script
            // keeps the body material as its original, along with an outline material.
            Kutu(kalkan, 3, 3, 3, true).enabled = false;
            BijuuDamaDefansif bd = kalkan.AddComponent<BijuuDamaDefansif>();
            bd.enabled = false;
            Motor.Ayarla(bd, "matOrjinal", materyal);
            Motor.Ayarla(bd, "matOutline", new Material { name = "outline" });
        }
        return Motor.PrefabYap(k).transform;
    }

    // The map: the road segment the HaritaManager copies, the humans' weapons and the best-score marker.
    static void Harita(GameObject oyunEkrani)
    {
        HaritaManager harita = Yeni("Harita", oyunEkrani).AddComponent<HaritaManager>();
        // The bullet prefab has a trigger box, a Rigidbody and a SaldiriYardimcisi flagged as a
        // human's attack. tas beside it is a bare prefab.
        GameObject mermi = Bos("mermi");
        Kutu(mermi, 0.2f, 0.2f, 0.2f, true);
        mermi.AddComponent<Rigidbody>();
        mermi.AddComponent<SaldiriYardimcisi>().insanSaldirisi = true;
        harita.silahlarForInsan = new[] { mermi, Bos("tas") };
        // The best-score marker starts 100 below the screen object and reads Rekor with a trailing
        // space.
        GameObject isaret = Yeni("yuksekSkorIsareti", oyunEkrani, y: -100);
        Yazi<TextMeshPro>(isaret, "yuksekSkor").text = "Rekor ";
        Motor.Ayarla(harita, "yuksekGO", isaret);

        // With Harita and OyunEkrani at the origin, the segment sits at z -17, which puts engel at
        // world z 0.2.
        GameObject yol = Yeni("yolPrefab", harita.gameObject, z: -17);
        GameObject engel = Yeni("engel", yol, z: 17.2f);
        // Layer 2 is Unity's Ignore Raycast layer, so raycasts using the default mask -5 pass
        // through this box.
        engel.layer = 2;
        // A thin trigger 80 long on z, spanning world z -39.8 to 40.2 and y 0 to 0.1.
        Kutu(engel, 1, 0.1f, 80, true);
        engel.AddComponent<EngelHandler>();
        for (int n = 0; n < 2; n++)
        {
            // Two obstacle groups sit at local (10, 0, 15) and (24, 0, 20). Each has a damaging
            // rock and, 3 further on z, an object tagged degisebilirNesne.
            GameObject nesneBase = Yeni("nesneBase", yol, 10 + 14 * n, 0, 15 + 5 * n);
            Kutu(Yeni("kaya", nesneBase), 2, 2, 2, etiket: "hasarVerici");
            Kutu(Yeni("degisebilir", nesneBase, z: 3), 1.5f, 1.5f, 1.5f, etiket: "degisebilirNesne");
            // Only the first group gets the car with its truck and automobile boxes.
            if (n == 1) continue;
            GameObject araba = Yeni("araba", nesneBase);
            araba.AddComponent<ArabaScript>();
            Kutu(Yeni("kamyon", araba), 2, 2, 4, etiket: "hasarVerici");
            Kutu(Yeni("otomobil", araba), 2, 1.5f, 4, etiket: "hasarVerici");
        }
        // Two coin boxes, each 12 long on z, with the second placed 4 further on z than the first.
        GameObject mini = Yeni("miniNesneBase", yol, 17, 0, 17);
        Kutu(Yeni("coin", mini), 1, 1, 12, etiket: "coin");
        Kutu(Yeni("coin", mini, z: 4), 1, 1, 12, etiket: "coin");
        GameObject insanlar = Yeni("insanRoot", yol);
        for (int n = 0; n < 2; n++) Insan(insanlar, "insan" + n);
    }

    static void Insan(GameObject insanRoot, string ad)
    {
        // Each human starts inactive with a trigger box of its own and a solid child body tagged
        // NPC.
        GameObject g = Yeni(ad, insanRoot, aktif: false);
        Kutu(g, 1.5f, 2, 1.5f, true);
        g.AddComponent<Animator>();
        insanHandler insan = g.AddComponent<insanHandler>();
        Kutu(Yeni("govde", g), 1, 2, 1, etiket: "NPC");
        // spawnP sits 1.5 up and 1.2 ahead of the human; the pistol starts hidden and both effects
        // are inactive children.
        insan.spawnP = Yeni("spawnP", g, 0, 1.5f, 1.2f).transform;
        Motor.Ayarla(insan, "silahPistol", Yeni("tabanca", g, aktif: false).transform);
        Motor.Ayarla(insan, "confusedEf", Efekt("kafaKarisikligiEfekti", g));
        Motor.Ayarla(insan, "parallsyedEf", Efekt("felcEfekti", g));
        Motor.Ayarla(insan, "shot", Klip("shot", 1));
        Motor.Ayarla(insan, "thrw", Klip("throw", 1));
        Motor.Ayarla(insan, "idle", Klip("idle", 1));
        Motor.Ayarla(insan, "confused", Klip("confused", 1));
    }

    static Transform Uzayli(GameObject oyunEkrani)
    {
        // The alien stands at local (25, 0, -7) under OyunEkrani, turned 90 degrees about y, with
        // a solid box tagged uzayli and gravity off.
        GameObject u = Yeni("Uzayli", oyunEkrani, 25, 0, -7);
        u.transform.rotation = Quaternion.Euler(0, 90, 0);
        Kutu(u, 1, 2, 1, etiket: "uzayli");
        u.AddComponent<Rigidbody>().useGravity = false;
        u.AddComponent<Animator>();
        AlienManager alien = u.AddComponent<AlienManager>();
        alien.hiz = 8;
        GameObject atesTopu = Bos("atesTopu");
        // The fireball's trigger box spans 0.75 to 1.25 above the ball's origin, and its
        // SaldiriYardimcisi marks it as the alien's attack.
        Kutu(atesTopu, 0.5f, 0.5f, 0.5f, true, taban: 0.75f);
        atesTopu.AddComponent<Rigidbody>();
        atesTopu.AddComponent<SaldiriYardimcisi>().uzayliSaldirisi = true;
        Motor.Ayarla(alien, "yanarTop", atesTopu.transform);
        // The teleport effect is an inactive child of OyunEkrani, not of the alien.
        Motor.Ayarla(alien, "isinlanma1", Efekt("isinlanma", oyunEkrani).gameObject);
        Motor.Ayarla(alien, "sinirlarX", new float[] { -15, 0 });
        Motor.Ayarla(alien, "dnaSarmali", Bos("dnaSarmali"));
        alien.kanEfekti = Bos("kanEfekti");
        // The hologram starts inactive under the alien with a trigger box, and its body child
        // carries an Animation.
        GameObject hologram = Yeni("hologram", u, aktif: false);
        Kutu(hologram, 1, 2, 1, true);
        hologram.AddComponent<hologramikHelper>();
        Yeni("hologramGovde", hologram).AddComponent<Animation>();
        return u.transform;
    }

    // The round: the Oyun with its camera and prefabs, and the game-over screen.
    static void OyunNesnesi(GameObject oyunEkrani, Transform uzayli)
    {
        GameObject g = Yeni("Oyun", oyunEkrani);
        Oyun oyun = g.AddComponent<Oyun>();
        oyun.uzaylim = uzayli;
        oyun.darkAura = Yeni("darkAura", g, aktif: false);
        // The round's camera sits 5 up and 10 behind Oyun and is tagged MainCamera. Its Grayscale
        // starts disabled and its degisimEfekti child starts inactive.
        GameObject kamera = Yeni("OyunKamerasi", g, 0, 5, -10);
        kamera.tag = "MainCamera";
        kamera.AddComponent<Camera>();
        kamera.AddComponent<Grayscale>().enabled = false;
        kamera.AddComponent<LookatTarget>();
        kamera.AddComponent<SmoothFollow>();
        kamera.AddComponent<KameraSallantici>();
        Yeni("degisimEfekti", kamera, aktif: false);
        oyun.oyuncuKamera = kamera.transform;
        oyun.bijuDamaPrefab = Bos("bijuuDama");
        // The knife prefab has an Animator, a trigger box, a Rigidbody and a SaldiriYardimcisi
        // flagged as the character's attack.
        GameObject bicak = Bos("bicak");
        bicak.AddComponent<Animator>();
        Kutu(bicak, 0.3f, 0.3f, 0.3f, true);
        bicak.AddComponent<Rigidbody>();
        bicak.AddComponent<SaldiriYardimcisi>().karakterSaldirisi = true;
        oyun.bicaklarPrefab = bicak;
        oyun.kanEfekt = Bos("kanEfekt");
        Motor.Ayarla(oyun, "patlamaPrefab", Bos("patlama"));

        // This screen stays inactive until Oyun.OyunuBitir switches it on. Program's Ekran then
        // reports it as oyun bitti, ahead of oyun.
        GameObject bitti = Yeni("OyunBittiEkrani", oyunEkrani, aktif: false);
        Motor.Ayarla(oyun, "oyunBittiEkrani", bitti);
        bitti.AddComponent<OyunBittiYardimcisi>();
        // highScore is active as built, and Program reads its activeSelf to print whether a new
        // record was set.
        Yeni("highScore", bitti);
        Yazi<TextMeshProUGUI>(bitti, "skorT");
        // DilDuzenleyici on dnaL holds four coin labels in different languages.
        Yazi<TextMeshProUGUI>(bitti, "dnaL").gameObject.AddComponent<DilDuzenleyici>().sozluk = new[] { "Coins: ", "Para: ", "Moedas: ", "Монети: " };
        foreach (string ad in new[] { "Deney Yap", "Hediye", "DNACoklaWVideo" }) Yazi<Image>(Yazi<Button>(bitti, ad).gameObject, "resim");
        Yazi<TextMeshProUGUI>(Yeni("CoklamaAnimasyonu", bitti, aktif: false), "artiCoin");
        GameObject ayarlar = Yeni("Ayarlar", bitti, aktif: false);
        Yazi<Slider>(ayarlar, "Grafik");
        Yazi<Slider>(ayarlar, "Ses");
        Yeni("reklamYuklenmedi", bitti, aktif: false);
        Yeni("RateUs", bitti);
    }
}
