// Stand-in for the Unity engine's physics: axis-aligned box colliders (rotation ignored), ray and
// sphere queries, and contact messages; no dynamics. Not Unity: only what the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        internal virtual (Vector3 en, Vector3 ust) Kutu() { return (transform.position, transform.position); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal override (Vector3 en, Vector3 ust) Kutu()
        {
            // Rotation is not applied, so a turned box keeps its unrotated extent, unlike Unity.
            Vector3 olcek = transform.lossyScale, m = transform.position + Vector3.Scale(olcek, center);
            Vector3 s = Vector3.Scale(olcek, size) / 2;
            Vector3 yari = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
            return (m - yari, m + yari);
        }
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public Vector3 velocity;
        public void AddRelativeForce(Vector3 kuvvet, ForceMode mod) { velocity += transform.rotation * kuvvet; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> temaslar = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> Etkinler()
        {
            foreach (GameObject g in Motor.nesneler.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.bilesenler)
                        if (c is Collider k && k.enabled) yield return k;
        }

        static Rigidbody Govde(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
                if (t.GetComponent<Rigidbody>() is Rigidbody r) return r;
            return null;
        }

        static bool Kesisir(Collider a, Collider b)
        {
            var (a0, a1) = a.Kutu();
            var (b0, b1) = b.Kutu();
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
        }

        // A pair that starts to overlap, one side with a Rigidbody, gets its enter message once.
        internal static void Temaslar()
        {
            // Only enter messages are sent, unlike Unity, which also sends stay and exit messages.
            // A pair that already touched in the previous step gets no new message.
            List<Collider> hepsi = new List<Collider>(Etkinler());
            Rigidbody[] govdeler = hepsi.ConvertAll(Govde).ToArray();
            var yeni = new HashSet<(Collider, Collider)>();
            var mesajlar = new List<(Collider, Collider)>();
            for (int i = 0; i < hepsi.Count; i++)
            {
                Rigidbody ra = govdeler[i];
                if (ra == null) continue;
                for (int j = 0; j < hepsi.Count; j++)
                {
                    Collider a = hepsi[i], b = hepsi[j];
                    Rigidbody rb = govdeler[j];
                    if (i == j || ra == rb || (rb != null && j < i) || !Kesisir(a, b)) continue;
                    yeni.Add((a, b));
                    if (!temaslar.Contains((a, b))) mesajlar.Add((a, b));
                }
            }
            temaslar = yeni;
            foreach (var (a, b) in mesajlar)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
                else
                {
                    a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
                    b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
                }
            }
        }

        public static Collider[] OverlapSphere(Vector3 merkez, float yariCap)
        {
            List<Collider> bulunan = new List<Collider>();
            foreach (Collider c in Etkinler())
            {
                var (en, ust) = c.Kutu();
                Vector3 yakin = new Vector3(Math.Clamp(merkez.x, en.x, ust.x), Math.Clamp(merkez.y, en.y, ust.y), Math.Clamp(merkez.z, en.z, ust.z));
                if ((yakin - merkez).sqrMagnitude <= yariCap * yariCap) bulunan.Add(c);
            }
            return bulunan.ToArray();
        }

        public static bool Raycast(Vector3 baslangic, Vector3 yon, float mesafe, int katmanMaskesi = -5)
        {
            return Raycast(baslangic, yon, out _, mesafe, katmanMaskesi);
        }

        public static bool Raycast(Ray isin, out RaycastHit vurus)
        {
            return Raycast(isin.origin, isin.direction, out vurus, float.PositiveInfinity);
        }

        // The nearest collider on the ray within reach; a collider that holds the origin is skipped.
        public static bool Raycast(Vector3 baslangic, Vector3 yon, out RaycastHit vurus, float mesafe, int katmanMaskesi = -5)
        {
            vurus = new RaycastHit();
            Vector3 d = yon.normalized;
            float enYakin = mesafe;
            foreach (Collider c in Etkinler())
            {
                if ((katmanMaskesi & (1 << c.gameObject.layer)) == 0) continue;
                var (en, ust) = c.Kutu();
                float giris = float.NegativeInfinity, cikis = float.PositiveInfinity;
                int eksen = -1;
                bool iceride = true;
                for (int k = 0; k < 3; k++)
                {
                    float o = Bilesen(baslangic, k), v = Bilesen(d, k), a = Bilesen(en, k), b = Bilesen(ust, k);
                    if (o < a || o > b) iceride = false;
                    if (v == 0) { if (o < a || o > b) cikis = -1; continue; }
                    float t1 = (a - o) / v, t2 = (b - o) / v;
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    if (t1 > giris) { giris = t1; eksen = k; }
                    cikis = Math.Min(cikis, t2);
                }
                if (iceride || eksen < 0 || giris > cikis || giris < 0 || giris > enYakin) continue;
                enYakin = giris;
                Vector3 normal = new Vector3();
                float isaret = -Math.Sign(Bilesen(d, eksen));
                if (eksen == 0) normal.x = isaret; else if (eksen == 1) normal.y = isaret; else normal.z = isaret;
                vurus = new RaycastHit { collider = c, point = baslangic + d * giris, normal = normal };
            }
            return vurus.collider != null;
        }

        static float Bilesen(Vector3 v, int k) { return k == 0 ? v.x : k == 1 ? v.y : v.z; }
    }
}
