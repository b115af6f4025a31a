/*
 * Builds a row of road segments at start by cloning "yolPrefab" 14 times. Each clone sits 34.45
 * further along x, with alternating z position and mirrored z scale, and gets humans picked from
 * its "insanRoot". Loading start and end are reported to Yukleniyor. Uzat recycles the rearmost
 * segment through a coroutine: it waits for its turn in the kuyruk queue, then waits until the
 * player is 30 units past the segment along x. It then raises the score, updates the score text
 * and the high-score marker, and moves the segment ahead of the front one. enArkadaki, enOndeki
 * and kuyruk are ring indices into yollar.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using TMPro;
using System.Collections.Generic;

public class HaritaManager : MonoBehaviour
{
    public GameObject[] silahlarForInsan;
    private Transform oyuncu;
    [SerializeField]
    private int enArkadaki, enOndeki;
    private Text skorT;
    private int highSkor;
    [SerializeField]
    private GameObject yuksekGO;
    public int skor { get; set; }
    private int kuyruk;
    private List<Transform> yollar = new List<Transform>();
    #region yolSistemi
    void Start()
    {
        highSkor = PlayerPrefs.GetInt("highSkoruAC");
        FindObjectOfType<Yukleniyor>().baslat();
        StartCoroutine(yolUret());
    }
    IEnumerator yolUret()
    {
        Transform yolPr = transform.Find("yolPrefab");
        // Each pass stores the current segment before cloning it, and the last clone is stored
        // after the loop, so yollar ends with 15 segments.
        for (int i = 0; i < 14; i++)
        {
            yolPr.GetChild(0).GetComponent<EngelHandler>().Karistir();
            yollar.Add(yolPr);
            Vector3 konum = yolPr.GetChild(0).position;
            konum.x += 34.45f;
            // Odd passes use z 17.42 and scale z -1, and even passes use z -17 and scale z 1, so
            // the segments alternate sides.
            if (i % 2 == 1)
            {
                konum.z = 17.42f;
            }
            else
            {
                konum.z = -17;
            }
            yolPr = Instantiate(yolPr, konum, Quaternion.identity, transform);
            int insanSayisi = 1;
            // Time.time is a float, so this holds only when it is an exact multiple of 10 plus i.
            // In every other case the segment gets one human; otherwise it gets 0 to 3.
            if (Time.time % 10 == i)
            {
                insanSayisi = Random.Range(0, 4);
            }
            for (int a = 0; a < insanSayisi; a++)
            {
                Transform insan = insanSec(yolPr.Find("insanRoot"));
                insanKonumlandirVeBoyutlandir(insan, i);
            }
            Vector3 scale = yolPr.localScale;
            if (i % 2 == 1)
            {
                scale.z = -1;
            }
            else
            {
                scale.z = 1;
            }
            yolPr.localScale = scale;
            yield return new WaitForSeconds(0.1f);
        }
        yollar.Add(yolPr);
        // With 15 segments this sets enOndeki to 14; enArkadaki keeps its inspector value.
        enOndeki = yollar.Count - 1;
        FindObjectOfType<Yukleniyor>().bitir();
    }
    void insanKonumlandirVeBoyutlandir(Transform insan, int skalaI)
    {
        // Integer Range excludes its maximum, so local x is 0–14 and z is 10–19.
        insan.localPosition = new Vector3(Random.Range(0, 15), insan.position.y, Random.Range(10, 20));
        Vector3 scale = insan.localScale;
        if (skalaI % 2 == 1)
        {
            scale.z = -1;
        }
        else
        {
            scale.z = 1;
        }
        insan.localScale = scale;
    }
    Transform insanSec(Transform anaDizin)
    {
        // Activates one random child and deactivates the rest. Repeated calls on one root leave
        // only the last pick active. The root needs at least one child, or GetChild(0) fails.
        int rastgele = Random.Range(0, anaDizin.childCount);
        for (int i = 0; i < anaDizin.childCount; i++)
        {
            bool aktifMi = false;
            if (i == rastgele)
            {
                aktifMi = true;
            }
            anaDizin.GetChild(i).gameObject.SetActive(aktifMi);
        }
        return anaDizin.GetChild(rastgele);
    }
    public void Uzat()
    {
        // The coroutine receives the indices as they are before they advance. Example with 15
        // segments: rear 0 and front 14 are passed, then the front becomes 0 and the rear becomes
        // 1.
        StartCoroutine(islemiGerceklestir(enArkadaki, enOndeki));
        enOndeki = enArkadaki;
        enArkadaki = artirVeDenetle(enArkadaki);
    }
    IEnumerator islemiGerceklestir(int i, int s)
    {
        // kuyruk advances only when a recycle finishes, so rapid Uzat calls still move segments
        // one at a time in ring order.
        while (kuyruk != i)
        {
            yield return null;
        }
        while (!oyuncu)
        {
            oyuncu = FindObjectOfType<Oyuncu>().transform;
            yield return null;
        }
        // Only the x distance is measured.
        while (fark(oyuncu.position, yollar[i].position) < 30)
        {
            yield return null;
        }
        skor++;
        // When the score reaches one below the stored best, that best is appended to the marker
        // text and the marker is placed 35 ahead of the player. With no stored best (0), this
        // needs a score of -1 and never fires.
        if(skor == highSkor-1)
        {
            TextMeshPro tmpObj = yuksekGO.transform.Find("yuksekSkor").GetComponent<TextMeshPro>();
            tmpObj.text += highSkor.ToString();
            float oyuncuX = FindObjectOfType<Oyuncu>().transform.position.x;
            yuksekGO.transform.position = new Vector3(oyuncuX + 35, 0.3f, 0);

        }
        if (!skorT)
        {
            skorT = GameObject.Find("skorT").GetComponent<Text>();
        }
        skorT.text = skor.ToString();
        Transform ilk = yollar[i];
        Transform son = yollar[s];
        // Puts the segment 34.45 past the front segment's first child on x, keeps its own y and z,
        // and reshuffles its obstacles.
        ilk.position = new Vector3(son.GetChild(0).position.x + 34.45f, ilk.position.y, ilk.position.z);
        ilk.GetChild(0).GetComponent<EngelHandler>().Karistir();
        kuyruk = artirVeDenetle(kuyruk);
    }
    int artirVeDenetle(int x)
    {
        x++;
        // Wraps to 0 at the list length; for example, 14 becomes 0 when there are 15 segments.
        if (x == yollar.Count)
        {
            x = 0;
        }
        return x;
    }
    #endregion
    float fark(Vector3 a, Vector3 b)
    {
        return Mathf.Abs(a.x - b.x);
    }
}
