/// <summary>
/// Tests the shop's cash tab, which lists packs 55 to 60 priced in won and shows a saving line for
/// the selected pack. A declined store payment leaves cash at zero and logs the failure. An
/// approved payment adds the pack's catnip to the cash, and a restart on the same prefs file keeps
/// it.
/// </summary>
public class CashShopTests
{
    /// <summary>
    /// Starts a new game, opens the shop and switches to the brush tab, which holds the cash packs.
    /// </summary>
    static void CashTab()
    {
        Play.ToGame();
        Play.Run("press ShopPopOpen", "press BrushButtonOn", "wait 0.1");
    }

    [Fact]
    public void CashTabListsThePacksWithTheirPricesInWon()
    {
        CashTab();
        var entries = Play.Children(Play.Shop().m_grid_brush).Select(g => g.GetComponent<ItemScript>()).ToList();
        Assert.Equal(new[] { 55, 56, 57, 58, 59, 60 }, entries.Select(e => e.m_Item.ID));
        Assert.Equal("₩55,000", entries.Last().m_buyCost.text);
        Play.Run("click 55");
        Assert.Equal("₩1,100", Play.Shop().s_Price.text);
        Assert.EndsWith("\n1 개 정도 이득!!", Play.Shop().s_Exp.text);
    }

    [Fact]
    public void UnpaidPurchaseChangesNothingAndAPaidOneAddsThePacksCatnipAndSaves()
    {
        CashTab();
        Play.Run("click 57", "press BuyYes", "wait 0.1");
        Assert.Equal(0, GM.cash);
        Assert.Contains("구매 실패: cash_57 PaymentDeclined", Play.Log.ToString());
        // The first purchase above was declined without this call, so approval is set just before
        // pack 56 is bought.
        UnityEngine.Purchasing.UnityPurchasing.ApproveNextPurchase();
        Play.Run("click 56", "press BuyYes", "wait 0.1");
        // Pack 56 adds 33 catnip, counted in GM.cash.
        Assert.Equal(33, GM.cash);
        // Restarting on the same prefs file shows that the paid cash was saved.
        Play.ToGame(Play.Prefs);
        Assert.Equal(33, GM.cash);
    }
}
