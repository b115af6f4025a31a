// Stand-in for the three Standard Assets classes the scripts use: LookatTarget (turns its object
// toward the target each frame), SmoothFollow (moves its object with the target) and Grayscale (an
// image effect: only its enabled flag).
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public class LookatTarget : MonoBehaviour
    {
        Transform hedef;
        public void SetTarget(Transform yeniHedef) { hedef = yeniHedef; }

        void LateUpdate()
        {
            if (hedef) transform.LookAt(hedef);
        }
    }
}

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        Transform hedef;
        Vector3 sonKonum;

        public void setTarget(Transform yeniHedef)
        {
            hedef = yeniHedef;
            sonKonum = hedef.position;
        }

        void Update()
        {
            if (!hedef) return;
            transform.position += hedef.position - sonKonum;
            sonKonum = hedef.position;
        }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class Grayscale : MonoBehaviour { }
}
