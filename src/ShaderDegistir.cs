using UnityEngine;

/// <summary>
/// Puts one of the runner's materials on the SkinnedMeshRenderer beside it.
/// </summary>
public class ShaderDegistir : MonoBehaviour
{
    [SerializeField] Material[] materyaller;

    public void degistir(int i)
    {
        GetComponent<SkinnedMeshRenderer>().material = materyaller[i];
    }
}
