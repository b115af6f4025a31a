/*
 * When enabled, this turns on the box collider and gives a sibling renderer an outline that thins
 * each second. After that it restores the original material and disables both itself and the
 * collider.
 */
using UnityEngine;
using System.Collections;

public class BijuuDamaDefansif : MonoBehaviour {
    [SerializeField] Material matOrjinal;
    [SerializeField] Material matOutline;
    SkinnedMeshRenderer smr;

    private void OnEnable()
    {
        GetComponent<BoxCollider>().enabled = true;
        smr = transform.parent.GetChild(1).GetComponent<SkinnedMeshRenderer>();
        smr.material = matOutline;
        StartCoroutine(geriSayim());
    }

    IEnumerator geriSayim()
    {
        float deger = 0.05f;
        // The outline size starts at 0.05 and drops by 0.003 each second until it is no longer
        // above 0.02, which takes about ten seconds.
        while (deger > 0.02f)
        {
            smr.material.SetFloat("_OutlineSize", deger);

            deger -= 0.003f;
            yield return new WaitForSeconds(1f);
        }

        smr.material = matOrjinal;
        this.enabled = false;
        GetComponent<BoxCollider>().enabled = false;

    }
    
}
