using UnityEngine;

/// <summary>
/// The loading overlay: its first child is shown while work is in progress.
/// </summary>
public class Yukleniyor : MonoBehaviour
{
    public void baslat()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }

    public void bitir()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }
}
