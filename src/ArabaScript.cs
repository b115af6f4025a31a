/*
 * Each time the car is enabled, it waits for the player's transform, places itself 95 units ahead
 * of the player in x and shows one random child. Each frame it drives forward at 15 units per
 * second and turns while an "NPC" or "uzayli" object is within 5 units ahead. It deactivates
 * itself 4 seconds after its x falls to or behind the player's.
 */
using UnityEngine;
using System.Collections;

public class ArabaScript : MonoBehaviour {
    Transform oyuncu;
    bool sonlandiriliyor;
    private void Start()
    {
        oyuncu = FindObjectOfType<Oyuncu>().transform;
    }

    private void OnEnable()
    {
        StartCoroutine(gereksinimleriGider());
    }
    
    IEnumerator gereksinimleriGider()
    {
        sonlandiriliyor = false;

        // OnEnable runs before Start on the first enable, so oyuncu can still be null here; the
        // loop waits one frame at a time until Start assigns it.
        while (!oyuncu)
            yield return null;
        transform.position = new Vector3(oyuncu.position.x + 95, transform.position.y, transform.position.z);

        // The integer Random.Range excludes its maximum, so with 3 children rand is 0, 1 or 2 and
        // exactly one child stays active.
        int rand = Random.Range(0, transform.childCount);

        for (int i = 0; i < transform.childCount; i++)
        {
            if (rand != i)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                transform.GetChild(i).gameObject.SetActive(true);
            }
        }
    }

    // Update is called once per frame
    void Update () {

        transform.Translate(Vector3.forward * 15 * Time.deltaTime);

        RaycastHit hit;

        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, 5))
        {
            if (hit.collider.tag == "NPC" || hit.collider.tag=="uzayli")
            {
                // The car turns 15 degrees per second about its up axis for as long as the blocker
                // stays in the ray.
                transform.Rotate(Vector3.up * 15 * Time.deltaTime);
            }
        }

        if (sonlandiriliyor) return;

        if (!oyuncu)
            return;

        // Once the player passes the car, it is disabled 4 seconds later. sonlandiriliyor stops this
        // check from repeating.
        if (transform.position.x <= oyuncu.position.x)
        {
            sonlandiriliyor = true;
            StartCoroutine(sonlandir());
        }
            
        
	}

    IEnumerator sonlandir()
    {
        yield return new WaitForSeconds(4);
        gameObject.SetActive(false);
    }

}
