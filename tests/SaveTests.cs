/*
 * Tests saving and loading. A restart on the same prefs file restores money, cash, hair, owned
 * cats and items, the car buff, the sound setting and a running toy with its remaining time. Save
 * data holding a type the loader refuses is logged and skipped, leaving a default game that still
 * works. A new game starts with room for 30, the room music and the first-time popup, which a
 * restart doesn't show again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class SaveTests
{
    /// <summary>
    /// A serializable type of the test assembly, which the save loader has no reason to accept.
    /// </summary>
    [Serializable]
    class Unknown { }

    [Fact]
    public void RestartFindsTheGameAsItWasLeft()
    {
        Play.WithCat();
        GM.money = 100000;
        GM.cash = 3;
        // Buys cat 2, two of toy 43, and car 82, then places cat 2 and uses one toy. It waits 20 s
        // for hair, runs one exchange and collects a hair, turns the sound off and quits, which
        // saves. No cash is spent, so cash stays 3.
        Play.Run("press ShopPopOpen", "press CatButtonOn", "click 2", "press BuyYes", "wait 1", "press ToyButtonOn", "click 43", "press BuyYes", "wait 1",
            "press BuyYes", "wait 1", "press DesireButtonOn", "click 82", "press BuyYes", "wait 1", "press ShopPopClose",
            "press InfoPopOpen", "click 2", "press CatUseBtn", "press CatInfoClose", "press InfoPopClose",
            "press ItemPopOpen", "press ToyButtonOn", "click 43", "press InvenSelectYes", "wait 20",
            "press MakePopOpen", "press MakeNormal", "press MakeCancle", "press HairTouch", "press SoundOffBtn", "wait 1", "quit");
        var before = (GM.money, GM.cash, GM.hairGetGram, GM.hairCount);
        // Records the toy time left at quit for the comparison after the restart.
        float toyLeft = GM.ToyTimer;
        Assert.True(before.money > 0 && before.cash == 3 && before.hairGetGram > 0 && before.hairCount > 0);

        Play.ToGame(Play.Prefs);
        Play.Run("wait 0.2");
        Assert.Equal(before, (GM.money, GM.cash, GM.hairGetGram, GM.hairCount));
        // The remaining time is only 1 to 1.5 s lower after the title, prologue and 0.2 s runs, so
        // the timer counted down only for the short time spent in the game scene.
        Assert.InRange(GM.ToyTimer, toyLeft - 1.5f, toyLeft - 1);
        Assert.Equal(GM.hairCount, CatAi.hairList.Count);
        Assert.False(SoundMgr.soundChk);
        Assert.Null(Play.Playing<SoundMgr>());
        Assert.Equal(new[] { "cat_1_00", "cat_2_00" }, CatAi.catList.Select(c => c.GetComponent<CatObjMgr>()._cat_move_1.spriteName).OrderBy(s => s));
        Assert.True(ShopController.itemDB[1].VALUE == 1 && ShopController.itemDB[2].VALUE == 1 && ShopController.itemDB[82].VALUE == 1);
        Assert.Equal(5, GM.carBuff);
        // One of the two bought toys is still left after the other was used.
        Assert.Equal(1, ShopController.itemDB[43].AMOUNT);
        Assert.Equal("toy_01", Play.Children(Play.Find<ToyObjMgr>().toyObj.transform).Single().name);
        Assert.Equal(1, GM.ToyUseIndex);
    }

    [Theory]
    [InlineData("MemStr1")]
    [InlineData("MemStr3")]
    public void SaveWithARefusedTypeIsNotLoaded(string key)
    {
        var ms = new MemoryStream();
#pragma warning disable SYSLIB0011
        // The obsolete-API warning is silenced only around this call, which builds a dictionary
        // holding the refused type.
        new BinaryFormatter().Serialize(ms, new Dictionary<int, object> { [1] = new Unknown() });
#pragma warning restore SYSLIB0011
        string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        // Writes a prefs file with one line of key, tab and base64 data, in the format the game
        // reads here.
        File.WriteAllText(prefs, key + "\t" + Convert.ToBase64String(ms.ToArray()) + "\n");
        Play.ToGame(prefs);
        Assert.Contains("Type not allowed in save data", Play.Log.ToString());
        // The refused entry is skipped, so cat 1 stays unowned and can still be bought afterwards.
        Assert.Equal(0, ShopController.itemDB[1].VALUE);
        Play.Run("press StartPopClose", "press ShopPopOpen", "press CatButtonOn", "click 1", "press BuyYes");
        Assert.Equal(1, ShopController.itemDB[1].VALUE);
    }

    [Fact]
    public void NewGameHasRoomFor30SoundOnTheFirstTimePopupOnceAndAHudFollowingMoneyCashAndHair()
    {
        Play.ToGame();
        GM gm = Play.Find<GM>();
        Assert.Equal("0 g  0 / 30", gm.hairText.text);
        Assert.Equal("_roomSound", Play.Playing<SoundMgr>());
        Assert.True(gm.firstPop.activeSelf);
        GM.money = 12345;
        GM.cash = 7;
        GM.hairGetGram = 3;
        // Values set directly appear on the HUD after this press, with money grouped by thousands.
        Play.Run("press StartPopClose");
        Assert.False(gm.firstPop.activeSelf);
        Assert.Equal("12,345", gm.moneyText.text);
        Assert.Equal("7", gm.cashText.text);
        Assert.Equal("3 g  0 / 30", gm.hairText.text);
        Play.Run("quit");
        Play.ToGame(Play.Prefs);
        // Once the game has quit and been restarted, the first-time popup stays hidden.
        Assert.False(Play.Find<GM>().firstPop.activeSelf);
    }
}
