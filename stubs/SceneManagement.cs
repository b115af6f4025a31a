// Stand-in for UnityEngine.SceneManagement: a load happens at the end of the frame, through the
// builder that the start registered with Motor.SahneEkle.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sahneNo) { Motor.SahneIste(sahneNo); }
        public static void LoadScene(string sahneAdi) { Motor.SahneIste(sahneAdi); }
        public static Scene GetSceneAt(int i) { return new Scene { name = Motor.sahneAdi }; }
    }
}
