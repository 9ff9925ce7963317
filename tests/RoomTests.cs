/*
 * Tests the room with one cat in it. Touching the screen sets the cat walking inside the room, and
 * a touched cat pauses with its sound before walking again. Dragging clamps the cat to the room.
 * The cat sheds a 1 g hair every 10 s up to the house limit, and the limit warns once until the
 * count is reset. Touching hair collects the oldest hair, with the cleaner bonus added. The
 * exchange turns hair into money, and it pays double when one cash is spent.
 */
using System;

public class RoomTests
{
    /// <summary>
    /// Entry 0 is the oldest hair, as the hair-touch test shows.
    /// </summary>
    static Hair FirstHair() => CatAi.hairList[0].GetComponent<Hair>();

    [Fact]
    public void TouchedScreenSetsCatsWalkingInsideTheRoom()
    {
        Play.WithCat();
        Transform cat = Play.Cat().transform;
        Vector3 start = cat.localPosition;
        Play.Run("press ScreenTouch");
        bool moved = false;
        // Sixty half-second steps cover 30 s. Each step checks the world position against the room
        // bounds, while movement is tracked in local coordinates.
        for (int i = 0; i < 60; i++)
        {
            Play.Run("wait 0.5");
            Assert.InRange(cat.position.x, -0.55f, 0.55f);
            Assert.InRange(cat.position.y, -0.55f, 0.55f);
            moved |= cat.localPosition.x != start.x || cat.localPosition.y != start.y;
        }
        Assert.True(moved);
        Assert.Equal(1, Play.Cat().GetComponent<Animator>().GetInteger("walkChk"));
    }

    [Fact]
    public void CatShedsItsHairOnItsTimerUpToTheHouseLimitWhichWarnsOnceUntilReset()
    {
        Play.WithCat();
        // WithCat leaves the first hair 10 s away, so none has fallen after 9 s and one has fallen
        // by 10.5 s.
        Play.Run("wait 9");
        Assert.Empty(CatAi.hairList);
        Play.Run("wait 1.5");
        Assert.Single(CatAi.hairList);
        Assert.Equal("hair_1", FirstHair().GetComponent<UISprite>().spriteName);
        Assert.Equal(1, FirstHair().hairGram);
        Assert.Equal(1, GM.hairCount);
        // Lowering the limit to 3 makes the cap reachable. Without the cap, 40 s more would bring
        // the count to 5.
        GM.houseBuff = 3;
        Play.Run("wait 40");
        Assert.Equal(3, GM.hairCount);
        Assert.Equal(3, CatAi.hairList.Count);
        GM gm = Play.Find<GM>();
        Assert.True(gm.fullPop.activeSelf);
        Assert.Equal("_Warning", Play.Playing<EftSoundMgr>());
        // After the warning is stopped, a further second shows it doesn't play again while the
        // room stays full.
        Play.Sound<EftSoundMgr>().Stop();
        Play.Run("wait 1");
        Assert.Null(Play.Playing<EftSoundMgr>());
        // The reset clears the count, the hair list and every hair object in the cat's pool, and
        // it closes the full popup.
        Play.Run("press HairCountReset", "wait 0.1");
        Assert.False(gm.fullPop.activeSelf);
        Assert.Equal(0, GM.hairCount);
        Assert.Empty(CatAi.hairList);
        Assert.Empty(Play.Children(Play.Cat().hairPoolObj.transform));
    }

    [Fact]
    public void HairTouchCollectsTheOldestHairWithTheCleanerBonus()
    {
        Play.WithCat();
        // After 21 s two hairs have fallen, at about 10 s and 20 s.
        Play.Run("wait 21");
        GameObject oldest = CatAi.hairList[0];
        GM.CleanUseIndex = 2;
        Play.Run("press HairTouch");
        // The oldest hair's object is gone, while the newer one stays in the list.
        Assert.True(oldest == null);
        Assert.Single(CatAi.hairList);
        // The 1 g of the hair plus 2 from CleanUseIndex 2.
        Assert.Equal(3, GM.hairGetGram);
        Assert.Equal(1, GM.hairCount);
        Play.Run("wait 0.1");
        Assert.Equal("_coinEff", Play.Playing<EftSoundMgr>());
    }

    [Fact]
    public void TouchingACatPlaysItsSoundAndWalkingResumes()
    {
        Play.WithCat();
        // Touching the screen first sets the cat walking, so the later resume of walking can be
        // observed.
        Play.Run("press ScreenTouch", "click cat", "wait 0.1");
        Animator animator = Play.Cat().GetComponent<Animator>();
        Assert.Equal(1, animator.GetInteger("touchChk"));
        Assert.Equal("_catSound", Play.Cat().GetComponent<AudioSource>().clip.name);
        Assert.True(Play.Cat().GetComponent<AudioSource>().isPlaying);
        Vector3 at = Play.Cat().transform.localPosition;
        Play.Run("wait 3.5");
        // The touched cat stays in place for at least 3.5 s.
        Assert.Equal(at.x, Play.Cat().transform.localPosition.x);
        Play.Run("wait 1");
        // By 4.5 s after the touch, touchChk has moved to 2.
        Assert.Equal(2, animator.GetInteger("touchChk"));
        Play.Run("wait 1");
        // By 5.5 s after the touch, the cat is walking again.
        Assert.NotEqual(at.x, Play.Cat().transform.localPosition.x);
    }

    [Fact]
    public void DraggedCatStaysInTheRoom()
    {
        Play.WithCat();
        Play.Run("drag cat 500 500");
        // Drags are clamped to x in -300..300 and y in -300..250, so the top edge is lower than
        // the bottom edge is far.
        Assert.Equal(300, Play.Cat().transform.localPosition.x);
        Assert.Equal(250, Play.Cat().transform.localPosition.y);
        Play.Run("drag cat -500 -500");
        Assert.Equal(-300, Play.Cat().transform.localPosition.x);
        Assert.Equal(-300, Play.Cat().transform.localPosition.y);
    }

    [Fact]
    public void ExchangeTurnsHairIntoMoneyAndDoubleForCash()
    {
        Play.ToGame();
        GM.hairGetGram = 100;
        // The normal exchange pays 1 money per gram, so 100 g gives 100 and empties the hair.
        Play.Run("press MakePopOpen", "press MakeNormal");
        Assert.Equal(100, GM.money);
        Assert.Equal(0, GM.hairGetGram);
        GM.hairGetGram = 100;
        GM.cash = 1;
        // The special exchange spends one cash and pays double, so 100 g raises money from 100 to
        // 300.
        Play.Run("press MakeSpacail");
        Assert.Equal(300, GM.money);
        Assert.Equal(0, GM.cash);
        GM.hairGetGram = 100;
        // With no cash left, the special exchange changes nothing and plays the warning.
        Play.Run("press MakeSpacail", "wait 0.1");
        Assert.Equal(300, GM.money);
        Assert.Equal(100, GM.hairGetGram);
        Assert.Equal("_Warning", Play.Playing<EftSoundMgr>());
    }
}
