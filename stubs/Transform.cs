// Stand-in for the Unity engine's Transform: a hierarchy of local poses composed into world poses
// (parent position, rotation and scale). Not Unity: only what the scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal List<Transform> cocuklar = new List<Transform>();
        Transform ebeveyn;
        Quaternion yerelDonus = Quaternion.identity;
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Quaternion localRotation
        {
            get { return yerelDonus; }
            set { yerelDonus = value.Normalize(); }
        }

        public Vector3 position
        {
            get { return ebeveyn == null ? localPosition : ebeveyn.TransformPoint(localPosition); }
            set { localPosition = ebeveyn == null ? value : ebeveyn.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return ebeveyn == null ? yerelDonus : ebeveyn.rotation * yerelDonus; }
            set { localRotation = ebeveyn == null ? value : Quaternion.Inverse(ebeveyn.rotation) * value; }
        }

        /// <summary>
        /// Internal in this stub, whereas Unity exposes lossyScale as a public property.
        /// </summary>
        internal Vector3 lossyScale
        {
            get { return ebeveyn == null ? localScale : Vector3.Scale(ebeveyn.lossyScale, localScale); }
        }

        // Setting the parent keeps the world pose, as Unity does.
        public Transform parent
        {
            get { return ebeveyn; }
            set
            {
                Vector3 konum = position, olcek = lossyScale;
                Quaternion donus = rotation;
                EbeveynDegistir(value);
                position = konum;
                rotation = donus;
                Vector3 ust = ebeveyn == null ? new Vector3(1, 1, 1) : ebeveyn.lossyScale;
                localScale = new Vector3(olcek.x / ust.x, olcek.y / ust.y, olcek.z / ust.z);
            }
        }

        internal void EbeveynDegistir(Transform yeni)
        {
            if (ebeveyn != null) ebeveyn.cocuklar.Remove(this);
            ebeveyn = yeni;
            if (yeni != null) yeni.cocuklar.Add(this);
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public int childCount { get { return cocuklar.Count; } }
        public Transform GetChild(int i) { return cocuklar[i]; }

        /// <summary>
        /// Only direct children whose name is exactly equal are matched here; Unity's Find also
        /// accepts a slash-separated path and walks down the levels it names.
        /// </summary>
        public Transform Find(string ad)
        {
            foreach (Transform c in cocuklar) if (c.name == ad) return c;
            return null;
        }

        public Vector3 TransformDirection(Vector3 yon) { return rotation * yon; }

        /// <summary>
        /// Internal in this stub, while Unity's TransformPoint and InverseTransformPoint are public
        /// methods.
        /// </summary>
        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 w = localPosition + yerelDonus * Vector3.Scale(localScale, p);
            return ebeveyn == null ? w : ebeveyn.TransformPoint(w);
        }

        internal Vector3 InverseTransformPoint(Vector3 w)
        {
            Vector3 p = Quaternion.Inverse(yerelDonus) * ((ebeveyn == null ? w : ebeveyn.InverseTransformPoint(w)) - localPosition);
            return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
        }

        public void LookAt(Transform hedef) { LookAt(hedef.position); }
        public void LookAt(Vector3 hedef)
        {
            Vector3 yon = hedef - position;
            if (yon.sqrMagnitude > 0) rotation = Quaternion.LookRotation(yon);
        }

        public void Rotate(Vector3 aci) { localRotation = yerelDonus * Quaternion.Euler(aci.x, aci.y, aci.z); }
        public void Translate(Vector3 yol) { position += TransformDirection(yol); }
    }
}
