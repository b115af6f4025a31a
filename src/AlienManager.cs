/*
 * Moves the alien forward along its own facing each frame and teleports it when needed. It
 * teleports forward when the player's x reaches or passes its own, and sideways when something
 * lies within 5 units ahead. In each tenth whole second it fires a projectile at the player,
 * unless it is already firing or hidden. Teleports and attacks reuse two particle objects, the
 * serialized one and a copy made in Start, as departure and arrival effects. Triggers tagged
 * "hasarVerici" call yaralan, which ignores further hits for 2.5 seconds. A near head-on hit sets
 * kritikHasar for 5 seconds, which stops forward movement and attacks and lengthens the forward
 * jump.
 */
using UnityEngine;
using System.Collections;

public class AlienManager : MonoBehaviour {
    Animator anims;
    /// <summary>
    /// atesEdiyor is set when saldir starts and cleared 1 realtime second later, so only one attack
    /// runs at a time.
    /// </summary>
    bool atesEdiyor, gorunmez;
    bool kritikHasar;
    [SerializeField] Transform silahUcu;
    [SerializeField] Transform yanarTop;

    [SerializeField] GameObject isinlanma1;
    GameObject isinlanma2;
    Transform oyuncu;
    [SerializeField] float[] sinirlarX;
    [SerializeField] AnimationClip getHit;
    public GameObject kanEfekti;
    [SerializeField] GameObject dnaSarmali;
    bool dnaBiraktik;

    public int hiz=10;
    /// <summary>
    /// As a layer mask, -5 has every bit set except bit 2, so the raycast hits all layers but layer
    /// 2, which Unity reserves as Ignore Raycast.
    /// </summary>
    int engeliIgnore=-5;

	// Use this for initialization
	void Start () {
        
        anims = GetComponent<Animator>();
        // The copy is parked high above the scene and hidden; isinlan and saldir move it into
        // place and show it.
        isinlanma2 = Instantiate(isinlanma1, new Vector3(0, 100, 0), Quaternion.identity);
        isinlanma2.SetActive(false);
        oyuncu=FindObjectOfType<Oyuncu>().transform;

    }

    /// <summary>
    /// While gorunmez is set, Update starts no new attack until karakterGorunurOldu clears it.
    /// </summary>
    public void karakterGorunmezOldu()
    {
        gorunmez = true;
    }

    public void karakterGorunurOldu()
    {
        gorunmez = false;
    }
	
	// Update is called once per frame
	void Update () {

        // isinlan sets the new position before its first yield, so the forward jump happens within
        // this frame.
        if (oyuncu.position.x >= transform.position.x)
        {
            StartCoroutine(isinlan("x"));
        }
        

        // Something within 5 units ahead triggers a sideways teleport, and the return skips moving
        // into the obstacle this frame.
        if(Physics.Raycast(transform.position,transform.TransformDirection(Vector3.forward), 5, engeliIgnore))
        {
            StartCoroutine(isinlan("z"));
            return;
        }

        if (kritikHasar) return;
        else
        {
            transform.position+=transform.TransformDirection(Vector3.forward*hiz)*Time.deltaTime;
        }


        if (atesEdiyor || gorunmez) return;

        // FloorToInt makes this true for a whole second, e.g. at Time.time 20.4 the floor is 20
        // and 20 % 10 is 0.
        if(Mathf.FloorToInt(Time.time) % 10 == 0)
        {
            atesEdiyor = true;
            StartCoroutine(saldir());
        }

    }   

