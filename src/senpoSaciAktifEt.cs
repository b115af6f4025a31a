/*
 * Handles a character attack or skill that reacts to every second guncelle call. A defensive
 * character gets a jump toward the alien, and anything else has the tag cleared on kemik. While
 * active, its trigger damages NPCs and aliens and collects coins.
 */
using UnityEngine;
using System.Collections;

public class senpoSaciAktifEt : MonoBehaviour
{
    [SerializeField] private bool ikinciKez;
    [SerializeField] private Transform kemik;
    [SerializeField] private bool defansif;//eger karakter savunmaci ise
    [SerializeField] private Transform senpouUcus;

    public void guncelle()
    {   if (ikinciKez == true)
        {   ikinciKez = false; GetComponent<Animator>().SetInteger("saldiriTuru",-1);
            
            if (defansif)
            {   DefansifYetenegiTetikle();}
            else
            {kemik.tag = "Untagged"; }
            return;
        }
        ikinciKez = true;
    }

    void DefansifYetenegiTetikle()
    {   Transform oyuncu = FindObjectOfType<Oyuncu>().transform;
        oyuncu.GetComponent<Animation>().Play("jump");
        // The x gap to the alien is divided by 1.5 and used as the forward push, so an alien 9
        // units ahead gives a push of 6 alongside an upward push of 0.25 × 24 = 6.
        float uzayliMesafesi = FindObjectOfType<AlienManager>().transform.position.x - oyuncu.position.x; uzayliMesafesi /= 1.5f;
        // The force is relative to the player, so the push goes along the player's own forward
        // axis.
        oyuncu.GetComponent<Rigidbody>().AddRelativeForce(new Vector3(0, 0.25f * 24, uzayliMesafesi), ForceMode.Impulse);
        StartCoroutine(jump());
    }

    IEnumerator jump() {
        yield return new WaitForSeconds(1);
        FindObjectOfType<Oyuncu>().GetComponent<Animation>().Play("run");
        // One second after the jump, the run animation resumes and this object turns itself off.
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter(Collider col)
    {   if (col.tag == "NPC")
        {   col.transform.parent.GetComponent<insanHandler>().darbeAl(col.transform.position, false);
            
        }
        else if(col.tag == "uzayli")
        {   col.GetComponent<AlienManager>().yaralan(true,col.transform.position);
        }
        else if(col.tag == "coin")
        {   FindObjectOfType<Oyun>().CoinGuncelle(1);
            Destroy(col.gameObject);
        }
    }


}
