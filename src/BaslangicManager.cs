/*
 * On enable, the camera is turned on and the character chosen in PlayerPrefs, or "tilki" by
 * default, is looked up in GameManager's list and spawned at "spawnPoint" with its "superPower"
 * child removed. oyunaBasla then hides the camera, has GameManager set up the player and destroys
 * this object.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BaslangicManager : MonoBehaviour {

    Transform oyuncuK;
    [SerializeField] GameObject kamera;
    [SerializeField] List<Transform> karakterler= new List<Transform>();

    	

    private void OnEnable()
    {
        kamera.SetActive(true);
        string seciliKarakter = "tilki";

        if (PlayerPrefs.HasKey("ac_seciliKarakter"))
            seciliKarakter = PlayerPrefs.GetString("ac_seciliKarakter");

        // The serialized list is replaced with GameManager's list each time this object is
        // enabled.
        karakterler = FindObjectOfType<GameManager>().karakterler;

        foreach(var k in karakterler)
        {
            // A character matches when its first child has the chosen name; only the first match
            // is spawned.
            if (k.GetChild(0).name == seciliKarakter)
            {
                Vector3 pos = GameObject.Find("spawnPoint").transform.position;
                Quaternion rot = GameObject.Find("spawnPoint").transform.rotation;
                oyuncuK =Instantiate(k, pos, rot);
                oyuncuK.position = pos;
                Destroy(oyuncuK.Find("superPower").gameObject);
                break;
            }
        }
    }

    public void oyunaBasla()
    {
        kamera.SetActive(false);
        FindObjectOfType<GameManager>().oyuncuyuAyarla();
        Destroy(this.gameObject);
    }


}
