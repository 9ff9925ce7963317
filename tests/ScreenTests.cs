/// <summary>
/// Tests inventory listing and description, and the opening and closing of the make, help and
/// option popups. It checks that the sound buttons stop and restart the music and that the setting
/// is saved. It checks that the back key asks before quitting and that quitting saves. It checks
/// that the Play Games buttons write their actions to the log.
/// </summary>
public class ScreenTests
{
    [Fact]
    public void InventoryListsOwnedConsumablesOnceOnTheCleanTabAndDescribesTheSelectedOne()
    {
        Play.ToGame();
        // Items are given directly in itemDB, with two of item 37 and one of item 27.
        ShopController.itemDB[37].AMOUNT = 2;
        ShopController.itemDB[27].AMOUNT = 1;
        GM gm = Play.Find<GM>();
        ShopController shop = Play.Shop();
        Play.Run("press ItemPopOpen", "wait 0.1");
        // The inventory opens on the clean tab.
        Assert.True(gm.itemPop.activeSelf && shop.i_inven_cleanObj.activeSelf);
        Assert.Equal("2 개", Play.Entry(shop.m_grid_info_Clean, 37).i_clean_num.text);
        // Only item 37 is on the clean tab, so item 27 is listed elsewhere.
        Assert.Single(Play.Children(shop.m_grid_info_Clean));
        Play.Run("press ItemPopClose", "press ItemPopOpen");
        // Reopening the inventory rebuilds the lists without adding duplicate entries.
        Assert.Single(Play.Children(shop.m_grid_info_Clean));
        Assert.Single(Play.Children(shop.m_grid_info_Food));
        Play.Run("click 37");
        Assert.True(Play.Find<ItemPopController>()._itemInfoPop.activeSelf);
        Assert.Equal("돌돌이\n1 분 동안 적용 \n(터치할때마다1 g 정도 더 털을 수집 한다.)", shop.infoInven.text);
        Play.Run("press ItemPopClose");
        Assert.False(gm.itemPop.activeSelf);
    }

    [Fact]
    public void MakeHelpAndOptionPopupsOpenAndClose()
    {
        Play.ToGame();
        GM gm = Play.Find<GM>();
        // The make popup appears twice, because both MakePopClose and MakeCancle close it.
        foreach (var (pop, open, close) in new[] { (gm.makePop, "MakePopOpen", "MakePopClose"), (gm.makePop, "MakePopOpen", "MakeCancle"),
            (gm.helpPop, "HelpPopOpen", "HelpPopClose"), (gm.optionPop, "OptionPopOpen", "OptionPopClose") })
        {
            Play.Run("press " + open);
            // The button name is passed as the failure message, so a failing case shows which
            // popup broke.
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
        // Sound is turned off and the game quits, which saves the setting for the restart below.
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
        // NewGame without ToGame shows that the saved money is read back before the title is
        // passed.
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
        // The leaderboard line shows the current money as the player's single ranked score.
        Assert.Contains("[Play Games] leaderboard " + GPGSIds.leaderboard_rich_raking + ": 1. you 4200", log);
        Assert.Contains("[Play Games] signed out", log);
    }
}
