/*
 * Runs the game-over screen. On Start it compares the score just made with the stored best and
 * saves a new best, shows the score, and picks either the free gift or the rewarded-video button
 * by a 30-minute timer, then draws the coin count. Coins from the gift and from a finished
 * rewarded ad both go through paraEkle, which writes PlayerPrefs at once but refreshes the label
 * only after an animation delay. The other public methods are button handlers for rating, sharing
 * a screenshot, spending coins, the shop, settings and language, and they read or write
 * PlayerPrefs keys shared with the rest of the game.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using System;
using System.IO;


public class OyunBittiYardimcisi : MonoBehaviour
{   //asagidaki iki degisken reklam icin
    public string placementId = "rewardedVideo";
    /// <summary>
    /// Used for iOS and any other platform; reklamYukle replaces it on Android before initializing
    /// ads.
    /// </summary>
    string gameId = "YOUR_UNITY_GAME_ID_IOS";
    Oyun oyunErisim;

    void Start()
    {   oyunErisim = FindObjectOfType<Oyun>();
        // Once rateUsBT has set acOylandi, the rate button is removed on every later game-over
        // screen.
        if (PlayerPrefs.HasKey("acOylandi")) { if(GameObject.Find("RateUs")){ Destroy(GameObject.Find("RateUs"));} }

        bool yeniRekor = false, hediyeHazir = false;
        int acSkor = PlayerPrefs.GetInt("oyunSkoruAC");  //az once yapilan skor
        if (PlayerPrefs.HasKey("highSkoruAC"))   //eskiden yapilan skorlarin en iyisi
        {   int yuksekSkor = PlayerPrefs.GetInt("highSkoruAC");
            // Only a strictly higher score counts, so equalling the best leaves the stored value
            // and hides the highScore badge.
            if (acSkor > yuksekSkor) { yeniRekor = true; }//az once yapilan skor rekor  
        }//daha boyle bir skor yoksa yeni skor yazdir
        else { yeniRekor = true; }

        //eger high score yapilmissa yeni skoru kaydet
        if (yeniRekor) { PlayerPrefs.SetInt("highSkoruAC", acSkor); }
        else {transform.Find("highScore").gameObject.SetActive(false);}//high yapilmamissa gizle

        //yeni skoru gorsel yapiyor
        transform.Find("skorT").GetComponent<TextMeshProUGUI>().text = acSkor.ToString();
        
        //hediyenin kontrolü basliyor
        if (PlayerPrefs.HasKey("sonHediyeAC"))
        {   DateTime onceki = DateTime.Parse(PlayerPrefs.GetString("sonHediyeAC"));
            // The gift is ready after 30 or more minutes since sonHediyeAC; a stamp from 20
            // minutes ago keeps the video button instead, and a first visit with no stamp makes it
            // ready at once.
            if((System.DateTime.Now - onceki).TotalMinutes >= 30) { hediyeHazir = true; }  
        }
        else { hediyeHazir = true; }
        //hediyeHazir True ise ac hediyeyi. False ise devam 
        if (hediyeHazir)
        {   GameObject.Find("DNACoklaWVideo").SetActive(false);
        }
        else
        {   GameObject.Find("Hediye").SetActive(false);
        }

        parayiKontrolEt();
    }

    public void DNACoklayici(Transform gonderen)
    {   
        FindObjectOfType<Yukleniyor>().baslat();
        // The time is stamped when the gift is tapped, so the 30-minute wait in Start counts from
        // here; the video path pays only later, in Handle, once the ad finishes.
        if (gonderen.name == "Hediye"){ PlayerPrefs.SetString("sonHediyeAC", System.DateTime.Now.ToString());paraEkle();}//eger hediye tiklandiysa para ekle
        else { reklamYukle(); }//degilse reklam yukle
        gonderen.GetChild(0).GetComponent<Image>().color = Color.black;
        // With the Button disabled, a second tap cannot pay again while this screen is open.
        gonderen.GetComponent<Button>().enabled = false;
        FindObjectOfType<Yukleniyor>().bitir();
    }


    public void rateUsBT()
    {   //android ve ios için farkli links
        FindObjectOfType<Yukleniyor>().baslat();
        if (Application.platform == RuntimePlatform.Android) { Application.OpenURL("market://details?id=com.dradato.almightycorsy"); }
        else if (Application.platform == RuntimePlatform.IPhonePlayer) { Application.OpenURL("itms-apps://itunes.apple.com/app/idYOUR_APP_STORE_ID"); }
        PlayerPrefs.SetInt("acOylandi", 1);
        FindObjectOfType<Yukleniyor>().bitir();
    }
    

    //coin artisini gosteren obje ve animasyonu
    private void paraEkle()
    {   Transform coklamaAnimasyonu = transform.Find("CoklamaAnimasyonu");
        coklamaAnimasyonu.gameObject.SetActive(true);
        int oncekiCoin = PlayerPrefs.GetInt("coinAlmightyCorsy");
        // Random.Range with ints excludes the upper bound, so the factors are 3 or 4 and 20 to 39,
        // giving 60 to 156 coins; for example 4 × 25 adds 100.
        int artan = UnityEngine.Random.Range(3, 5) * UnityEngine.Random.Range(20, 40);
        PlayerPrefs.SetInt("coinAlmightyCorsy", oncekiCoin + artan);
        StartCoroutine(coolEfektYardimcisi(coklamaAnimasyonu, artan));
    }

    IEnumerator coolEfektYardimcisi(Transform obje, int miktar)
    {   yield return new WaitForSeconds(1.5f);
        TextMeshProUGUI artiCoinText = obje.Find("artiCoin").GetComponent<TextMeshProUGUI>();        
        artiCoinText.text = "+ " + miktar.ToString();
        // The overlay is found again by name and removed 2.5 s after its text is set, which is 4 s
        // after the coins were added.
        Destroy(transform.Find("CoklamaAnimasyonu").gameObject, 2.5f);
        // The stored total changed 1.5 s earlier, but the on-screen count changes only here.
        parayiKontrolEt();
    }

    public void parayiKontrolEt() {
        int coinSayi = PlayerPrefs.GetInt("coinAlmightyCorsy");
        Transform textObje = transform.Find("dnaL");
        textObje.GetComponent<DilDuzenleyici>().Guncelle();
        // The count is appended to whatever text the label holds after Guncelle, not assigned.
        TextMeshProUGUI paraText = textObje.GetComponent<TextMeshProUGUI>(); paraText.text += coinSayi.ToString();
        // The unlock button shows from 150 coins, what the unlock costs.
        bool deneyAcabilir = false;  if (coinSayi >= 150) { deneyAcabilir = true; } 
        transform.Find("Deney Yap").gameObject.SetActive(deneyAcabilir);
    }

    public void DeneyYap(Button gonderen)
    {   int coinSayi = PlayerPrefs.GetInt("coinAlmightyCorsy"); coinSayi -= 150;
        PlayerPrefs.SetInt("coinAlmightyCorsy", coinSayi);
        gonderen.transform.GetChild(0).GetComponent<Image>().color = Color.black;
        gonderen.enabled = false;
        GameObject.Find("Yeni Karakter Açma Ekranı").transform.GetChild(0).gameObject.SetActive(true);
    }

    public void Paylas()
    {   FindObjectOfType<Yukleniyor>().baslat();
        // The screenshot is taken in a coroutine because it has to wait for the frame to finish.
        StartCoroutine(EkranGoruntusuAlOyunuBitir());
        FindObjectOfType<Yukleniyor>().bitir();
        
    }
    public IEnumerator EkranGoruntusuAlOyunuBitir()
    {   yield return new WaitForEndOfFrame();

        // RGB24 drops alpha and the false argument skips mipmaps, so the texture holds only the
        // screen pixels.
        var ss = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        ss.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        ss.Apply();

        // kaydedilir 
        string filePath = Path.Combine(Application.temporaryCachePath, "shared img.png");
        // The same file name is overwritten on every share.
        File.WriteAllBytes(filePath, ss.EncodeToPNG());

        // The texture is freed once its PNG bytes are written.
        Destroy(ss);

        new NativeShare().AddFile(filePath).Share();
    }

    public void Oyna()
    {   SceneManager.LoadScene(0); }

    public void MarketiAc(){ GameObject.Find("Market").transform.GetChild(0).gameObject.SetActive(true); FindObjectOfType<MarketSatinAlim>().butonKontrolEt();}

    /// <summary>
    /// ac_story is set to 0 before scene 0 is reloaded.
    /// </summary>
    public void ReadStory() { PlayerPrefs.SetInt("ac_story", 0);SceneManager.LoadScene(0); }
    public void AyarlariAc()
    {   transform.Find("Ayarlar").gameObject.SetActive(true);
        // The slider is set to the current quality level so it starts where the settings are.
        GameObject.Find("Grafik").GetComponent<Slider>().value = QualitySettings.GetQualityLevel();
    }
    /// <summary>
    /// Every PlayerPrefs key is cleared, including coins, best score, gift stamp and language.
    /// </summary>
    public void DeleteAllData() { PlayerPrefs.DeleteAll(); }

    public void DilDegistir() {
        // The index cycles 0→1→2→3→0: 3 becomes −1 so the +1 below wraps it to 0, and an unset key
        // starts from 0 and becomes 1.
        int dil_indeksi = PlayerPrefs.GetInt("ac_dil"); if (dil_indeksi == 3) { dil_indeksi = -1; }
        PlayerPrefs.SetInt("ac_dil",dil_indeksi+1);

        DilDuzenleyici[] kontrol = FindObjectsOfType<DilDuzenleyici>();
        foreach (DilDuzenleyici p in kontrol) { p.Guncelle(); } 
        // The coin label was reset to its word with the others; its count goes back on.
        parayiKontrolEt();
    }

    /// <summary>
    /// Slider values are floored, so 2.7 selects quality level 2, and expensive changes are applied
    /// immediately.
    /// </summary>
    public void GrafikAyarDegistir(Slider k) {  QualitySettings.SetQualityLevel(Mathf.FloorToInt(k.value), true); }

    /// <summary>
    /// The global listener volume is set, affecting all audio.
    /// </summary>
    public void SesAyarDegistir(Slider k) { AudioListener.volume = k.value; }
    //asagida reklam kontrolü
    private void reklamYukle() 
    {   //android icin farkli oyun id'si
        if (Application.platform == RuntimePlatform.Android) { gameId = "YOUR_UNITY_GAME_ID_ANDROID"; }
        //reklamlari acabilecegi yer orasi
        if (Advertisement.isSupported) {Advertisement.Initialize(gameId);}
        StartCoroutine(reklamiBekle());
    }

    IEnumerator reklamiBekle() 
    {   var options = new ShowOptions { resultCallback = Handle };//handle'i yaratiyosun callbackden gecsin
        // Polls every 0.5 s with no limit until an ad is ready.
        while (!Advertisement.IsReady()) { yield return new WaitForSeconds(0.5f); }//reklam hazir olunca asagidakini çalistir
        Advertisement.Show(placementId,options);//reklam aciliyor
    }

    void Handle(ShowResult res) 
    {   switch (res) 
        {   case ShowResult.Finished: paraEkle(); break;
            // Any result other than Finished, such as Skipped or Failed, gives no coins and shows
            // the reklamYuklenmedi notice.
            default: transform.Find("reklamYuklenmedi").gameObject.SetActive(true); break;
    }   }
}
