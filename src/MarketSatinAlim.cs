using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

/// <summary>
/// The shop. Its first child holds one buy button per product, named by the product id; the ids are
/// character names, so a completed purchase unlocks that character.
/// </summary>
public class MarketSatinAlim : MonoBehaviour, IStoreListener
{
    IStoreController magaza;

    void Start()
    {
        ConfigurationBuilder yapici = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        Transform panel = transform.GetChild(0);
        for (int i = 0; i < panel.childCount; i++)
        {
            yapici.AddProduct(panel.GetChild(i).name, ProductType.NonConsumable);
        }
        UnityPurchasing.Initialize(this, yapici);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        magaza = controller;
    }

    public void BuySomething(string urunId)
    {
        magaza.InitiatePurchase(urunId);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // Appended to the comma-separated list that character selection reads.
        string acikKarakterler = PlayerPrefs.GetString("ac_acikKarakterler");
        PlayerPrefs.SetString("ac_acikKarakterler", acikKarakterler + "," + e.purchasedProduct.definition.id);
        // An open character-selection screen shows the bought character unlocked at once.
        KarakterSecmeManager secme = FindObjectOfType<KarakterSecmeManager>();
        if (secme) { secme.satinAlindi(e.purchasedProduct.definition.id); }
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        // A failed purchase unlocks nothing.
        Debug.Log(product.definition.id + " satin alinamadi: " + reason);
    }

    /// <summary>
    /// Turns off the buy button of every character already unlocked and turns on the others.
    /// </summary>
    public void butonKontrolEt()
    {
        string[] acikKarakterler = PlayerPrefs.GetString("ac_acikKarakterler").Split(',');
        Transform panel = transform.GetChild(0);
        for (int i = 0; i < panel.childCount; i++)
        {
            panel.GetChild(i).GetComponent<Button>().enabled = System.Array.IndexOf(acikKarakterler, panel.GetChild(i).name) < 0;
        }
    }
}
