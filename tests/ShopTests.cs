/// <summary>
/// Tests the shop tabs and buying. Each tab shows its own list once and lights its button sprite,
/// and selecting an entry highlights it, describes it and opens the buy popup. Buying with money or
/// cash needs enough of it and leaves everything unchanged when refused. Owned cats can't be bought
/// again. The info popup lists every cat and places or removes cats in the room.
/// </summary>
public class ShopTests
{
    [Fact]
    public void EachTabShowsItsListOnceAndLightsItsSprite()
    {
        Play.ToGame();
        Play.Run("press ShopPopOpen");
        ShopController shop = Play.Shop();
        foreach (var (button, list, grid, tab, count) in new[] {
            ("ToyButtonOn", shop.ToyObj, shop.m_grid_toy, shop.toyBtn, 6), ("FoodButtonOn", shop.FoodObj, shop.m_grid_food, shop.foodBtn, 13),
            ("CatButtonOn", shop.CatObj, shop.m_grid_cat, shop.catBtn, 26), ("DesireButtonOn", shop.DesireObj, shop.m_grid_desire, shop.desireBtn, 31),
            ("BrushButtonOn", shop.BrushObj, shop.m_grid_brush, shop.brushBtn, 6), ("CleanButtonOn", shop.CleanObj, shop.m_grid_clean, shop.cleanBtn, 9) })
        {
            // Each button is pressed twice, so the assertions show that a second press neither
            // hides the list nor adds a second set of entries.
            Play.Run("press " + button, "press " + button);
            Assert.True(list.activeSelf, button);
            Assert.EndsWith("_01", tab.spriteName);
            // The expected counts are 6 toys, 13 foods, 26 cats, 31 desire items, 6 brush packs
            // and 9 cleaners.
            Assert.Equal(count, Play.Children(grid).Count);
        }
        // The loop ends on the clean tab, so the toy tab's list is hidden and its sprite is back
        // to _00.
        Assert.False(shop.ToyObj.activeSelf);
        Assert.Equal("shop_toy_00", shop.toyBtn.spriteName);
    }

    [Fact]
    public void SelectingAnEntryHighlightsItDescribesItAndOpensTheBuyPopup()
    {
        Play.ToGame();
        Play.Run("press ShopPopOpen", "press ToyButtonOn", "click 44");
        ShopController shop = Play.Shop();
        Assert.True(Play.Find<ShopPopController>().BuyPop.activeSelf);
        // Only the selected entry shows its highlight.
        Assert.True(Play.Entry(shop.m_grid_toy, 44).brushCur.gameObject.activeSelf);
        Assert.False(Play.Entry(shop.m_grid_toy, 43).brushCur.gameObject.activeSelf);
        Assert.Equal("공 장난감", shop.s_Name.text);
        Assert.Equal("돈 1,600", shop.s_Price.text);
        Assert.Contains("3 분 동안", shop.s_Exp.text);
        Play.Run("press CleanButtonOn");
        // Switching tabs closes the buy popup, and DesireBuyOpen opens it again.
        Assert.False(Play.Find<ShopPopController>().BuyPop.activeSelf);
        Play.Run("press DesireBuyOpen");
        Assert.True(Play.Find<ShopPopController>().BuyPop.activeSelf);
    }

    [Fact]
    public void BuyingWithMoneyNeedsEnoughAndOwnsCatsOnce()
    {
        Play.ToGame();
        GM.money = 600;
        // The shop opens on a tab listing item 37, which costs 500, so 600 leaves 100.
        Play.Run("press ShopPopOpen", "click 37", "press BuyYes");
        Assert.Equal(1, ShopController.itemDB[37].AMOUNT);
        Assert.Equal(100, GM.money);
        Assert.Equal("구매 성공!", Play.Shop().succesMsg.text);
        Play.Run("wait 1");
        // The success popup closes within a second.
        Assert.False(Play.Shop().SuccesPop.activeSelf);

        // A second purchase with 100 left is refused, and the amount and money stay unchanged.
        Play.Run("press BuyYes");
        Assert.Equal("돈이 없어서 \n못산다냥...", Play.Shop().succesMsg.text);
        Assert.Equal(1, ShopController.itemDB[37].AMOUNT);
        Assert.Equal(100, GM.money);

        ShopController.itemDB[2].VALUE = 1;
        // The wait lets the failure popup close before cat 2, set as owned, is tried.
        Play.Run("wait 1", "press CatButtonOn", "click 2", "press BuyYes");
        Assert.Equal("이미 보유중..", Play.Shop().succesMsg.text);
        Assert.Equal(100, GM.money);
    }

