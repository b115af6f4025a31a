using UnityEngine;

/// <summary>
/// The round in the game scene: coins, game over, explosions and the power button.
/// </summary>
public class Oyun : MonoBehaviour
{
    public GameObject darkAura, bijuDamaPrefab, bicaklarPrefab, kanEfekt;
    public Transform uzaylim, oyuncuKamera;
    public bool superYetenekKullaniliyor;

    [SerializeField] GameObject oyunBittiEkrani, patlamaPrefab;

    public void CoinGuncelle(int miktar)
    {
        PlayerPrefs.SetInt("coinAlmightyCorsy", PlayerPrefs.GetInt("coinAlmightyCorsy") + miktar);
    }

    public void OyunuBitir()
    {
        // The game-over screen reads the score of this round from oyunSkoruAC.
        PlayerPrefs.SetInt("oyunSkoruAC", FindObjectOfType<HaritaManager>().skor);
        oyunBittiEkrani.SetActive(true);
    }

    public void patlamaOlustur(Vector3 konum, bool oyuncuyaDegdi)
    {
        Instantiate(patlamaPrefab, konum, Quaternion.identity);
        // An explosion on the runner costs health and shakes the camera for one second.
        if (oyuncuyaDegdi)
        {
            FindObjectOfType<Oyuncu>().hasarAl();
            KameraSallantici sallantici = oyuncuKamera.GetComponent<KameraSallantici>();
            sallantici.StartCoroutine(sallantici.salla(1));
        }
    }

    /// <summary>
    /// The amenotejikara swap: the effect plays at both ends.
    /// </summary>
    public void patlamaOlustur(Vector3 nereden, Vector3 nereye, GameObject efekt)
    {
        Instantiate(efekt, nereden, Quaternion.identity);
        Instantiate(efekt, nereye, Quaternion.identity);
    }

    /// <summary>
    /// The power button: fires the runner's power unless one is still running.
    /// </summary>
    public void superYetenekKullan()
    {
        if (superYetenekKullaniliyor)
            return;
        superYetenekKullaniliyor = true;
        FindObjectOfType<Oyuncu>().superYetenekAc();
    }
}
