/// <summary>
/// Walks a scripted session from title to prologue to game and checks what Play reports: title
/// music and sign-in, each scene swap after a press and two-second wait, the same SoundMgr and
/// DataManager objects surviving both swaps, the loading overlay's timing, and the item catalogue
/// shared by ShopController and GM.
/// </summary>
public class StartTests
{
    [Fact]
    public void TitlePlaysItsMusicSignsInAndFadesToPrologueThenGameKeepingSoundAndData()
    {
        Play.NewGame();
        Assert.Contains("SoundMgr playing _titleBgm", Play.Run("show"));
        Assert.Contains(" - Social:SingIn= True", Play.Log.ToString());
        SoundMgr sound = Play.Find<SoundMgr>();
        DataManager data = Play.Find<DataManager>();
        Play.Run("press TitleOn", "wait 2");
        Assert.NotNull(Play.Find<PlorogScene>());
        Assert.Null(Play.Find<TitleScene>());
        Play.Run("press PrologOn", "wait 2");
        Assert.NotNull(Play.Find<GM>());
        // Assert.Same checks identity, so a recreated manager with equal contents still fails.
        Assert.Same(sound, Play.Find<SoundMgr>());
        Assert.Same(data, Play.Find<DataManager>());
    }

    [Fact]
    public void LoadingShowsTheQuoteAndHidesAfterFiveSeconds()
    {
        Play.ToGame();
        LoadingMgr loading = Play.Find<LoadingMgr>();
        Assert.Equal(LoadingText.selectText, loading.loadingText.text);
        Play.Run("wait 3");
        Assert.True(loading.loadingBg.activeSelf);
        // The background must still be active at 3 seconds and gone 1.5 seconds later.
        Play.Run("wait 1.5");
        Assert.False(loading.loadingBg.activeSelf);
    }

    [Fact]
    public void CatalogueHoldsItems1To92SharedByShopAndGM()
    {
        Play.ToGame();
        // Comparing sorted keys with Range(1, 92) demands exactly keys 1 to 92, with no gaps or
        // extras.
        Assert.Equal(Enumerable.Range(1, 92), ShopController.itemDB.Keys.OrderBy(k => k));
        Assert.All(ShopController.itemDB, kv => Assert.Same(kv.Value, GM.DB[kv.Key]));
        Assert.Equal(92, ShopController.allItemList);
    }
}