    [Fact]
    public void BuyingWithCashSpendsIt()
    {
        Play.ToGame();
        GM.cash = 4;
        // Item 49 costs 3 cash, so 4 leaves 1 and a second purchase is refused.
        Play.Run("press ShopPopOpen", "press FoodButtonOn", "click 49", "press BuyYes", "wait 1");
        Assert.Equal(1, ShopController.itemDB[49].AMOUNT);
        Assert.Equal(1, GM.cash);
        Play.Run("press BuyYes");
        Assert.Equal("돈이 없어서 \n못산다냥...", Play.Shop().succesMsg.text);
        Assert.Equal(1, ShopController.itemDB[49].AMOUNT);
    }

    [Fact]
    public void InfoListsEveryCatMarkingTheOwnedOnesAndUsingOnePutsItInTheRoom()
    {
        Play.ToGame();
        ShopController.itemDB[1].VALUE = 1;
        Play.Run("press InfoPopOpen");
        GM gm = Play.Find<GM>();
        Assert.True(gm.infoPop.activeSelf && Play.Shop().i_catObj.activeSelf);
        Assert.Equal(26, Play.Children(Play.Shop().m_grid_info_cat).Count);
        // An owned cat hides its not-owned mark, and an unowned cat shows it.
        Assert.False(Play.Entry(Play.Shop().m_grid_info_cat, 1).notUseSpr_cat.activeSelf);
        Assert.True(Play.Entry(Play.Shop().m_grid_info_cat, 2).notUseSpr_cat.activeSelf);
        Play.Run("click 1");
        InfoPopController info = Play.Find<InfoPopController>();
        Assert.True(info.catPop.activeSelf);
        Assert.Equal("뿜어내는 털: 10초에 1g", Play.Shop().infoCat.text);
        Assert.Equal("치즈", Play.Shop().infoCatName.text);
        Play.Run("press CatUseBtn", "wait 0.1");
        CatObjMgr cat = Play.Cat();
        Assert.Single(CatAi.catList);
        Assert.Equal("cat_1_00", cat._cat_move_1.spriteName);
        Assert.Equal("cat_1_08", cat._cat_touch_1.spriteName);
        // Checked 0.1 s after placement, the cat's hair timer starts at 10 s.
        Assert.InRange(cat.hairTimer, 9.5f, 10f);
        // PHOTO becomes y while the cat is in the room.
        Assert.Equal("y", ShopController.itemDB[1].PHOTO);
        Play.Run("press CatInfoClose", "press InfoPopClose");
        Assert.False(info.catPop.activeSelf || gm.infoPop.activeSelf);
    }

    [Fact]
    public void RoomInCatTakesTheSelectedCatOut()
    {
        Play.ToGame();
        ShopController.itemDB[1].VALUE = 1;
        ShopController.itemDB[2].VALUE = 1;
        // Places cat 2 and then cat 1, so cat 1 is the selected cat when RoomInCat is pressed.
        Play.Run("press InfoPopOpen", "click 2", "press CatUseBtn", "press CatInfoClose", "click 1", "press CatUseBtn", "wait 0.1");
        Assert.Equal(2, CatAi.catList.Count);
        Play.Run("press RoomInCat", "wait 0.1");
        Assert.Single(CatAi.catList);
        // Taking cat 1 out sets its PHOTO back to n and removes its object from catObj, leaving
        // only cat 2.
        Assert.Equal("n", ShopController.itemDB[1].PHOTO);
        Assert.Equal("cat_2_00", Play.Cat()._cat_move_1.spriteName);
        Assert.Single(Play.Children(Play.Find<CatAi>().catObj.transform));
    }
}
