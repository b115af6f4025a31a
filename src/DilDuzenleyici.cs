/*
 * Sets the text of the attached Text, TextMeshPro or TextMeshProUGUI component to the sozluk entry
 * chosen by the stored language index. This happens on enable and whenever Guncelle is called.
 */
using UnityEngine;

public class DilDuzenleyici : MonoBehaviour {
    [Header("ENG,TR,PT,UA")]
    public string[] sozluk = new string[4];

    private void OnEnable()
    {
        Guncelle();
    }

    public void Guncelle()
    {
        if (PlayerPrefs.HasKey("ac_dil"))
        {


            // The stored index follows the header order, so 1 picks the TR entry; without the
            // "ac_dil" key the text is left unchanged.
            string dil = sozluk[PlayerPrefs.GetInt("ac_dil")];

            // Only the first of these component types found on the object is updated.
            if (GetComponent<UnityEngine.UI.Text>() != null)
            {
                GetComponent<UnityEngine.UI.Text>().text = dil;
            }
            else if (GetComponent<TMPro.TextMeshPro>() != null)
            {
                GetComponent<TMPro.TextMeshPro>().text = dil;
            }
            else if (GetComponent<TMPro.TextMeshProUGUI>() != null)
            {
                GetComponent<TMPro.TextMeshProUGUI>().text = dil;

            }
        }
    }
}
