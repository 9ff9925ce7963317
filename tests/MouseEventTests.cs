/// <summary>
/// Tests the mouse event, which starts once GM.unityAdsTime reaches five minutes while no popup is
/// open. The event opens the reward popup, starts both fever effects, makes the cat dance, plays
/// the event music and sets HairMakeTimer to 2, and it blocks the four main popups while it runs.
/// Started skips most of the wait by setting the counter just below the mark.
/// </summary>
public class MouseEventTests
{
    static Animator CatAnimator() => Play.Cat().GetComponent<Animator>();

    // A game with a cat, played until the mouse event has started.
    static GM Started()
    {
        Play.WithCat();
        // At 299 the 1.1 s run below crosses the five-minute mark.
        GM.unityAdsTime = 299;
        Play.Run("wait 1.1");
        return Play.Find<GM>();
    }

    [Fact]
    public void StartsAfterFiveMinutesWithNoPopupOpenAndBlocksThePopups()
    {
        Play.WithCat();
        GM gm = Play.Find<GM>();
        Play.Run("press ShopPopOpen");
        // Five minutes pass with the shop open, and no event starts.
        Play.Run("wait 300");
        Assert.False(GM.MouseEvt);
        // Closing the shop lets the event start within 0.1 s.
        Play.Run("press ShopPopClose", "wait 0.1");
        Assert.True(GM.MouseEvt && gm.rewardPop.activeSelf);
        Assert.True(Play.Find<FeverManager>()._FeverEft1.activeSelf && Play.Find<FeverMgr2>()._FeverEft2.activeSelf);
        Assert.InRange(CatAnimator().GetInteger("danceChk"), 1, 3);
        Assert.Equal("_mouseEvt", Play.Playing<SoundMgr>());
        Assert.Equal(2, GM.HairMakeTimer);
        // Every open button is ignored while the event runs.
        Play.Run("press ShopPopOpen", "press InfoPopOpen", "press MakePopOpen", "press ItemPopOpen");
        Assert.False(gm.shopPop.activeSelf || gm.infoPop.activeSelf || gm.makePop.activeSelf || gm.itemPop.activeSelf);
    }

    [Fact]
    public void RewardGivesOneCatnipAndClosesAfterFourSecondsAndTheFeverEndsAfterTen()
    {
        GM gm = Started();
        VungleRewardPopController reward = Play.Find<VungleRewardPopController>();
        Play.Run("press MouseGetVungle");
        Assert.Equal("icon_92", reward.icon.spriteName);
        Assert.Equal("개다래", reward.nameText.text);
        // The reward is one catnip, added to GM.cash.
        Assert.Equal(1, GM.cash);
        Assert.False(gm.rewardPop.activeSelf);
        // The reward popup closes at once, but the box effect and the event stay on.
        Assert.True(reward._boxEft.activeSelf && GM.MouseEvt);
        Play.Run("wait 4.1");
        // Four seconds after the reward, the box effect and the event end with no second reward.
        Assert.False(reward._boxEft.activeSelf || GM.MouseEvt);
        Assert.Equal(1, GM.cash);
        Play.Run("wait 5.6");
        // The fever outlasts the event, and about 9.8 s after the start it is still on.
        Assert.True(Play.Find<FeverMgr2>()._FeverEft2.activeSelf);
        Play.Run("wait 0.3");
        // By about 10.1 s both fever effects are gone, the cat sleeps, the room music is back and
        // shedding returns to its normal timer.
        Assert.False(Play.Find<FeverManager>()._FeverEft1.activeSelf || Play.Find<FeverMgr2>()._FeverEft2.activeSelf);
        Assert.Equal(1, CatAnimator().GetInteger("sleepChk"));
        Assert.Equal("_roomSound", Play.Playing<SoundMgr>());
        Assert.Equal(1, GM.HairMakeTimer);
    }

    [Fact]
    public void CloseEndsTheEventAtOnceWithoutReward()
    {
        GM gm = Started();
        Play.Run("press MouseGetVungleClose");
        // Closing ends the event at once and gives no cash.
        Assert.False(gm.rewardPop.activeSelf || GM.MouseEvt);
        Assert.Equal(0, GM.cash);
    }
}
