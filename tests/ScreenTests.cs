using UnityEngine;
using Xunit;

// Issue 3: GM's screens and buttons.
public class ScreenTests
{
    [Fact]
    public void HudFollowsMoneyCashAndHair()
    {
        Play.ToGame();
        GM.money = 12345;
        GM.cash = 7;
        GM.hairGetGram = 3;
        Play.Run("wait 0.1");
        GM gm = Play.Find<GM>();
        Assert.Equal("12,345", gm.moneyText.text);
        Assert.Equal("7", gm.cashText.text);
        Assert.Equal("3 g  0 / 30", gm.hairText.text);
    }

    [Fact]
    public void ShopOpensOnTheCleanTabAndCloses()
    {
        Play.ToGame();
        GM gm = Play.Find<GM>();
        ShopController shop = Play.Find<ShopController>();
        Play.Run("press ShopPopOpen");
        Assert.True(gm.shopPop.activeSelf);
        Assert.Equal("shop_clean_01", shop.cleanBtn.spriteName);
        Assert.Equal(9, Play.Children(shop.m_grid_clean).Count);
        Play.Run("press ShopPopClose");
        Assert.False(gm.shopPop.activeSelf);
    }

    [Fact]
    public void InfoListsEveryCatMarkingTheOwnedOnes()
    {
        Play.ToGame();
        ShopController.itemDB[3].VALUE = 1;
        GM gm = Play.Find<GM>();
        ShopController shop = Play.Find<ShopController>();
        Play.Run("press InfoPopOpen");
        Assert.True(gm.infoPop.activeSelf && shop.i_catObj.activeSelf);
        Assert.Equal(26, Play.Children(shop.m_grid_info_cat).Count);
        Assert.False(Play.Entry(shop.m_grid_info_cat, 3).notUseSpr_cat.activeSelf);
        Assert.True(Play.Entry(shop.m_grid_info_cat, 4).notUseSpr_cat.activeSelf);
        Play.Run("press InfoPopClose");
        Assert.False(gm.infoPop.activeSelf);
    }

    [Fact]
    public void InventoryListsOwnedConsumablesOnceOnTheCleanTab()
    {
        Play.ToGame();
        ShopController.itemDB[37].AMOUNT = 2;
        ShopController.itemDB[27].AMOUNT = 1;
        GM gm = Play.Find<GM>();
        ShopController shop = Play.Find<ShopController>();
        Play.Run("press ItemPopOpen", "wait 0.1");
        Assert.True(gm.itemPop.activeSelf && shop.i_inven_cleanObj.activeSelf);
        Assert.Equal("2 개", Play.Entry(shop.m_grid_info_Clean, 37).i_clean_num.text);
        Assert.Single(Play.Children(shop.m_grid_info_Clean));
        Play.Run("press ItemPopClose", "press ItemPopOpen");
        Assert.Single(Play.Children(shop.m_grid_info_Clean));
        Assert.Single(Play.Children(shop.m_grid_info_Food));
        Play.Run("press ItemPopClose");
        Assert.False(gm.itemPop.activeSelf);
    }

    [Fact]
    public void MakeHelpAndOptionPopupsOpenAndClose()
    {
        Play.ToGame();
        GM gm = Play.Find<GM>();
        foreach (var (pop, open, close) in new[] { (gm.makePop, "MakePopOpen", "MakePopClose"), (gm.makePop, "MakePopOpen", "MakeCancle"),
            (gm.helpPop, "HelpPopOpen", "HelpPopClose"), (gm.optionPop, "OptionPopOpen", "OptionPopClose") })
        {
            Play.Run("press " + open);
            Assert.True(pop.activeSelf, open);
            Play.Run("press " + close);
            Assert.False(pop.activeSelf, close);
        }
    }

    [Fact]
    public void SoundButtonsStopAndRestartTheMusicAndAreSaved()
    {
        Play.ToGame();
        Play.Run("press SoundOffBtn", "wait 0.1");
        Assert.Null(Play.Playing<SoundMgr>());
        Play.Run("press SoundOnBtn", "wait 0.1");
        Assert.Equal("_roomSound", Play.Playing<SoundMgr>());
        Play.Run("press SoundOffBtn", "quit");
        Play.ToGame(Play.Prefs);
        Assert.False(SoundMgr.soundChk);
    }

    [Fact]
    public void BackKeyAsksBeforeQuittingAndQuitSaves()
    {
        Play.ToGame();
        GM gm = Play.Find<GM>();
        Play.Run("key escape");
        Assert.True(gm.quitPop.activeSelf);
        Play.Run("press Quit_No");
        Assert.False(gm.quitPop.activeSelf);
        GM.money = 777;
        Play.Run("key escape", "press Quit_Yes");
        Assert.True(Game.Ended);
        Play.NewGame(Play.Prefs);
        Assert.Equal(777, GM.money);
    }

    [Fact]
    public void PlayGamesButtonsShowAchievementsRankingAndSignOut()
    {
        Play.ToGame();
        GM.money = 4200;
        Play.Run("press AchvmentOn", "press LeaderBdOn", "press LogOut");
        string log = Play.Log.ToString();
        Assert.Contains("[Play Games] achievements", log);
        Assert.Contains("[Play Games] leaderboard " + GPGSIds.leaderboard_rich_raking + ": 1. you 4200", log);
        Assert.Contains("[Play Games] signed out", log);
    }
}
