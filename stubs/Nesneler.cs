// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour and the serialization attributes). Not Unity: only what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool yokEdildi;
        string ad;
        public virtual string name { get { return ad; } set { ad = value; } }

        static bool canli(Object o) { return !ReferenceEquals(o, null) && !o.yokEdildi; }

        // A destroyed object compares equal to null and is false as a bool, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(b, null)) return !canli(a);
            if (ReferenceEquals(a, null)) return !canli(b);
            return false;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return canli(o); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object o, float t = 0)
        {
            if (o) Motor.yokEdilecekler.Add((o, Time.oyunZamani + t));
        }

        public static T Instantiate<T>(T asil) where T : Object
        {
            Transform t = Motor.Kok(asil).transform;
            return Instantiate(asil, t.position, t.rotation, null);
        }
        public static T Instantiate<T>(T asil, Vector3 konum, Quaternion donus) where T : Object
        {
            return Instantiate(asil, konum, donus, null);
        }
        public static T Instantiate<T>(T asil, Vector3 konum, Quaternion donus, Transform ebeveyn) where T : Object
        {
            return Motor.Kopyala(asil, konum, donus, ebeveyn);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (T t in Motor.Bul<T>()) return t;
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object { return new List<T>(Motor.Bul<T>()).ToArray(); }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal List<Component> bilesenler = new List<Component>();
        [NonSerialized] internal bool sahnede, aktif = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string ad, bool sahneye)
        {
            name = ad;
            transform = new Transform { go = this };
            bilesenler.Add(transform);
            if (sahneye) { sahnede = true; Motor.nesneler.Add(this); }
        }

        public bool activeSelf { get { return aktif; } }
        public bool activeInHierarchy
        {
            get { return aktif && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool deger)
        {
            if (aktif == deger) return;
            bool onceki = activeInHierarchy;
            aktif = deger;
            if (!sahnede || Motor.yukleniyor) return;
            if (deger && activeInHierarchy) Motor.Etkinlestir(this);
            else if (!deger && onceki) Motor.Pasiflestir(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in bilesenler) if (c is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.go = this;
            bilesenler.Add(c);
            Motor.BosAlanlariDoldur(c);
            if (c is MonoBehaviour mb && sahnede && !Motor.yukleniyor && activeInHierarchy) Motor.Uyandir(mb);
            return c;
        }

        public void SendMessage(string yontem, object deger = null)
        {
            foreach (Component c in bilesenler.ToArray())
                if (c is MonoBehaviour mb) Motor.Cagir(mb, yontem, deger);
        }

        public static GameObject Find(string ad)
        {
            foreach (GameObject g in Motor.nesneler) if (g.name == ad && g.activeInHierarchy) return g;
            return null;
        }
        public static GameObject FindGameObjectWithTag(string etiket)
        {
            foreach (GameObject g in Motor.nesneler) if (g.tag == etiket && g.activeInHierarchy) return g;
            return null;
        }
        public static GameObject FindWithTag(string etiket) { return FindGameObjectWithTag(etiket); }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public T GetComponentInChildren<T>()
        {
            if (!go.activeInHierarchy) return default;
            T t = go.GetComponent<T>();
            if (t != null) return t;
            foreach (Transform c in transform.cocuklar)
            {
                t = c.GetComponentInChildren<T>();
                if (t != null) return t;
            }
            return default;
        }
    }

    public class Behaviour : Component
    {
        bool etkin = true;
        public bool enabled
        {
            get { return etkin; }
            set
            {
                if (etkin == value) return;
                etkin = value;
                if (this is MonoBehaviour mb && go.sahnede && !Motor.yukleniyor && go.activeInHierarchy)
                {
                    if (value) Motor.Uyandir(mb);
                    else Motor.Kapat(mb);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool uyandi, acik, basladi;

        public Coroutine StartCoroutine(IEnumerator adimlar)
        {
            Coroutine c = new Coroutine { adimlar = adimlar, sahip = this };
            Motor.rutinler.Add(c);
            Motor.Ilerlet(c);
            return c;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string baslik) { }
    }

    public static class Debug
    {
        public static void Log(object mesaj) { Console.WriteLine(mesaj); }
    }
}
