/*
 * At start, this adds every sibling named "nesneBase" to nesneler and shows one random child of
 * each, and also one random child of the sibling "miniNesneBase". When the player enters this
 * trigger, it asks HaritaManager to extend the map.
 */
using UnityEngine;
using System.Collections.Generic;

public class EngelHandler : MonoBehaviour {
    [SerializeField] List<Transform> nesneler;
    HaritaManager haritaErisim;

    private void Start()
    {
        haritaErisim = FindObjectOfType<HaritaManager>();

        // Siblings are added to whatever nesneler already holds from the inspector.
        for (int i = 0; i < transform.parent.childCount; i++)
            if (transform.parent.GetChild(i).name == "nesneBase")
                nesneler.Add(transform.parent.GetChild(i));
        Karistir();
    }
    
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            haritaErisim.Uzat();
        }
    }

    public void Karistir()
    {
        foreach (Transform T in nesneler)
        {
            // With 4 children, rand is 0 to 3 and exactly one is left active; with no children,
            // nothing changes.
            int rand = Random.Range(0, T.childCount);

            for (int i = 0; i < T.childCount; i++)
            {
                if (rand != i)
                {
                    T.GetChild(i).gameObject.SetActive(false);
                }
                else
                {
                    T.GetChild(i).gameObject.SetActive(true);
                }
                    
            }
        }
        // A sibling named "miniNesneBase" must exist, since its child count is read directly.
        Transform minimal = transform.parent.Find("miniNesneBase");

        int rand2 = Random.Range(0, minimal.childCount);

        for (int i = 0; i < minimal.childCount; i++)
        {
            if (rand2 != i)
            {
                minimal.GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                minimal.GetChild(i).gameObject.SetActive(true);
            }

        }
    }
}
