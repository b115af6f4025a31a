/*
 * When enabled, this turns on gravity, the box collider and the Oyuncu component of its parent
 * object.
 */
using UnityEngine;

public class BilesenYukleyici : MonoBehaviour {
    GameObject karakter;

    private void OnEnable()
    {
        karakter = transform.parent.gameObject;
        karakter.GetComponent<Rigidbody>().useGravity = true;
        karakter.GetComponent<BoxCollider>().enabled = true;
        karakter.GetComponent<Oyuncu>().enabled = true;
    }
}
