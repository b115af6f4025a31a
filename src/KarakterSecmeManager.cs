/*
 * Runs the character selection screen. On enable, it reads the unlocked names from the
 * comma-separated "ac_acikKarakterler", storing "tilki" if the key is absent, and fits the slider
 * to GameManager.karakterler. Showing a character destroys the current "Player" object and spawns
 * the chosen prefab at spawnTransform. It also points the camera at the spawned character and sets
 * buttons, sun and emission by lock state. geriDon and randomSec store "ac_seciliKarakter" and
 * return to the start screen through OyunModunuAc(0).
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class KarakterSecmeManager : MonoBehaviour
{
    [SerializeField]
    private GameObject karakterKilitliBT,gunes, butonSatinAl, onlyOnBox;
    private Transform donecekK;
    [SerializeField]
    private Transform spawnTransform;
    private UnityStandardAssets.Cameras.LookatTarget kamera;
    [SerializeField]
    private List<string> acikKarakterler = new List<string>();
    private List<Transform> karakterler = new List<Transform>();

    private void OnEnable()
    {
        Destroy(GameObject.FindGameObjectWithTag("Player"));
        karakterler = FindObjectOfType<GameManager>().karakterler;
        if (!PlayerPrefs.HasKey("ac_acikKarakterler"))
        {
            PlayerPrefs.SetString("ac_acikKarakterler", "tilki");
            acikKarakterler.Add("tilki");
        }
        else
        {
            // Stored names must be joined with commas; satinAlindi adds to this list only, not to
            // the preference.
            acikKarakterler = PlayerPrefs.GetString("ac_acikKarakterler").Split(',').ToList();
        }
        GameObject.Find("Karakter Kaydırma").GetComponent<Slider>().value = 0;
        // A maximum of count minus one lets the slider value serve as an index, which gec floors.
        GameObject.Find("Karakter Kaydırma").GetComponent<Slider>().maxValue = karakterler.Count - 1;
        kamera = transform.Find("Camera").GetComponent<UnityStandardAssets.Cameras.LookatTarget>();
        karakterGoruntulemeYardimcisi(0);
    }
    private void karakterGoruntulemeYardimcisi(int i)
    {
        Destroy(GameObject.FindGameObjectWithTag("Player"));
        donecekK = Instantiate(karakterler[i], spawnTransform.position, spawnTransform.rotation);
        kamera.SetTarget(donecekK);
        // Lock state is judged by the prefab's first child name.
        if (acikKarakterler.IndexOf(karakterler[i].GetChild(0).name)<0)
        {
            // A "Fake" prefab shows only onlyOnBox with no buy button, and returns before the sun
            // and emission changes.
            if (karakterler[i].tag == "Fake")
            {
                onlyOnBox.SetActive(true);
                butonSatinAl.SetActive(false);
                karakterKilitliBT.SetActive(true);
                return;
            }
            onlyOnBox.SetActive(false);
            butonSatinAl.SetActive(true);
            donecekK.Find("superPower").gameObject.SetActive(false);
            gunes.SetActive(false);
            // A locked character has its superPower hidden, black emission and the sun off; an
            // unlocked one gets white emission and the sun on.
            donecekK.GetChild(1).GetComponent<SkinnedMeshRenderer>().material.SetColor("_EmissionColor", Color.black);
            karakterKilitliBT.SetActive(true);
        }
        else
        {
            onlyOnBox.SetActive(false);
            butonSatinAl.SetActive(false);
            karakterKilitliBT.SetActive(false);
            donecekK.GetChild(1).GetComponent<SkinnedMeshRenderer>().material.SetColor("_EmissionColor", Color.white);
            gunes.SetActive(true);
        }
    }
    public void gec(Slider sl)
    {
        int value = Mathf.FloorToInt(sl.value);
        // "Fake"-tagged copies are missed by the "Player" tag search in the helper, so they are
        // removed here first.
        if (GameObject.FindGameObjectWithTag("Fake"))
        {
            Destroy(GameObject.FindGameObjectWithTag("Fake"));
        }
        karakterGoruntulemeYardimcisi(value);
    }
    public void geriDon()
    {
        GameObject oyuncu = GameObject.FindGameObjectWithTag("Player");
        // A shown "Fake" character is not saved: the stored choice stays and the copy goes.
        if (oyuncu) PlayerPrefs.SetString("ac_seciliKarakter", oyuncu.transform.GetChild(0).name);
        else oyuncu = GameObject.FindGameObjectWithTag("Fake");
        FindObjectOfType<GameManager>().OyunModunuAc(0);
        Destroy(oyuncu);
    }
    public void satinAl()
    {
        // The purchase uses the first child's name, the same name the unlock check reads.
        string karakterAdi = donecekK.GetChild(0).name;
        FindObjectOfType<MarketSatinAlim>().BuySomething(karakterAdi);
    }
    public void satinAlindi(string karakterAdi)
    {
        acikKarakterler.Add(karakterAdi);
        // Redisplays the current slider position, so the bought character now shows as unlocked.
        gec(GameObject.Find("Karakter Kaydırma").GetComponent<Slider>());
    }
    private void Update()
    {
        if (donecekK)
        {
            // Spins 15 degrees per second around y.
            donecekK.Rotate(new Vector3(0, 15, 0)*Time.deltaTime);
        }
    }
    public void randomSec()
    {
        // Integer Range excludes its maximum, so any unlocked name can be picked, whichever
        // character is on display.
        int rnd = Random.Range(0, acikKarakterler.Count);

        string seciliKarakter = acikKarakterler[rnd];
        gunes.SetActive(true);
        GameObject oyuncu = GameObject.FindGameObjectWithTag("Player");
        PlayerPrefs.SetString("ac_seciliKarakter", seciliKarakter);
        FindObjectOfType<GameManager>().OyunModunuAc(0);
        Destroy(oyuncu);
    }
}
