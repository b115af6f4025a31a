using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads scene 0 as the start does, on a clean engine, in the given UI culture.
/// </summary>
static class Yardimci
{
    public static void SahneAc(string kultur = "en-US")
    {
        Motor.Sifirla();
        CultureInfo.CurrentUICulture = new CultureInfo(kultur);
        Sahne.Kaydet();
        SceneManager.LoadScene(0);
        Motor.Kare();
    }
}
