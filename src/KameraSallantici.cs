/*
 * salla is a coroutine that the caller must start. For up to zaman seconds, Update moves this
 * object along the player's forward direction at speed guc, which starts at 10.
 */
using UnityEngine;
using System.Collections;

public class KameraSallantici : MonoBehaviour
{
    float guc;
    bool ilerle;
    Transform oyuncu;
    public IEnumerator salla(float zaman)
    {
        oyuncu = FindObjectOfType<Oyuncu>().transform;
        guc = 10;
        ilerle = true;
        float gecenSure = 0;
        while (gecenSure < zaman)
        {
            // Past two thirds of the time, each frame subtracts twice the elapsed time. With zaman
            // 3, every frame after 2 s removes more than 4, so guc reaches 0 within a few frames
            // and the shake ends early.
            if (gecenSure > zaman / 3 * 2)
            {
                guc -= gecenSure * 2;
            }
            gecenSure += Time.deltaTime;
            if (guc <= 0)
            {
                break;
            }
            yield return null;
        }
        ilerle = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (ilerle)
        {
            transform.position += (oyuncu.TransformDirection(Vector3.forward * guc)) * Time.deltaTime;
        }
    }
}
