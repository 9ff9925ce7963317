/// <summary>
/// Tests the desire tab, whose items are bought once with money and then act through the info
/// popup. A car raises the exchange payout at once, and a cat tower stands in the room and speeds
/// shedding until it is removed. A house replaces the room background and raises the hair capacity
/// across a restart. Buy funds each purchase and leaves the shop open, and Select moves from the
/// shop to the info popup's desire tab before choosing the item.
/// </summary>
public class DesireTests
{
    // Buys each item in the shop's desire tab with money given for it; the shop stays open.
    static void Buy(params int[] ids)
    {
        // A million is enough for any item here, so the price never blocks a purchase and the test
        // can check exact costs by subtraction.
        GM.money = 1000000;
        Play.Run("press ShopPopOpen", "press DesireButtonOn");
        foreach (int id in ids) Play.Run("click " + id, "press BuyYes", "wait 1");
    }

    // Selects the item in the info popup's desire tab.
    static void Select(int id) => Play.Run("press ShopPopClose", "press InfoPopOpen", "press DesireButtonOn", "click " + id, "wait 0.1");

    [Fact]
    public void EachIsBoughtOnceAndACarRaisesTheExchangeAtOnce()
    {
        Play.ToGame();
        Buy(61, 82);
        // Traced here, item 61 costs 5,000 and item 82 costs 30,000.
        Assert.Equal(1000000 - 5000 - 30000, GM.money);
        Assert.Equal(5, GM.carBuff);
        Play.Run("click 61", "press BuyYes");
        // A second purchase of an owned item is refused, and the money check below shows nothing
        // was charged.
        Assert.Equal("이미 보유중..", Play.Shop().succesMsg.text);
        Assert.Equal("이미 보유중", Play.Shop().s_Price.text);
        Assert.Equal(965000, GM.money);
        GM.hairGetGram = 100;
        Play.Run("press ShopPopClose", "press MakePopOpen", "press MakeNormal");
        // Exchanging 100 g pays 105 with the car owned, against the 100 that RoomTests gets
        // without it.
        Assert.Equal(965105, GM.money);
    }

    [Fact]
    public void TowerStandsInTheRoomAndSpeedsSheddingUntilRemoved()
    {
        Play.WithCat();
        Buy(61);
        Select(61);
        GameObject pop = Play.Find<InfoPopController>().desirePop;
        BGController bg = Play.Find<BGController>();
        Assert.True(pop.activeSelf);
        Assert.Equal("작은 캣타워\n고양이가 오르내리며 논다.", Play.Shop().infoDesire.text);
        Assert.Equal("icon_61", bg.catTower.GetComponent<UISprite>().spriteName);
        Assert.True(bg.catTower.activeSelf);
        while (GM.hairCount == 0) Play.Run("wait 0.1");
        Play.Run("wait 9.05");
        // A second hair falls within 9.05 s of the first, where a cat alone sheds every 10 s.
        Assert.Equal(2, GM.hairCount);
        // The tower button removes the tower and clears its buff, but the desire popup stays open
        // until TowerPopClose.
        Play.Run("press CatTowerBtn");
        Assert.False(bg.catTower.activeSelf);
        Assert.Equal(0, GM.catTowerBuff);
        Play.Run("press TowerPopClose");
        Assert.False(pop.activeSelf);
    }

    [Fact]
    public void HouseBecomesTheRoomWithItsCapacitySaved()
    {
        Play.ToGame();
        Buy(72);
        Select(72);
        Assert.Equal("house_bg_72", Play.Find<BGController>().houseBg.spriteName);
        Assert.Equal(40, GM.houseBuff);
        Play.ToGame(Play.Prefs);
        Assert.Equal("house_bg_72", Play.Find<BGController>().houseBg.spriteName);
        // After the restart the HUD shows a limit of 40, where a new game shows 30.
        Assert.Equal("0 g  0 / 40", Play.Find<GM>().hairText.text);
    }

    [Fact]
    public void ItemNotOwnedOpensNothing()
    {
        Play.ToGame();
        Select(62);
        // Item 62 is not owned, so the tab is shown but selecting the item opens no popup, places
        // no tower and sets no buff.
        Assert.True(Play.Shop().i_desireObj.activeInHierarchy);
        Assert.False(Play.Find<InfoPopController>().desirePop.activeSelf);
        Assert.False(Play.Find<BGController>().catTower.activeSelf);
        Assert.Equal(0, GM.catTowerBuff);
    }
}
