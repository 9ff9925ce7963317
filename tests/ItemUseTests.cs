/// <summary>
/// Tests using consumables from the inventory. Toys stand in the room for a limited time, and a new
/// toy replaces the old one. Cleaners collect the hair they are dragged over until their time runs
/// out. Food starts the cat's eating animation, speeds shedding and, for a favourite, shows the
/// event popup. Owning gives items directly in itemDB rather than through the shop, then opens the
/// inventory in a game with one cat in the room.
/// </summary>
public class ItemUseTests
{
    // A game with cat 1 in the room and the given items owned, the inventory open.
    static void Owning(params int[] ids)
    {
        Play.WithCat();
        // AMOUNT is raised once per id, so passing an id twice gives two of that item.
        foreach (int id in ids) ShopController.itemDB[id].AMOUNT += 1;
        Play.Run("press ItemPopOpen");
    }

    [Fact]
    public void ToyStandsInTheRoomSpeedsSheddingForItsTimeAndIsReplacedByAnother()
    {
        Owning(43, 44);
        // Using toy 43 spends the only one owned, places toy_01 under toyObj, sets ToyUseIndex to
        // 1 and closes the inventory.
        Play.Run("press ToyButtonOn", "click 43", "press InvenSelectYes", "wait 0.1");
        GameObject toys = Play.Find<ToyObjMgr>().toyObj;
        Assert.Equal(0, ShopController.itemDB[43].AMOUNT);
        Assert.Equal("toy_01", Play.Children(toys.transform).Single().name);
        Assert.Equal(1, GM.ToyUseIndex);
        Assert.False(Play.Find<GM>().itemPop.activeSelf);

        Play.Run("press ItemPopOpen", "press ToyButtonOn");
        // Only toy 44 is listed now, because 43 is used up.
        Assert.Single(Play.Children(Play.Shop().m_grid_info_Toy));
        Play.Run("click 44", "press InvenSelectYes", "wait 0.1");
        // The second toy replaces the first instead of standing beside it, and the index stays at
        // 1.
        Assert.Equal("toy_02", Play.Children(toys.transform).Single().name);
        Assert.Equal(1, GM.ToyUseIndex);
        Play.Run("wait 20");
        Assert.True(GM.hairCount >= 2);
        // About 181 s after toy 44 was placed its time is up, so the toy is removed and the index
        // returns to 0.
        Play.Run("wait 161");
        Assert.Empty(Play.Children(toys.transform));
        Assert.Equal(0, GM.ToyUseIndex);
    }

    [Fact]
    public void CleanerCollectsTheHairItIsDraggedOverUntilItsTimeEnds()
    {
        Owning(38);
        Play.Run("click 38", "press InvenSelectYes", "wait 0.1");
        GameObject cleaner = CleanObjMgr.cleanObjList.Single();
        Assert.Equal("cleaner_38_obj", cleaner.GetComponent<UISprite>().spriteName);
        // Ten seconds let the cat's first hair fall.
        Play.Run("wait 10");
        Vector3 hair = CatAi.hairList[0].transform.localPosition;
        // Moves the cat 250 units to the side away from the hair, then drags the cleaner onto the
        // hair's position.
        Play.Run($"drag cat {(hair.x > 0 ? -250 : 250)} 0", $"drag cleaner {hair.x} {hair.y}", "wait 0.1");
        // The 1 g of the hair plus 2 from the cleaner.
        Assert.Equal(1 + 2, GM.hairGetGram);
        Assert.Equal(0, GM.hairCount);
        // The cleaner's time ends within about 120 s of its use, which clears CleanUseIndex.
        Play.Run("wait 110");
        Assert.True(cleaner == null);
        Assert.Equal(0, GM.CleanUseIndex);
    }

    // A second use just after the first one's animation has ended plays the animation again.
    [Theory]
    [InlineData(34, "FoodButtonOn", "eatChk")]
    [InlineData(43, "ToyButtonOn", "toyChk")]
    [InlineData(38, "CleanButtonOn", "cleanChk")]
    public void ASecondUseAfterTheFirstAnimationPlaysItAgain(int id, string tab, string chk)
    {
        // A 5.5 s wait lets the first animation finish before the second use.
        Owning(id, id);
        Play.Run($"press {tab}", $"click {id}", "press InvenSelectYes", "wait 5.5",
            "press ItemPopOpen", $"press {tab}", $"click {id}", "press InvenSelectYes", "wait 1");
        // A value of 1 means the animation is playing, and the food test shows 2 once it has
        // ended.
        Assert.Equal(1, Play.Cat().GetComponent<Animator>().GetInteger(chk));
    }

    [Fact]
    public void FoodFeedsTheCatsAndAFavouriteShowsTheEvent()
    {
        Owning(34);
        Play.Run("press FoodButtonOn", "click 34", "press InvenSelectYes", "wait 0.1");
        Assert.Equal(1, Play.Cat().GetComponent<Animator>().GetInteger("eatChk"));
        // Feeding sets HairMakeTimer to 2, and it drops back to 1 after the food's time ends.
        Assert.Equal(2, GM.HairMakeTimer);
        // The favourite-food event pops up about 0.6 s after feeding and closes within the
        // following 3 s.
        Play.Run("wait 0.5");
        EventManager events = Play.Find<EventManager>();
        Assert.True(events._eventPopBg.activeSelf);
        Assert.Equal("event_cat_34", events.Cat.spriteName);
        Assert.Equal("paw_34", events.Bg2_Left.spriteName);
        Assert.Equal("새우 간식 최고다냥!", events.TalkText.text);
        Assert.Equal("_eventEft", Play.Playing<EftSoundMgr>());
        Play.Run("wait 3");
        Assert.False(events._eventPopBg.activeSelf);
        Play.Run("wait 2");
        // About 5.6 s after feeding, the eating animation has ended.
        Assert.Equal(2, Play.Cat().GetComponent<Animator>().GetInteger("eatChk"));
        Play.Run("wait 240");
        // About 245 s after feeding, the food's effect has ended.
        Assert.Equal(1, GM.HairMakeTimer);
    }
}
