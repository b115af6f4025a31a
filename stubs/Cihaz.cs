// Stand-in for the Unity engine's device side: PlayerPrefs (in memory), Application, Input, Screen,
// QualitySettings, AudioListener, ScreenCapture and Texture2D. The screen reads blank; PNGs are real.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for as long as the process runs. Unlike Unity, which
        /// saves them to disk, nothing is saved here, so every run starts empty.
        /// </summary>
        static Dictionary<string, object> kayitlar = new Dictionary<string, object>();
        public static bool HasKey(string anahtar) { return kayitlar.ContainsKey(anahtar); }
        public static int GetInt(string anahtar) { return kayitlar.TryGetValue(anahtar, out object d) && d is int i ? i : 0; }
        public static string GetString(string anahtar) { return kayitlar.TryGetValue(anahtar, out object d) && d is string s ? s : ""; }
        public static void SetInt(string anahtar, int deger) { kayitlar[anahtar] = deger; }
        public static void SetString(string anahtar, string deger) { kayitlar[anahtar] = deger; }
        public static void DeleteAll() { kayitlar.Clear(); }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
    public enum SystemLanguage { Unknown, English, Portuguese, Turkish, Ukrainian }

    public static class Application
    {
        /// <summary>Stand-in setter: the platform the game believes it runs on.</summary>
        public static RuntimePlatform platform { get; set; }
        /// <summary>Stand-in only: the last address OpenURL was given.</summary>
        public static string sonAdres;

        // From the current UI culture's language, as the device reports its own.
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo k = CultureInfo.CurrentUICulture;
                while (!k.IsNeutralCulture && k.Parent != k && k.Parent != CultureInfo.InvariantCulture) k = k.Parent;
                return Enum.TryParse(k.EnglishName, out SystemLanguage dil) ? dil : SystemLanguage.Unknown;
            }
        }

        public static string temporaryCachePath
        {
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "oyun-onbellek")).FullName; }
        }

        public static void OpenURL(string adres)
        {
            // Only records and prints the address, unlike Unity, which opens it.
            sonAdres = adres;
            Console.WriteLine("OpenURL: " + adres);
        }
    }

    public enum KeyCode { Delete, K }

    public static class Input
    {
        /// <summary>Stand-in only: the keys held down.</summary>
        public static HashSet<KeyCode> basiliTuslar = new HashSet<KeyCode>();
        /// <summary>Stand-in only: the left button went down this frame.</summary>
        public static bool fareBasildi;
        public static Vector3 mousePosition { get; set; }
        public static bool GetKey(KeyCode tus) { return basiliTuslar.Contains(tus); }
        public static bool GetMouseButtonDown(int tus) { return tus == 0 && fareBasildi; }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 320 by 180, unlike Unity, which reports the actual screen size.
        /// </summary>
        public static int width { get { return 320; } }
        public static int height { get { return 180; } }
    }

    public static class QualitySettings
    {
        static int seviye;
        public static int GetQualityLevel() { return seviye; }
        /// <summary>
        /// pahaliDegisimler is ignored and only the level is stored.
        /// </summary>
        public static void SetQualityLevel(int deger, bool pahaliDegisimler) { seviye = deger; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        readonly int genislik, yukseklik;
        readonly byte[] pikseller;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            genislik = width; yukseklik = height;
            pikseller = new byte[width * height * 3];
        }

        // The stand-in's screen is blank: what is read is black.
        public void ReadPixels(Rect kaynak, int x, int y) { Array.Clear(pikseller); }
        public void Apply() { }
        public byte[] EncodeToPNG() { return Png(genislik, yukseklik, pikseller); }

        internal static byte[] Png(int w, int h, byte[] rgb)
        {
            MemoryStream ham = new MemoryStream();
            using (ZLibStream z = new ZLibStream(ham, CompressionLevel.Fastest, true))
                for (int y = 0; y < h; y++)
                {
                    z.WriteByte(0);
                    z.Write(rgb, y * w * 3, w * 3);
                }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Parca(png, "IHDR", new byte[] { (byte)(w >> 24), (byte)(w >> 16), (byte)(w >> 8), (byte)w, (byte)(h >> 24), (byte)(h >> 16), (byte)(h >> 8), (byte)h, 8, 2, 0, 0, 0 });
            Parca(png, "IDAT", ham.ToArray());
            Parca(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Parca(MemoryStream s, string tur, byte[] veri)
        {
            byte[] govde = new byte[4 + veri.Length];
            Encoding.ASCII.GetBytes(tur).CopyTo(govde, 0);
            veri.CopyTo(govde, 4);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in govde)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++) crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
            }
            crc = ~crc;
            Uzunluk(s, (uint)veri.Length);
            s.Write(govde);
            Uzunluk(s, crc);
        }

        static void Uzunluk(MemoryStream s, uint n)
        {
            s.Write(new[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n });
        }
    }

    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string dosya, int buyutme)
        {
            int w = Screen.width * buyutme, h = Screen.height * buyutme;
            // Writes an all-black image of the screen size times buyutme, unlike Unity, which
            // captures the rendered frame.
            File.WriteAllBytes(dosya, Texture2D.Png(w, h, new byte[w * h * 3]));
        }
    }
}
