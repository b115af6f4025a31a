/*
 * On each enable, jumps to the player's position, plays "run", and starts a 25 second timer that
 * deactivates the object. Update moves it toward its parent at 5 units per second until its local
 * x is 0, then plays "walk" and stops moving. Any insanHandler touching its trigger is made to
 * fire at it.
 */
using UnityEngine;
using System.Collections;

public class hologramikHelper : MonoBehaviour
{
    Transform uzayli;
    bool updateDurdur;
    void Start()
    {
        uzayli = transform.parent;
    }
    private void OnEnable()
    {
        transform.position = FindObjectOfType<Oyuncu>().transform.position;
        updateDurdur = false;
        transform.GetChild(0).GetComponent<Animation>().Play("run");
        StartCoroutine(nonAlive());
    }
    // Update is called once per frame
    void Update()
    {
        if (updateDurdur)
        {
            return;
        }
        // MoveTowards lands exactly on the target, so the exact comparison succeeds once the
        // object reaches its parent.
        if (transform.localPosition.x == 0)
        {
            updateDurdur = true;
            transform.GetChild(0).GetComponent<Animation>().Play("walk");
        }
        transform.position = Vector3.MoveTowards(transform.position, uzayli.position, 5 * Time.deltaTime);
    }
    IEnumerator nonAlive()
    {
        yield return new WaitForSeconds(25);
        gameObject.SetActive(false);
    }
    private void OnTriggerEnter(Collider obje)
    {
        if (obje.GetComponent<insanHandler>())
        {
            obje.GetComponent<insanHandler>().uzayliyaAtesEt(transform);
            
        }
    }
}
