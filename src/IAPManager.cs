/*
 * Sells the consumable products cash_55 to cash_60 through Unity IAP. Start registers these
 * products and initializes the store with this object as the listener, and OnInitialized keeps the
 * controller it is given. Update turns a raised static buyBtn flag into a purchase.
 * ProcessPurchase then adds that item's GM.DB VALUE to GM.cash and requests a save.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// 캐시 상품(55~60) 결제. 결제가 되면 상품의 VALUE 만큼 개다래를 준다.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Flag N buys product 54+N. Update clears a flag before buying, so one request starts one
    /// purchase.
    /// </summary>
    public static bool buyBtn1Chk;
    public static bool buyBtn2Chk;
    public static bool buyBtn3Chk;
    public static bool buyBtn4Chk;
    public static bool buyBtn5Chk;
    public static bool buyBtn6Chk;

    private IStoreController storeController;

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        for (int id = 55; id <= 60; id++)
            builder.AddProduct("cash_" + id, ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);
    }

    void Update()
    {
        if (buyBtn1Chk) { buyBtn1Chk = false; Buy(55); }
        if (buyBtn2Chk) { buyBtn2Chk = false; Buy(56); }
        if (buyBtn3Chk) { buyBtn3Chk = false; Buy(57); }
        if (buyBtn4Chk) { buyBtn4Chk = false; Buy(58); }
        if (buyBtn5Chk) { buyBtn5Chk = false; Buy(59); }
        if (buyBtn6Chk) { buyBtn6Chk = false; Buy(60); }
    }

    void Buy(int id)
    {
        storeController.InitiatePurchase("cash_" + id);
    }

    public void OnInitialized(IStoreController controller)
    {
        storeController = controller;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // Substring(5) drops "cash_", so "cash_57" gives 57, the GM.DB key.
        int id = int.Parse(e.purchasedProduct.definition.id.Substring(5));
        GM.cash += GM.DB[id].VALUE;
        DataManager.saveData = true;
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("구매 실패: " + product.definition.id + " " + reason);
    }
}
