/*
 * Exercises rule cases through the player. Each test starts from a save that Saved writes, taps
 * screen points in the 600 by 1024 frame, then reads the game's fields, layers, item bar, prefs or
 * sound play counts. Several tests build a fresh save part way through, so each part begins from
 * its own scene and prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules the game rests on: each a path that GameTests does not take.</summary>
public class RuleTests
{
    /// <summary>
    /// Positions in the AudioSource components that Sound reads from the game object.
    /// </summary>
    const int Water = 18, Gameover = 19;

    [Fact]
    public void LockDigitsWrapFrom9To0AndLocks2And3StayShutWhileAConditionIsMissing()
    {
        Player p = Saved("1W", "CABINETLOCK1");
        // Ten forward turns on the first wheel go 0 to 9 and then wrap back to 0, which the
        // wheel's symbol layer also shows.
        Code(p, 10, 0, 0);
        Assert.Equal(0, p.game.num1);
        Assert.Equal("CloseUp/SYM1_0", Layer(p, 2));

        p = Saved("1W", "CABINETLOCK2", "LOOKCOFFEE=True", "LOOKEZEL=True", "REDFLAG=True");
        // With these prefs set, entering 7, 6, 5 and waiting past 1.6 s leaves the lock shut and
        // the scene unchanged.
        Code(p, 7, 6, 5);
        p.Wait(1.6f);
        Assert.True(p.game.lock2);
        Assert.Equal("CABINETLOCK2", p.game.sceneName);

        p = Saved("1W", "CABINETLOCK3", "LOOKBOAT=True", "LOOKBUTTON=True");
        Code(p, 2, 9, 1);
        p.Wait(1.6f);
        Assert.True(p.game.lock3);
    }

    [Fact]
    public void SofaAWrongLeftTapRestartsTheOrderAndAWrongRightTapLeavesIt()
    {
        Player p = Saved("1S", "SOFA");
        // The asserted counts fit an order of L R R L R L R. After L R, the L where R was due
        // restarts the count at 1.
        Cushions(p, "LRL");
        Assert.Equal(1, p.game.gimmickTrigger);
        Cushions(p, "RRLRLR");
        Assert.True(p.game.sofaGimmick);

        p = Saved("1S", "SOFA");
        // L R R raises the count to 3. The fourth tap, an R where L was due, leaves it at 3, so
        // the L R L R that follows completes the seven.
        Cushions(p, "LRRR");
        Assert.Equal(3, p.game.gimmickTrigger);
        Cushions(p, "LRLR");
        Assert.True(p.game.sofaGimmick);
    }

    [Fact]
    public void HooksAPieceHungOnATakenSlotMovesTheOldOneToTheFirstEmptySlotAndALiftedPieceSwaps()
    {
        Player p = Saved("1E", "HOOK", "HUNTING=1");
        Select(p, "HUNTING");
        // The x values 75, 225, 375 and 525 are the four hooks from left to right.
        p.Tap(75, 715);
        Assert.Equal(new[] { 4, 1, 2, 0 }, new[] { p.game.hook1, p.game.hook2, p.game.hook3, p.game.hook4 });
        p.Tap(225, 715);
        Assert.Equal("CloseUp/HOOK_UP_HAT2", Layer(p, 3));
        // The piece lifted from hook two goes onto the empty fourth hook, which leaves hook two at
        // 0.
        p.Tap(525, 715);
        Assert.Equal(new[] { 4, 0, 2, 1 }, new[] { p.game.hook1, p.game.hook2, p.game.hook3, p.game.hook4 });
    }

    [Fact]
    public void HooksTheRightOrderWithoutTheColourfulFlagDropsNoKey()
    {
        Player p = Saved("1E", "HOOK", "CASCADE=7", "HUNTING=7", "BINO=1");
        Assert.Equal(new[] { 2, 1, 3, 4 }, new[] { p.game.hook1, p.game.hook2, p.game.hook3, p.game.hook4 });
        // From 2,1,3,4, each pair of taps lifts a piece and swaps it with a target hook: 1,2,3,4,
        // then 1,3,2,4, then 1,3,4,2.
        p.Tap(225, 715);
        p.Tap(75, 715);
        p.Tap(225, 715);
        p.Tap(375, 715);
        p.Tap(525, 715);
        p.Tap(375, 715);
        Assert.Equal(new[] { 1, 3, 4, 2 }, new[] { p.game.hook1, p.game.hook2, p.game.hook3, p.game.hook4 });
        p.Wait(2.5f);
        Assert.False(p.game.hookGimmick);
        Assert.Equal(1, Status(p, "BINO"));
    }

    [Fact]
    public void FuelIsRefusedPastSixUnitsAndTheCancelTapEmptiesTheCylinder()
    {
        Player p = Saved("3S", "BUCKETS", "CYLINDER=1", "LIQUIDR=2", "LIQUIDG=1", "LIQUIDB=3");
        Select(p, "CYLINDER");
        // The cylinder already holds 2 + 1 + 3 = 6 units. Blue is refused and stays at 3, and the
        // game-over sound plays.
        p.Tap(290, 685);
        Assert.Equal(3, p.game.liquidB);
        Assert.Equal(1, Sound(p, Gameover).plays);

        Select(p, "CYLINDER");
        p.Tap(525, 495);
        Assert.Equal(0, p.game.liquidR + p.game.liquidG + p.game.liquidB);
        Assert.Equal(1, Sound(p, Water).plays);
        Assert.Equal(new[] { "Item/FUEL", null }, new[] { Layer(p, 0), Layer(p, 1) });
        // With the cylinder already empty, this tap plays no second water sound.
        p.Tap(525, 495);
        Assert.Equal(1, Sound(p, Water).plays);
    }

    [Fact]
    public void FuelAWrongMixStaysInTheMachineAndIsGivenBackEmpty()
    {
        Player p = Saved("3E", "MACHINE", "CYLINDER=1", "LIQUIDR=1", "LIQUIDB=2", "DIGMACHINE=True");
        Select(p, "CYLINDER");
        p.Tap(300, 815);
        p.Wait(2.6f);
        Assert.False(p.game.machineGimmick);
        Assert.Equal(new[] { "CloseUp/MACHINE_CYLINDER", "CloseUp/MACHINE_R1", "CloseUp/MACHINE_B2" }, new[] { Layer(p, 0), Layer(p, 2), Layer(p, 4) });
        // The cylinder has left the item bar, so its first box shows blank.
        Assert.Equal("BLANK", p.itemImages[0].sprite.name);
        // Tapping the machine again returns the cylinder to the bar with status 1 and its liquids
        // cleared.
        p.Tap(300, 815);
        Assert.Equal(1, Status(p, "CYLINDER"));
        Assert.Equal(0, p.game.liquidR + p.game.liquidB);
        Assert.Equal("Item/FUEL", Layer(p, 0));
    }

    [Fact]
    public void PhotoBrowsingSkipsTheOlderPhotoWhenThereIsNone()
    {
        Player p = Saved("1N", "BLANK", "CAMERA=1");
        Select(p, "CAMERA");
        Select(p, "CAMERA");
        p.Tap(300, 700);
        Assert.Equal("Item/NOPHOTOFRAME", Layer(p, 0));
        // A second tap goes from the no-photo frame straight back to the camera.
        p.Tap(300, 700);
        Assert.Equal("Item/CAMERA", Layer(p, 0));
    }

    [Theory]
    [InlineData(2, "LOCK1=False")]
    [InlineData(10, "LOCK1=False", "SOFAGIMMICK=True", "LOOKCOFFEE=True", "REDFLAG=True", "LOCK2=False", "BLUEKEY=7", "CASCADE=7", "HUNTING=7", "HOOKGIMMICK=True", "BOLT=1")]
    [InlineData(13, "LOCK1=False", "SOFAGIMMICK=True", "LOOKCOFFEE=True", "REDFLAG=True", "LOCK2=False", "BLUEKEY=7", "CASCADE=7", "HUNTING=7", "HOOKGIMMICK=True", "BOLT=7", "BOTTLE_OPEN=1", "LOCK3=False", "SCOOP=1")]
    [InlineData(15, "LOCK1=False", "SOFAGIMMICK=True", "LOOKCOFFEE=True", "REDFLAG=True", "LOCK2=False", "BLUEKEY=7", "CASCADE=7", "HUNTING=7", "HOOKGIMMICK=True", "BOLT=7", "BOTTLE_OPEN=7", "LOCK3=False", "SCOOP=7", "MACHINEGIMMICK=True")]
    public void TheHintNumberIsTheFirstUnfinishedStep(int hint, params string[] progress)
    {
        // JAPANMODE is added to every row. Each row sets more of the finished steps than the one
        // before, and the hint pref follows it from 2 to 15.
        Player p = Saved("1N", "BLANK", progress.Append("JAPANMODE=True").ToArray());
        p.Click("tips");
        p.Click("yes");
        p.Wait(0.6f);
        Assert.Equal(hint, PlayerPrefs.GetInt("TIPSNUM"));
    }

    [Fact]
    public void ATapOnAHotspotsEdgeDoesNotCountAndTapsAreScaledFromTheScreenSize()
    {
        Player p = Saved("1W", "BLANK");
        // A tap at x 240 or at y 510 is on the edge of the hotspot and opens nothing. One pixel
        // further in, at x 241, it opens ART1.
        p.Tap(240, 600);
        p.Tap(300, 510);
        Assert.Equal("BLANK", p.game.sceneName);
        p.Tap(241, 600);
        Assert.Equal("ART1", p.game.sceneName);
        p.Click("back");
        Screen.width = 1200;
        Screen.height = 512;
        try
        {
            // On a 1200 by 512 screen, x is halved and y is doubled, so (600, 300) maps to (300,
            // 600) inside the same hotspot.
            p.Tap(600, 300);
            Assert.Equal("ART1", p.game.sceneName);
        }
        finally
        {
            // The screen size is engine state shared by all tests, so it is put back even if the
            // assertion fails.
            Screen.width = 600;
            Screen.height = 1024;
        }
    }

    [Fact]
    public void InputIsBlockedWhileAFadeOrAnAnimationRuns()
    {
        Player p = Saved("1N", "STAIRS");
        p.Tap(400, 880);
        // The right click comes while the fade from the stairs tap still runs. It is ignored, so
        // the direction is still 2S.
        p.Click("right");
        Assert.Equal("2S", p.game.directionName);
        p.Wait(0.6f);
        p.Click("right");
        Assert.Equal("2W", p.game.directionName);

        p = Saved("1W", "CABINETLOCK1");
        Code(p, 2, 8, 5);
        // Entering 2, 8, 5 starts an animation, so this extra tap leaves the first wheel at 2.
        p.Tap(212, 575);
        Assert.Equal(2, p.game.num1);
    }
}
