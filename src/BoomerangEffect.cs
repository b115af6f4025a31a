/*
 * Runs the effect in timed phases set by firlat. First sap grows for 2 seconds, then govde grows
 * for 2 seconds. Next the object spins while each item under child 1 is made a trigger with
 * SaldiriYardimcisi, one every half second. Finally everything shrinks and drifts back down, the
 * player's gucKullanimda is cleared and the object is destroyed 2 seconds later.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class BoomerangEffect : MonoBehaviour {
    float startTime;
    int asama ;
    Quaternion rot;
    Transform sap, govde;
    [SerializeField] Vector3 rel=new Vector3(0,0.1f,0);
    List<Transform> firlatilabilirler=new List<Transform>();
    int reverse=1;
	// Use this for initialization
	void Start () {
        sap = transform.Find("sap");
        // The items are collected before their parent is moved under govde, so they scale and move
        // together with govde.
        Transform nesneler = transform.GetChild(1);
        for(int i = 0; i < nesneler.childCount; i++)
        {
            firlatilabilirler.Add(nesneler.GetChild(i));
        }

        govde = transform.GetChild(0);
        nesneler.parent = govde;

        // govde starts at 0.1 and grows 0.8 per second for 2 seconds, to about 1.7.
        govde.localScale = new Vector3(0.1f,0.1f,0.1f);
        startTime = Time.time;
        rot = transform.rotation;
        StartCoroutine(firlat());
	}
	
	// Update is called once per frame
	void Update () {
        // Phases of asama: 0 grows sap, 1 grows govde, 2 spins, 3 shrinks and moves back. firlat
        // advances the phases.
        if (asama == 0)
        {
            Vector3 size = sap.localScale;
            size.y += 0.9f * Time.deltaTime;
            sap.localScale = size;
            sap.position += new Vector3(0, 0, 0.6f) * Time.deltaTime;
            // With rel at its default of (0, 0.1, 0), the object rises 0.1 units per second here;
            // after reverse becomes -1 in phase 3, it sinks at the same rate.
            transform.position += rel * Time.deltaTime*reverse;
        }else if (asama == 1)
        {
            govde.localScale += new Vector3(0.8f, 0.8f, 0.8f) * Time.deltaTime;
            govde.position += new Vector3(0, 0, 0.5f) * Time.deltaTime;
        }
        else if (asama == 2)
        {
            // The spin is 30 degrees per frame and is not scaled by deltaTime.
            transform.Rotate(transform.up * 30);
        }
        else if (asama == 3)
        {
            transform.position += rel * Time.deltaTime*reverse;
            govde.localScale -= new Vector3(0.8f, 0.8f, 0.8f) * Time.deltaTime;
            sap.localScale -= new Vector3(0, 0.8f, 0) * Time.deltaTime;

        }
    }
    IEnumerator firlat()
    {
        yield return new WaitForSeconds(2);
        asama = 1;
        yield return new WaitForSeconds(2);
        asama = 2;
        // Items are armed from the front of the list, one at a time, with a half-second gap
        // between each.
        while (firlatilabilirler.Count>0)
        {
            GameObject g = firlatilabilirler[0].gameObject;
            g.AddComponent<BoxCollider>();
            g.GetComponent<BoxCollider>().isTrigger = true;
            g.AddComponent<SaldiriYardimcisi>();
            g.GetComponent<SaldiriYardimcisi>().karakterSaldirisi = true;
            firlatilabilirler.RemoveAt(0);
            yield return new WaitForSeconds(0.5f);
        }
        reverse = -1;
        sap.parent = transform;
        asama = 3;
        // The player can use a power again as soon as the shrink phase begins, 2 seconds before
        // this object is destroyed.
        FindObjectOfType<Oyuncu>().gucKullanimda = false;
        Destroy(this.gameObject, 2);
    }
}
