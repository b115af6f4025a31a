/*
 * Drives the Standard Assets helper scripts, each in a throwaway scene: Kur resets the engine,
 * registers a builder as scene 0, loads it and runs one frame. Each test then calls a script's
 * public methods or sets input, advances frames with Motor.Kare and checks the objects, labels and
 * engine values left behind.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.SceneUtils;
using Xunit;
using static Yardimci;

public class AracTestleri : Test
{
    // A small scene of its own, registered as scene 0 and loaded.
    static void Kur(Action kurucu)
    {
        Motor.Sifirla();
        Motor.SahneEkle(0, "Menu", kurucu);
        SceneManager.LoadScene(0);
        // Loads take effect only at the end of a frame, so without this frame the builder has not
        // run yet and Bul would find nothing.
        Motor.Kare();
    }

    [Fact]
    public void SeviyeSifirlama()
    {
        Kur(() => new GameObject("sifirla").AddComponent<LevelReset>());
        LevelReset eski = Bul<LevelReset>();
        eski.OnPointerClick(new PointerEventData());
        Motor.Kare();
        // The click asks for the current scene again; after the frame the old component compares
        // equal to null because its scene was torn down, and rerunning the builder has made a new
        // one.
        Assert.True(eski == null && Bul<LevelReset>() != null);
    }

    [Fact]
    public void MenuSahnesiYukleyici()
    {
        Kur(() => new GameObject("yukleyici").AddComponent<MenuSceneLoader>().menuUI = Motor.PrefabYap(new GameObject("menuUI")));
        // Instantiate names the copy after its source with "(Clone)" appended, and Single requires
        // exactly one such copy.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "menuUI(Clone)");
    }

    [Fact]
    public void SahneVeAdresYukleyici()
    {
        // The PauseMenu object is made a child of the loader's object, so the loader can reach it
        // through its hierarchy.
        Kur(() => new GameObject("pause").AddComponent<PauseMenu>().transform.parent = new GameObject("menu").AddComponent<SceneAndURLLoader>().transform);
        Motor.SahneEkle(1, "Oyun", () => new GameObject("oyunSahnesi"));
        // Starting from zero lets the later check show that SceneLoad itself sets the time scale
        // back to 1.
        Time.timeScale = 0;
        Bul<SceneAndURLLoader>().LoadURL("adres");
        Assert.Equal("adres", Application.sonAdres);
        Bul<SceneAndURLLoader>().SceneLoad("Oyun");
        Assert.Equal(1, Time.timeScale);
        // The pause object is already off right after SceneLoad, while scene 1 only appears once
        // the next frame has run.
        Assert.False(Acik("pause"));
        Motor.Kare();
        Assert.True(Acik("oyunSahnesi"));
    }

    [Fact]
    public void KameraDegistirme()
    {
        CameraSwitch degistirici = null;
        Kur(() =>
        {
            degistirici = new GameObject("degistirici").AddComponent<CameraSwitch>();
            degistirici.objects = new[] { new GameObject("bir"), new GameObject("iki"), new GameObject("uc") };
            degistirici.text = new GameObject("etiket").AddComponent<Text>();
        });
        Assert.Equal("bir", degistirici.text.text);
        degistirici.NextCamera();
        Assert.Equal("iki", degistirici.text.text);
        Assert.True(Acik("iki") && !Acik("bir") && !Acik("uc"));
        // With three objects the index wraps: from "iki" the two calls go to "uc" and then back to
        // "bir".
        degistirici.NextCamera();
        degistirici.NextCamera();
        Assert.Equal("bir", degistirici.text.text);
    }

    [Fact]
    public void FareIleHedefKoyma()
    {
        PlaceTargetWithMouse hedef = null;
        LookatTarget bakan = null;
        Kur(() =>
        {
            GameObject kamera = new GameObject("kamera") { tag = "MainCamera" };
            kamera.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
            new GameObject("duvar").AddComponent<BoxCollider>().size = new Vector3(10, 10, 1);
            hedef = new GameObject("hedef").AddComponent<PlaceTargetWithMouse>();
            bakan = new GameObject("bakan").AddComponent<LookatTarget>();
            bakan.transform.position = new Vector3(5, 5, -5);
            hedef.setTargetOn = bakan.gameObject;
        });
        // The expected hit lies on the z axis: the wall's front face is at z = -0.5 (depth 1
        // centred at the origin), and the target is expected 1.5 further toward the camera, at z =
        // -2.
        Input.mousePosition = new Vector3(160, 90, 0);
        Input.fareBasildi = true;
        Motor.Kare();
        Assert.Equal(new Vector3(0, 0, -2), hedef.transform.position);
        // The looker stands at (5, 5, -5), off the target's line, so passing this check means its
        // LookAt in LateUpdate has turned it toward the new target position.
        Assert.True(Vector3.Angle(bakan.transform.forward, hedef.transform.position - bakan.transform.position) < 1);
    }
}
