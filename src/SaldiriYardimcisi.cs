/*
 * Moves a projectile in a straight line each frame, with its direction chosen by one of three kind
 * flags. On hitting any trigger it hurts NPCs, may spawn an explosion or damage the player, and
 * then destroys itself.
 */
using UnityEngine;

public class SaldiriYardimcisi : MonoBehaviour
{
    private Vector3 dogrultu;

    public bool uzayliSaldirisi, insanSaldirisi, karakterSaldirisi;
    private bool patlamaOlusturabilir;

    public bool ilerle = true;
    public int hizCarpani = 25;

    void Start()
    {   if(uzayliSaldirisi){ dogrultuGuncelle(); transform.LookAt(transform.position + dogrultu); }
        if (karakterSaldirisi) { dogrultuGuncelle(); } 
        // Any shot that hits nothing is removed after 10 seconds.
        Destroy(gameObject, 10.0f);
    }

    public void dogrultuGuncelle() 
    {   if (uzayliSaldirisi) { dogrultu = FindObjectOfType<AlienManager>().transform.TransformDirection(Vector3.back * 25); }
        if (insanSaldirisi) { dogrultu = transform.forward * 25; dogrultu.y = -0.5f; }
        if (karakterSaldirisi) { dogrultu = FindObjectOfType<Oyuncu>().transform.forward * hizCarpani; dogrultu.y = 0;}
        ilerle = true;
        // Detaching makes the world-space movement independent of the former parent.
        transform.parent = null;//ebeveynlikten kurtarir uzayligi
    }

    void Update()
    {   if (ilerle == false) { return; }
        transform.position += dogrultu * Time.deltaTime;
    }

    void OnTriggerEnter(Collider col)
    {
        // Any trigger stops the shot, and it is destroyed at the end either way.
        ilerle = false;
        if (col.tag == "NPC")
        {   if (uzayliSaldirisi) { col.transform.parent.GetComponent<insanHandler>().darbeAl(transform.position, true);}//eger bir NPC'ye degdiyse uzayliya carparsa patlar
            else{ col.transform.parent.GetComponent<insanHandler>().darbeAl(transform.position, false); }//eger insana carparsa patlamaz (carpan NPC olabilir)
        }
        if (col.tag != "Player")
        {  if (uzayliSaldirisi) { FindObjectOfType<Oyun>().patlamaOlustur(transform.position, false); }
            // A character shot explodes only after baslat has set patlamaOlusturabilir.
            if(karakterSaldirisi && patlamaOlusturabilir)
            {   FindObjectOfType<Oyun>().patlamaOlustur(transform.position, false); }
        }
        else 
        {   if (uzayliSaldirisi){ FindObjectOfType<Oyun>().patlamaOlustur(transform.position, true); }//eger uzayli saldirisi ise ve oyuncuya degmisse bu calisiyor
            if (insanSaldirisi) { FindObjectOfType<Oyuncu>().kanAkitmaliHasarAl(transform.position); }//eger insanin karakteri degmisse bu calisiyor
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Prepares a placed object as a stationary hazard: its animation stops, it no longer moves,
    /// its collider and this component are enabled, and it is tagged hasarVerici.
    /// </summary>
    public void baslat() { GetComponent<Animator>().enabled = false; ilerle = false; enabled = true;
        patlamaOlusturabilir = true; GetComponent<BoxCollider>().enabled = true;transform.tag = "hasarVerici";
    }

}
