using UnityEngine;
using Xunit;

public class AcilisTestleri
{
    [Fact]
    public void Acilis_IlkAcilistaDiliSecerVeHikayeyiGosterir()
    {
        Yardimci.SahneAc("tr-TR");
        Motor.Kare();
        Assert.Equal(1, PlayerPrefs.GetInt("ac_dil"));
        Motor.Bekle(4.55f);
        Assert.Null(GameObject.Find("Giris"));
        Assert.NotNull(GameObject.Find("StoryMode"));
        Assert.Empty(Motor.hatalar);
    }
}
