// Stand-in for the Unity engine's animation and rendering parts (Animation, AnimationClip, Animator,
// ParticleSystem, Material, SkinnedMeshRenderer, Camera): they keep what the scripts set and draw
// nothing. Not Unity: only what the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        [NonSerialized] Dictionary<string, AnimationState> durumlar = new Dictionary<string, AnimationState>();
        /// <summary>Stand-in only: the clip playing.</summary>
        [NonSerialized] public string calan;

        /// <summary>
        /// Returns true for any name; Unity returns false when no clip by that name can play.
        /// </summary>
        public bool Play(string ad) { calan = ad; return true; }

        public AnimationState this[string ad]
        {
            get
            {
                if (!durumlar.TryGetValue(ad, out AnimationState d)) durumlar[ad] = d = new AnimationState();
                return d;
            }
        }
    }

    public class Animator : Behaviour
    {
        [NonSerialized] Dictionary<string, object> degerler = new Dictionary<string, object>();
        /// <summary>Stand-in only: the state played last.</summary>
        [NonSerialized] public string calan;

        public void Play(string ad) { calan = ad; }
        public void SetInteger(string ad, int deger) { degerler[ad] = deger; }
        public int GetInteger(string ad) { return degerler.TryGetValue(ad, out object d) ? (int)d : 0; }
        public void SetBool(string ad, bool deger) { degerler[ad] = deger; }
        public bool GetBool(string ad) { return degerler.TryGetValue(ad, out object d) && (bool)d; }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public class Material : Object
    {
        Dictionary<string, object> degerler = new Dictionary<string, object>();
        public void SetFloat(string ad, float deger) { degerler[ad] = deger; }
        public float GetFloat(string ad) { return degerler.TryGetValue(ad, out object d) ? (float)d : 0; }
        public void SetColor(string ad, Color deger) { degerler[ad] = deger; }
        public Color GetColor(string ad) { return degerler.TryGetValue(ad, out object d) ? (Color)d : new Color(); }
    }

    public class SkinnedMeshRenderer : Component
    {
        public Material material;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get
            {
                foreach (Camera c in Motor.Bul<Camera>()) if (c.enabled && c.tag == "MainCamera") return c;
                return null;
            }
        }

        // A perspective ray from the camera through the screen point.
        public Ray ScreenPointToRay(Vector3 nokta)
        {
            float t = (float)Math.Tan(fieldOfView * Math.PI / 360);
            Vector3 yon = new Vector3((nokta.x / Screen.width * 2 - 1) * t * Screen.width / Screen.height, (nokta.y / Screen.height * 2 - 1) * t, 1);
            return new Ray(transform.position, transform.rotation * yon);
        }
    }
}
