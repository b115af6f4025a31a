/*
 * Controls a human enemy through four flags. saldiriyor covers an attack or the wait for loading;
 * scriptDurdu pauses Update; engelli is confusion; kontrolAltinda is set for 6 seconds after
 * touching an "uzayli"-tagged collider. Update checks them in that order and starts an attack only
 * while kontrolAltinda is set. Public methods called from outside apply paralysis, confusion,
 * hiding, pain and hit reactions. Each one sets scriptDurdu, which a coroutine or a matching
 * release method later clears. atesEt spawns the projectile for the current weapon index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class insanHandler : MonoBehaviour
{
    public bool kontrolAltinda, scriptDurdu;
    bool saldiriyor;

    public bool engelli;
    Transform oyuncu;
    public Transform spawnP;
    GameObject[] silahlar;
    [SerializeField]
    AnimationClip shot, thrw, idle, confused;
    [SerializeField]
    int silahIndex;
    [SerializeField]
    Transform silahPistol;
    Animator anim;
    [SerializeField]
    ParticleSystem confusedEf, parallsyedEf;
    // Start is called before the first frame update
    void Start()
    {
        // Keeps Update from attacking until the loading coroutine has set anim and silahlar.
        saldiriyor = true;
        StartCoroutine(oyununYuklenmesiniBekle());
    }
    IEnumerator oyununYuklenmesiniBekle()
    {
        // Polls once per second until an Oyuncu exists.
        while (!FindObjectOfType<Oyuncu>())
        {
            yield return new WaitForSeconds(1);
        }
        oyuncu = FindObjectOfType<Oyuncu>().transform;
        silahlar = FindObjectOfType<HaritaManager>().silahlarForInsan;
        // Replaces the inspector value of silahIndex.
        silahIndex = Random.Range(0, silahlar.Length);
        anim = GetComponent<Animator>();
        saldiriyor = false;
    }
    public void golgeFelciBasladi()
    {
        scriptDurdu = true;
        // Disabling the Animator freezes the pose for the 10 seconds before golgeFelciBitti
        // re-enables it.
        anim.enabled = false;
        parallsyedEf.gameObject.SetActive(true);
        parallsyedEf.Play();
        StartCoroutine(golgeFelciBitti());
    }
    IEnumerator golgeFelciBitti()
    {
        yield return new WaitForSeconds(10);
        scriptDurdu = false;
        anim.enabled = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (scriptDurdu)
        {
            return;
        }
        if (saldiriyor)
        {
            if (oyuncu)
            {
                transform.LookAt(oyuncu);
            }
            return;
        }
        // Sets scriptDurdu so this branch runs only once; engelKaldir clears both flags after 5
        // real seconds.
        if (engelli)
        {
            scriptDurdu = true;
            StartCoroutine(engelKaldir());
            return;
        }
        if (!kontrolAltinda)
        {
            return;
        }
        if (kontrolAltinda && !engelli)
        {
            // Raising saldiriyor first makes later frames return early until saldir finishes.
            saldiriyor = true;
            StartCoroutine(saldir());
        }
    }
    IEnumerator engelKaldir()
    {
        yield return new WaitForSecondsRealtime(5);
        engelli = false;
        scriptDurdu = false;
    }
    IEnumerator saldir()
    {
        if (silahIndex == 0)
        {
            anim.Play(shot.name);
        }
        else
        {
            anim.Play(thrw.name);
        }
        // Repeats 1 to 6 times. The wait always uses the shot clip length, even for a throw; for
        // example, a 0.8 s clip with 3 repeats waits 2.4 s.
        int kez = Random.Range(1, 7);
        anim.SetInteger("saldiriKaldi", kez);
        float sure = shot.length * kez;
        yield return new WaitForSeconds(sure);
        saldiriyor = false;
        // Cycles through the weapons; with two weapons the index goes 0, 1, 0.
        silahIndex = (silahIndex + 1) % silahlar.Length;
        anim.Play(idle.name);
    }
    public void kafaKaristir()
    {
        engelli = true;
        anim.SetInteger("saldiriKaldi", 0);
        anim.Play(confused.name);
        confusedEf.gameObject.SetActive(true);
        confusedEf.Play();
    }
    public void karakterGorunmuyor()
    {
        scriptDurdu = true;
        anim.Play(confused.name);
        confusedEf.gameObject.SetActive(true);
        anim.SetInteger("saldiriKaldi", 0);
        confusedEf.Play();
    }
    public void karakteriGorunuyor()
    {
        scriptDurdu = false;
        anim.Play(idle.name);
    }
    public void atesEt()
    {
        // A confused human ends its attack without spawning anything.
        if (engelli)
        {
            saldiriyor = false;
            return;
        }
        // Only weapon index 0 spawns a projectile here, and each spawn lowers the remaining count
        // in "saldiriKaldi" by one.
        if (silahIndex == 0)
        {
            Transform mermi = Instantiate(silahlar[silahIndex], spawnP.position, spawnP.localRotation, spawnP).transform;
            Quaternion rot = mermi.localRotation;
            rot.x = 0;
            rot.y = 0;
            rot.z = 0;
            mermi.localRotation = rot;
            mermi.GetComponent<SaldiriYardimcisi>().dogrultuGuncelle();
            anim.SetInteger("saldiriKaldi", anim.GetInteger("saldiriKaldi") - 1);
        }
    }
    public void silahiOrtayaCikar()
    {
        silahPistol.gameObject.SetActive(true);
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "uzayli")
        {
            StartCoroutine(uzayliEtkisiFn());
        }
    }
    /// <summary>
    /// Opens a 6 second real-time window in which Update can start an attack.
    /// </summary>
    IEnumerator uzayliEtkisiFn()
    {
        kontrolAltinda = true;
        yield return new WaitForSecondsRealtime(6);
        kontrolAltinda = false;
    }
    public void uzayliyaAtesEt(Transform hologram)
    {
        scriptDurdu = true;
        anim.Play(shot.name);
        StartCoroutine(projeksiyonEtkisiKaldir(hologram));
    }
    IEnumerator projeksiyonEtkisiKaldir(Transform hologram)
    {
        yield return new WaitForSeconds(4);
        // Turns toward a point 2 units past the hologram on x, halfway through an 8 second pause.
        transform.LookAt(hologram.position + new Vector3(2, 0, 0));
        yield return new WaitForSeconds(4);
        scriptDurdu = false;
        anim.Play(idle.name);
    }
    public void aciCek()
    {
        anim.SetInteger("saldiriKaldi", 0);
        anim.SetInteger("aciCek", 15);
        anim.Play("aciCekAnim");
        scriptDurdu = true;
        StartCoroutine(aciCekmeyiBitir());
    }
    IEnumerator aciCekmeyiBitir()
    {
        // Counts "aciCek" down from 15 by one each second, so the pause lasts about 15 seconds.
        while (anim.GetInteger("aciCek") > 0)
        {
            anim.SetInteger("aciCek", anim.GetInteger("aciCek") - 1);
            yield return new WaitForSeconds(1);
        }
        scriptDurdu = false;
    }
    public void darbeAl(Vector3 hitPos,bool uzaylidan)
    {
        scriptDurdu = true;
        if (!uzaylidan)
        {
            Instantiate(FindObjectOfType<AlienManager>().kanEfekti, hitPos, Quaternion.identity);
        }
        // A hit with a larger x than this human uses "kanDarbB", or "patlamaDarbesiArka" when from
        // the alien. Any other hit uses "kanDarbF", or "patlamaDarbesiOn" when from the alien. The
        // pause lasts until patlamaDarbesiSonlandir or kanDarbesiSal clears it.
        string animAdi = "patlamaDarbesiArka";
        if (hitPos.x > transform.position.x)
        {
            if (!uzaylidan)
            {
                animAdi = "kanDarbB";
            }
        }
        else
        {
            if (uzaylidan)
            {
                animAdi = "patlamaDarbesiOn";
            }
            else
            {
                animAdi = "kanDarbF";
            }
        }
        anim.SetBool(animAdi, true);
    }
    public void patlamaDarbesiSonlandir()
    {
        scriptDurdu = false;
        anim.SetBool("patlamaDarbesiArka", false);
        anim.SetBool("patlamaDarbesiOn", false);
    }
    public void kanDarbesiSal()
    {
        scriptDurdu = false;
        anim.SetBool("kanDarbB", false);
        anim.SetBool("kanDarbF", false);
    }
}
