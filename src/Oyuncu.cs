/*
 * Drives a Unity runner character: each frame it moves forward, turns steadily one way, and when
 * it faces within 115 degrees of world left it snaps its heading toward a target held by the Oyun
 * object and briefly shows an aura. superYetenekAc runs every power whose flag is set, and timed
 * coroutines later undo the effects and clear gucKullanimda and Oyun.superYetenekKullaniliyor.
 * Health falls on hits and feeds the canT text. devamEtmiyor is the shared halt flag: set while
 * the hit animation plays and for good at death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.ImageEffects;

public class Oyuncu : MonoBehaviour
{
    public int canMiktari = 100;
    /// <summary>
    /// saga picks the turn direction, devamEtmiyor makes Update return early, the power flags
    /// choose branches in superYetenekAc, and gucKullanimda is true while a power is in effect.
    /// </summary>
    public bool saga, devamEtmiyor, amenotejikara, bijuDama, bicakFirlatma, gizlilik, golgeFelci,senpoDikenSaclar, kismiGenisleme, oneForAll, gucKullanimda;

    private Oyun oyunErisim;

    [SerializeField] AnimationClip kosuAnimasyonu, hasarAnimasyonu;
    [SerializeField] GameObject hariciEfekt;

    Text canText;
    bool auraAcik;
    /// <summary>
    /// Forward speed multiplier: 1 normally, 2 while One For All is active.
    /// </summary>
    int coklayici = 1;
    [SerializeField] float kosuAnimasyonuHizi = 1.0f;

    void Start()
    {
        // Every later method dereferences oyunErisim, so this lookup must find an Oyun in the
        // scene.
        oyunErisim = FindObjectOfType<Oyun>();

        GetComponent<Animation>().Play(kosuAnimasyonu.name);
        GetComponent<Animation>()[kosuAnimasyonu.name].speed = kosuAnimasyonuHizi;

        canText = GameObject.Find("canT").GetComponent<Text>();

        // One For All runners start with 200 health instead of 100.
        if(oneForAll){ canMiktari = 200;}
        // The senpo runner builds its spikes at the start, so the power has them to animate.
        if(senpoDikenSaclar){ StartCoroutine(senpoOlustur());}
    }

    /// <summary>
    /// Adds one spike holder every 0.05 s, 20 in all for aci -90 to -71, each holding a copy of the
    /// first spike. For aci = -90 the holder tilts 20 degrees and its spike -90.
    /// </summary>
    IEnumerator senpoOlustur()
    {
        Transform dikenSaclar = GameObject.Find("dikenSaclarOfansif").transform;
        Transform sac = dikenSaclar.GetChild(0).GetChild(0);

        for(int aci=-90 ; aci<-70 ; ++aci){

            GameObject go = new GameObject("senpo"+aci.ToString());
            go.transform.parent = dikenSaclar;
            go.transform.localPosition = new Vector3(0,0,0);

            // Angles in degrees: the holder tilts aci+110 about x and its spike aci about x.
            go.transform.localRotation = Quaternion.Euler(aci+110, 0, 0);

            Transform t = Instantiate(sac , go.transform.position , Quaternion.identity , go.transform);
            t.localRotation = Quaternion.Euler(aci, 0, 0);

            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Clearing auraAcik after the 1.5 s in scaled time lets Update show the aura again.
    /// </summary>
    IEnumerator auraKapa()
    {
        yield return new WaitForSeconds(1.5f);
        auraAcik = false;

        oyunErisim.darkAura.SetActive(false);
    }

    void Update()
    {
        if(devamEtmiyor)
            return;

        // Setting devamEtmiyor makes later frames return at the top, so the death animation and
        // OyunuBitir run once.
        if(canMiktari <= 0){ devamEtmiyor = true; GetComponent<Animation>().Play("death");  oyunErisim.OyunuBitir(); }
        canText.text = canMiktari.ToString();

        // While One For All is active the steering toward the target is skipped, so the runner
        // keeps its own heading.
        if(!(oneForAll && gucKullanimda)){
            
            // Vector3.Angle already returns 0 to 180, so the check is true when forward is within
            // 115 degrees of world -x.
            if(Mathf.Abs(Vector3.Angle(transform.forward , Vector3.left)) <= 115)
            {
                // auraAcik keeps the aura coroutine from being restarted every frame the runner
                // stays in this cone.
                if(!auraAcik)
                { oyunErisim.darkAura.SetActive(true); auraAcik=true; StartCoroutine(auraKapa()); }

                transform.LookAt(oyunErisim.uzaylim);
                Quaternion donus = transform.rotation;
                // Zeroing the x and z parts drops the tilt that LookAt adds, keeping the runner
                // upright while it turns about y.
                donus.x = 0;donus.z = 0;
                transform.rotation = donus;
            }
        }
        
        // 10 units per second, or 20 when coklayici is 2.
        transform.position += transform.forward * 10 * Time.deltaTime *coklayici;

        // The runner always turns at 22 degrees per second about y; saga flips the sign.
        int hiz=-22;
        if(saga){hiz = 22;}
        transform.Rotate(new Vector3(0,hiz,0) * Time.deltaTime);
    }
    /// <summary>
    /// "gorunmezlik" reaches every insanHandler in the scene whatever the radius; other types act
    /// only on colliders within yariCap. With golgeFelci set, non-character SaldiriYardimcisi
    /// objects in range also have ilerle cleared, whichever engelTuru is passed.
    /// </summary>
    void insanlariEngelle(float yariCap , string engelTuru)
    {
        if(engelTuru == "gorunmezlik")
        {
            insanHandler[] sahnedekiInsanlar = FindObjectsOfType<insanHandler>();
            foreach (insanHandler insan in sahnedekiInsanlar)
            {
                insan.karakterGorunmuyor();
            }
            return;
        }

        Collider[] civardakiNesneler = Physics.OverlapSphere(transform.position,yariCap);
        for(int i=0 ; i<civardakiNesneler.Length ; ++i)
        {
            if(civardakiNesneler[i].GetComponent<insanHandler>())
            {
                if(engelTuru == "kafaKarisikligi"){
                    civardakiNesneler[i].GetComponent<insanHandler>().kafaKaristir();
                }
                else if(engelTuru == "golgeTutulmasi"){
                    civardakiNesneler[i].GetComponent<insanHandler>().golgeFelciBasladi();
                }
            }
            if(golgeFelci && civardakiNesneler[i].GetComponent<SaldiriYardimcisi>() && !civardakiNesneler[i].GetComponent<SaldiriYardimcisi>().karakterSaldirisi){
                civardakiNesneler[i].GetComponent<SaldiriYardimcisi>().ilerle=false;
            }
        }
    }

    /// <summary>
    /// Flags are checked one after another, so several powers can fire in one call, and sure keeps
    /// the last value set: One For All then golgeFelci gives 10 s. superAcilsinMi goes false for
    /// gizlilik and bicakFirlatma because their own coroutines clear superYetenekKullaniliyor.
    /// </summary>
    public void superYetenekAc()
    {
        float sure = 1.5f;
        bool superAcilsinMi = true;

		if (amenotejikara)
		{   
            gucKullanimda=true;
            insanlariEngelle(100,"kafaKarisikligi");
			
			// Only the first "degisebilirNesne" within 25 units is used because of the break; with
			// none, the camera is untouched and sure stays 1.5.
			Collider[] degisebilirListesi = Physics.OverlapSphere(transform.position , 25.0f);
            for(int i=0 ; i<degisebilirListesi.Length ; ++i)
            {
                if(degisebilirListesi[i].tag == "degisebilirNesne")
                { 
                    oyunErisim.oyuncuKamera.GetChild(0).gameObject.SetActive(true);
                    oyunErisim.oyuncuKamera.GetComponent<Grayscale>().enabled = true;
                    oyunErisim.oyuncuKamera.GetComponent<LookatTarget>().SetTarget(degisebilirListesi[i].transform);
                    oyunErisim.oyuncuKamera.GetComponent<SmoothFollow>().setTarget(degisebilirListesi[i].transform);
                    
                    oyunErisim.patlamaOlustur(transform.position , degisebilirListesi[i].transform.position , hariciEfekt);
                    // The swapped object leaves layer 8 after 0.7 s in
                    // amenotejikaraEtkisiniKaldir; the runner's child is put back by
                    // superYetenekKapa.
                    degisebilirListesi[i].gameObject.layer = 8;
                    transform.GetChild(1).gameObject.layer = 8;

                    // The runner and the object trade positions.
                    Vector3 SonKonum = transform.position;
                    transform.position = degisebilirListesi[i].transform.position; 
                    degisebilirListesi[i].transform.position  = SonKonum;
                    
                    FindObjectOfType<HaritaManager>().Uzat();
                    sure = 0.7f;
                    StartCoroutine(amenotejikaraEtkisiniKaldir( degisebilirListesi[i].gameObject , sure));
                    break;
                }
            }
		}

        if(oneForAll)
        {
            gucKullanimda = true;
            coklayici = 2;
            // The run animation is doubled to match coklayici 2.
            GetComponent<Animation>()[kosuAnimasyonu.name].speed = kosuAnimasyonuHizi*2;
            sure = 3.0f;
        }

        if (gizlilik)
		{
            gucKullanimda=true;
            insanlariEngelle(100,"gorunmezlik");

            transform.GetChild(1).GetComponent<ShaderDegistir>().degistir(2);
            StartCoroutine(gizlilikEtkisiniKaldir());
            // gizlilikEtkisiniKaldir clears the power flags itself after the 11 s.
            superAcilsinMi = false;

            FindObjectOfType<AlienManager>().karakterGorunmezOldu();
		}

        if(golgeFelci)
        {
            gucKullanimda=true;
            insanlariEngelle(100,"golgeTutulmasi");

            // Detaching leaves the technique where it was cast while the runner moves on; it is
            // reattached after the 10 s.
            Transform golgeFelciObjesi = transform.Find("golgeFelciTeknigi");
            golgeFelciObjesi.parent = null;

            golgeFelciObjesi.GetComponent<Animator>().Play("genisleme");
            
            sure = 10.0f;

            
            StartCoroutine(golgeFelciTeknigininParentDegistir(golgeFelciObjesi , sure));
        }

        if (bijuDama)
		{
            // Biju Dama only spawns its prefab under attackPoint and does not set gucKullanimda.
            Transform point = GameObject.Find("attackPoint").transform;
			Instantiate(oyunErisim.bijuDamaPrefab,point.position,point.rotation,point);
		}
        
		if (bicakFirlatma)
		{   
            gucKullanimda = true;
            StartCoroutine(OrneklendirBicaklar(oyunErisim.bicaklarPrefab));
            superAcilsinMi = false;
		}
        
        if(senpoDikenSaclar)
        {
            Transform dikenSaclar = GameObject.Find("dikenSaclarOfansif").transform;
            for(int i=0 ; i<dikenSaclar.childCount ; ++i)
            {
                // Every spike under the holder gets saldiriTuru 0, including those made by
                // senpoOlustur.
                dikenSaclar.GetChild(i).GetChild(0).GetComponent<Animator>().SetInteger("saldiriTuru" , 0);
            }
        }
        if(superAcilsinMi)
            StartCoroutine(superYetenekKapa(sure));
    }

    /// <summary>
    /// After the real-time wait, reattaches the technique, clears gucKullanimda, plays "daralma"
    /// and recentres it on the runner.
    /// </summary>
    IEnumerator golgeFelciTeknigininParentDegistir(Transform gft , float sure)
    {
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(sure));
        gft.parent = transform;

        gucKullanimda = false;

        transform.Find("golgeFelciTeknigi").GetComponent<Animator>().Play("daralma");
        gft.localPosition = new Vector3(0,0,0);
    }
    /// <summary>
    /// Ends invisibility in two real-time steps: the shader changes at 10 s, and people and aliens
    /// are told the runner is visible 1 s later.
    /// </summary>
    IEnumerator gizlilikEtkisiniKaldir()
    {
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(10.0f));

        transform.GetChild(1).GetComponent<ShaderDegistir>().degistir(1);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1.0f));
        
        insanHandler[] insanlar = FindObjectsOfType<insanHandler>();
        foreach (insanHandler i in insanlar)
        {
            i.karakteriGorunuyor();
        }

        FindObjectOfType<AlienManager>().karakterGorunurOldu();
        gucKullanimda = false;
        oyunErisim.superYetenekKullaniliyor = false;
    }

    IEnumerator amenotejikaraEtkisiniKaldir(GameObject n , float sure)
    {
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(sure));
        n.layer=0;
        gucKullanimda = false;
    }

    /// <summary>
    /// Waits sure real seconds, so slowed time does not stretch it, then undoes the camera swap,
    /// restores time scale and the One For All boost, and frees the super.
    /// </summary>
    public IEnumerator superYetenekKapa(float sure)
    {
        yield return StartCoroutine( CoroutineUtil.WaitForRealSeconds(sure) );
        if(amenotejikara)
        {
            oyunErisim.oyuncuKamera.GetComponent<Grayscale>().enabled = false;
            oyunErisim.oyuncuKamera.GetComponent<LookatTarget>().SetTarget(this.transform);
            oyunErisim.oyuncuKamera.GetComponent<SmoothFollow>().setTarget(this.transform);

            transform.GetChild(1).gameObject.layer = 0;
            oyunErisim.oyuncuKamera.GetChild(0).gameObject.SetActive(false);
            Time.timeScale = 1;
        }

        if(oneForAll){ 
            gucKullanimda = false;
            coklayici = 1;
            GetComponent<Animation>()[kosuAnimasyonu.name].speed = kosuAnimasyonuHizi;
        }

        oyunErisim.superYetenekKullaniliyor = false;
    }

    IEnumerator OrneklendirBicaklar(GameObject go){
        Transform point = GameObject.Find("attackPoint").transform;
        // Whole seconds since start modulo 15 gives 0 to 14 knives; at Time.time 47.3, 47 % 15 =
        // 2, and at 45.x none spawn and the power ends at once.
        int sayac = Mathf.FloorToInt(Time.time)%15;
        for(int i=0 ; i<sayac ; ++i)
        {
            Vector3 konum = point.position;
            // Each knife is parented to attackPoint, given speed factor 60, and spaced 0.3 s apart
            // in scaled time.
            Instantiate(go,konum,Quaternion.identity , point).GetComponent<SaldiriYardimcisi>().hizCarpani = 60;
            yield return new WaitForSeconds(0.3f);
        }

        oyunErisim.superYetenekKullaniliyor = false;
        gucKullanimda = false;
    }

	/// <summary>
	/// Ends only the One For All boost; superYetenekKullaniliyor is still cleared later by
	/// superYetenekKapa.
	/// </summary>
	public void forceToClose()
	{
        gucKullanimda = false;
        coklayici = 1;
        GetComponent<Animation>()[kosuAnimasyonu.name].speed = kosuAnimasyonuHizi;
    }
    void OnCollisionEnter(Collision col)
    {
        // Ramming an NPC, alien or swappable object while boosted ends the boost early.
        if(oneForAll && gucKullanimda)
        {
            if(col.collider.tag == "NPC" || col.collider.tag == "uzayli" || col.collider.tag == "degisebilirNesne")
            {
                forceToClose();
            }
        }

        // A "coin" hit adds one coin and destroys the coin object.
        if (col.collider.tag == "hasarVerici")
        {
            hasarAl();
        }
        else if (col.collider.tag == "coin")
        {
            oyunErisim.CoinGuncelle(1);
            Destroy(col.gameObject);
        }
    }

    public void hasarAl()
    {
        // Integer Random.Range excludes its max, so a hit costs 10 to 15; devamEtmiyor stops
        // movement until kosuAnimasyonunaDon ends.
        canMiktari -= Random.Range(10,16);
        StartCoroutine(kosuAnimasyonunaDon());
        devamEtmiyor = true;
    }
    public void kanAkitmaliHasarAl(Vector3 konum){

        if(oneForAll)
            return;

        // Bleeding costs 1 to 3 with no pause, and One For All runners are immune.
        canMiktari -= Random.Range(1,4);
        Instantiate(oyunErisim.kanEfekt,konum,Quaternion.identity);
    }

    IEnumerator kosuAnimasyonunaDon()
    {
        GetComponent<Animation>().Play(hasarAnimasyonu.name);
        // Waits the clip length in real time before running resumes.
        yield return new WaitForSecondsRealtime(hasarAnimasyonu.length);
        GetComponent<Animation>().Play(kosuAnimasyonu.name);
        devamEtmiyor = false;
    }

	/// <summary>
	/// Polls realtimeSinceStartup each frame, so the wait runs even when Time.timeScale is slowed
	/// or zero; a time of zero or less ends without yielding.
	/// </summary>
	public static class CoroutineUtil {
    public static IEnumerator WaitForRealSeconds(float time){
        float start = Time.realtimeSinceStartup;
        while(Time.realtimeSinceStartup < start + time)
        {
            yield return null;
        }
    }
}
}