    IEnumerator isinlan(string axis)
    {
        Vector3 pos = transform.position;
        isinlanma1.transform.position = pos + Vector3.up;
        isinlanma1.SetActive(true);
        isinlanma1.GetComponent<ParticleSystem>().Play();

        // "z" sidesteps and "x" jumps forward; any other string keeps the current position, apart
        // from the clamp below.
        if (axis == "z")
        {
            // When something is within 5 units to the left, the alien moves right, otherwise left,
            // by 2 to 9 units, because the integer Random.Range excludes its maximum.
            if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.left),5))
                pos += transform.TransformDirection(Vector3.right * Random.Range(2, 10));
            else
                pos -= transform.TransformDirection(Vector3.right * Random.Range(2, 10));
        }else if(axis == "x"){
            int zipla=10;
            // A critically hit alien jumps 25 units instead of 10.
            if (kritikHasar) zipla = 25;
            pos += transform.TransformDirection(Vector3.forward * zipla);
        }

        // sinirlarX needs two entries. A z above sinirlarX[1] or below sinirlarX[0] is clamped to
        // that limit.
        if (pos.z > sinirlarX[1] || pos.z < sinirlarX[0]){
            pos.z = Mathf.Clamp(pos.z, sinirlarX[0], sinirlarX[1]);
        }

        isinlanma2.transform.position = pos + Vector3.up;
        isinlanma2.SetActive(true);
        isinlanma2.GetComponent<ParticleSystem>().Play();
        transform.position = pos;
        // The effects stay visible for 2 real seconds whatever Time.timeScale is.
        yield return new WaitForSecondsRealtime(2);
        isinlanma1.SetActive(false);
        isinlanma2.SetActive(false);
    }

    IEnumerator saldir()
    {
        anims.Play("atesEt");
        Vector3 pos = transform.position; 
        isinlanma1.transform.position = pos+new Vector3(5,1,0);
        isinlanma1.SetActive(true);
        isinlanma1.GetComponent<ParticleSystem>().Play();
        // The projectile starts at the player's z, 2.5 units back in x from the alien, and points
        // at the player, so it flies toward them.
        pos.z = oyuncu.position.z;
        pos.x -= 2.5f;
        isinlanma2.transform.position = pos;
        isinlanma2.SetActive(true);
        isinlanma2.transform.LookAt(oyuncu.transform);
        isinlanma2.GetComponent<ParticleSystem>().Play();
        Instantiate(yanarTop, isinlanma2.transform.position, isinlanma2.transform.rotation);
        yield return new WaitForSecondsRealtime(1);
        atesEdiyor = false;
    }

    public void yaralan(bool kritikMi,Vector3 konum)
    {
        // dnaBiraktik blocks any new hit until dnaBariyeriKaldir clears it 2.5 seconds later.
        if (!dnaBiraktik)
        {
            Instantiate(kanEfekti, konum, Quaternion.identity);
            // The DNA pickup keeps the hit's x and z but sits at a fixed height of 0.58.
            konum.y = 0.58f;
            Instantiate(dnaSarmali, konum, Quaternion.identity);
            
            if (kritikMi)
            {
                kritikHasar = true;
                StartCoroutine(kritikKaldir());
                anims.Play("olumGibi");
            }else{
                anims.Play("vurul");
            }


            dnaBiraktik = true;
            StartCoroutine(dnaBariyeriKaldir());

        }

    }

    IEnumerator dnaBariyeriKaldir()
    {
        yield return new WaitForSecondsRealtime(2.5f);
        dnaBiraktik = false;
    }

    IEnumerator kritikKaldir()
    {
        yield return new WaitForSecondsRealtime(5);
        kritikHasar = false;
        
    }

    private void OnTriggerEnter(Collider obje)
    {
        if (obje.tag == "hasarVerici")
        {

            // When the player's oneForAll is set, forceToClose is called before the damage is
            // applied.
            if (oyuncu.GetComponent<Oyuncu>().oneForAll)
            {
                oyuncu.GetComponent<Oyuncu>().forceToClose();
            }
            
            Vector3 alienRotasyonu = transform.TransformDirection(Vector3.back);
            Vector3 darbeRotasyonu = obje.transform.TransformDirection(Vector3.forward);

            // The hit counts as critical when the striking object's forward lies within 15 degrees
            // of the alien's back: a projectile flying straight into the alien's face gives 0
            // degrees, while one crossing from the side gives 90.
            float aci = Vector3.Angle(darbeRotasyonu, alienRotasyonu);

            if(Mathf.Abs(aci) <15){
                yaralan(true,obje.transform.position);
            }else{
                yaralan(false,obje.transform.position);
            }

        }
    }


}
