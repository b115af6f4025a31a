// Stand-in for the TextMesh Pro package: the labels hold their text and draw nothing.
namespace TMPro
{
    public class TextMeshPro : UnityEngine.Behaviour
    {
        public string text;
    }

    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
    }
}
