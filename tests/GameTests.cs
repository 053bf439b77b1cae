/*
 * Drives the game through Player as a user would: taps at points of the 600 x 1024 screen, clicks
 * by button name and waits in seconds. It then checks controller fields, the sprite names on
 * layers, sound state and saved PlayerPrefs. Most tests start from Saved, called with a direction,
 * a scene name and key=value strings, or from NewGame; these and the other helpers come from Play
 * through the using static line. PlayerPrefs is static and backed by one file in the working
 * directory, and xUnit runs the tests of one class one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>One test for each thing the game does, run through the player.</summary>
public class GameTests
{
    /// <summary>
    /// These are the positions of wave, noise, theme and vacance in Player's Game sound list. End
    /// sounds are given by plain numbers below: 1 for vacanceEnd and 2 for doorClose.
    /// </summary>
    const int Wave = 1, Noise = 17, Theme = 22, Vacance = 23;

    [Fact]
    public void NewGameSavesChapterOneAndFadesTheTitleOverTheFirstRoom()
    {
        // Clears saved progress before the load. Load runs the first frame, so what the controller
        // sets up there is already visible to the asserts.
        PlayerPrefs.DeleteAll();
        Player p = new Player();
        p.Load("Game");
        Assert.Equal(1, PlayerPrefs.GetInt("CHAPTERNUM"));
        Assert.Equal("ETC/MONDAY", p.fade.sprite.name);
        Assert.Equal(1f, p.fade.material.color.a);
        Assert.Equal("Room/1N", Layer(p, 0));
        Assert.All(p.itemImages, i => Assert.Equal("BLANK", i.sprite.name));
        // 3.5 s is 210 frames, long enough here for the title's alpha to reach zero.
        p.Wait(3.5f);
        Assert.True(p.fade.material.color.a <= 0f);

        PlayerPrefs.DeleteAll();
        // With this flag set, the title switches from ETC/MONDAY to ETC/LUNDI.
        PlayerPrefs.SetString("JAPANMODE", "True");
        p.Load("Game");
        Assert.Equal("ETC/LUNDI", p.fade.sprite.name);
    }

    [Fact]
    public void ProgressIsSavedAsPlayGoesAndOnQuitAndTheNextStartResumesIt()
    {
        Player p = NewGame();
        // Turns to 1W, opens the ART1 close-up and picks up the camera there, as the item test
        // below shows. It then goes back and photographs the close-up.
        p.Click("left");
        p.Tap(300, 600);
        p.Tap(450, 600);
        p.Click("back");
        Select(p, "CAMERA");
        p.Tap(300, 700);
        p.Wait(0.6f);

        // Reloading without Quit resumes at 1W in ART1 with no title and the camera in box 1. That
        // state was written during play, because Engine.Frame saves PlayerPrefs after every frame.
        p.Load("Game");
        Assert.Equal("1W", p.game.directionName);
        Assert.Equal("ART1", p.game.sceneName);
        Assert.Null(p.fade.sprite);
        Assert.Equal("CAMERA", p.itemImages[0].sprite.name);
        // The first click selects the camera and the second shows it. A tap then shows the newest
        // photo, the ART1 close-up taken above.
        p.Click("item1");
        p.Click("item1");
        p.Tap(300, 700);
        Assert.Equal("CloseUp/ART1", Layer(p, 0));

        p.Click("back");
        p.Click("back");
        // After two backs and Quit, the next start is at the room view of 1W with scene BLANK.
        p.Quit();
        p.Load("Game");
        Assert.Equal("BLANK", p.game.sceneName);
        Assert.Equal("Room/1W", Layer(p, 0));
    }

    [Fact]
    public void ArrowsTurnTheViewOnTheSameFloorAndTheSoundsFollowThePlace()
    {
        Player p = NewGame();
        // From 1N the right arrow turns to 1E, shown with the bird. Two left turns then reach 1W.
        p.Click("right");
        Assert.Equal("1E", p.game.directionName);
        Assert.Equal("Room/1E_BIRD", Layer(p, 0));
        p.Click("left");
        p.Click("left");
        Assert.Equal("Room/1W", Layer(p, 0));

        p = Saved("2S", "BLANK");
        p.Click("right");
        Assert.Equal("2W", p.game.directionName);

        // Outside at 3W with door 1 open, vacance plays and wave is at full volume. The tap at
        // (275, 740) leads back to 1W, where vacance stops and wave drops to 0.2.
        p = Saved("3W", "TOHOUSE", "DOOR1OPEN=True");
        Assert.True(Sound(p, Vacance).isPlaying);
        Assert.Equal(1f, Sound(p, Wave).volume);
        p.Tap(275, 740);
        Assert.Equal("1W", p.game.directionName);
        Assert.False(Sound(p, Vacance).isPlaying);
        Assert.Equal(0.2f, Sound(p, Wave).volume);
    }

    [Fact]
    public void HotspotsLeadBetweenFloorsAndOutsideAndBackReturnsThroughTheStack()
    {
        Player p = NewGame();
        // The stairs close-up leads up to 2S. The one-second waits come between moves, before the
        // next input.
        p.Tap(400, 800);
        Assert.Equal("CloseUp/STAIRS", Layer(p, 0));
        p.Tap(400, 880);
        Assert.Equal("Room/2S", Layer(p, 0));
        p.Wait(1f);
        p.Click("right");
        p.Click("right");
        // From 2S, two right turns and a tap open the landing, and its tap at (250, 600) leads
        // down to 1W.
        p.Tap(325, 445);
        Assert.Equal("LANDING", p.game.sceneName);
        p.Tap(250, 600);
        Assert.Equal("Room/1W", Layer(p, 0));
        p.Wait(1f);
        p.Tap(300, 600);
        // The cabinet close-up opens on top of ART1, so each back undoes one step: first to ART1,
        // then to the room.
        p.Tap(300, 470);
        Assert.Equal("CloseUp/CABINET", Layer(p, 0));
        p.Click("back");
        Assert.Equal("CloseUp/ART1", Layer(p, 0));
        p.Click("back");
        Assert.Equal("Room/1W", Layer(p, 0));

        // With door 1 unlocked, the entrance close-up at 1E leads out to 3E.
        p = Saved("1E", "BLANK", "DOOR1LOCK=False");
        p.Tap(385, 620);
        Assert.Equal("CloseUp/ENTRANCE", Layer(p, 0));
        p.Tap(300, 700);
        Assert.Equal("Room/3E", Layer(p, 0));
    }

    [Fact]
    public void PickedItemsGoToTheBarAreSelectedThenShownAndTheBarPagesPastSeven()
    {
        Player p = Saved("1W", "ART1");
        p.Tap(450, 600);
        Assert.Equal("Item/CAMERA", Layer(p, 0));
        Assert.Equal("CAMERA", p.itemImages[0].sprite.name);
        p.Click("back");
        Assert.Equal("CloseUp/ART1", Layer(p, 0));
        // A first click on a box makes its item the hotItemName without changing the view. A
        // second click on the same box shows the item.
        p.Click("item1");
        Assert.Equal("CAMERA", p.game.hotItemName);
        Assert.Equal("CloseUp/ART1", Layer(p, 0));
        p.Click("item1");
        Assert.Equal("Item/CAMERA", Layer(p, 0));

        // Eight owned items exceed the seven boxes, so boxes 1 to 6 hold the first six and box 7 a
        // right arrow. Clicking the arrow shows a left arrow, then CASCADE and BOTTLE (the seventh
        // and eighth names), then BLANK. The left arrow pages back to CAMERA.
        p = Saved("1N", "BLANK", "CAMERA=1", "BINO=1", "STICK=1", "REDKEY=1", "BLUEKEY=1", "BOLT=1", "CASCADE=1", "BOTTLE=1");
        Assert.Equal("RightArrow", p.itemImages[6].sprite.name);
        p.Click("item7");
        Assert.Equal(new[] { "LeftArrow", "CASCADE", "BOTTLE", "BLANK" }, p.itemImages.Take(4).Select(i => i.sprite.name));
        p.Click("item1");
        Assert.Equal("CAMERA", p.itemImages[0].sprite.name);
    }

    [Fact]
    public void EachItemDoesItsWorkAndLockedDoorsFlash()
    {
        // The locked door flashes DOOR1F_LOCKED on overlay 1 and is gone within 0.4 s, or 24
        // frames.
        Player p = Saved("1E", "DOOR1F");
        p.Tap(300, 650);
        Assert.Equal("CloseUp/DOOR1F_LOCKED", Layer(p, 1));
        p.Wait(0.4f);
        Assert.Null(Layer(p, 1));

        // Each use below is checked by the used item's status becoming 7, and an item it yields
        // having status 1.
        p = Saved("1E", "DOOR1F", "BLUEKEY=1");
        Select(p, "BLUEKEY");
        p.Tap(300, 650);
        p.Wait(1.6f);
        Assert.False(p.game.door1Lock);
        Assert.Equal(7, Status(p, "BLUEKEY"));

        p = Saved("2N", "BALCONY", "STICK=1");
        Select(p, "STICK");
        p.Tap(160, 475);
        Assert.Equal(1, Status(p, "BLUEKEY"));
        Assert.Equal(7, Status(p, "STICK"));

        p = Saved("3E", "TOOLBOX", "REDKEY=1");
        Select(p, "REDKEY");
        p.Tap(300, 530);
        p.Wait(1.6f);
        Assert.Equal("CloseUp/TOOLBOX_OPEN_WRENCH", Layer(p, 0));

        p = Saved("3W", "BOARD", "WRENCH=1");
        Select(p, "WRENCH");
        p.Tap(550, 605);
        p.Wait(1.1f);
        Assert.Equal(1, Status(p, "BOLT"));
        Assert.Equal(7, Status(p, "WRENCH"));

        // The first tap with the bolt uses it, and the next tap opens the barrel.
        p = Saved("1N", "BARREL", "BOLT=1");
        Select(p, "BOLT");
        p.Tap(300, 605);
        Assert.Equal(7, Status(p, "BOLT"));
        p.Tap(300, 605);
        Assert.Equal("CloseUp/BARREL_OPEN", Layer(p, 0));

        // BOTTLE is picked twice, like the double box click above, and then OPENER is used on it,
        // giving BOTTLE_OPEN.
        p = Saved("1N", "BLANK", "BOTTLE=1", "OPENER=1");
        Select(p, "BOTTLE");
        Select(p, "BOTTLE");
        Select(p, "OPENER");
        p.Tap(300, 700);
        Assert.Equal("Item/BOTTLE_OPEN", Layer(p, 0));
        Assert.Equal(1, Status(p, "BOTTLE_OPEN"));

        p = Saved("3E", "BLANK", "SCOOP=1");
        Select(p, "SCOOP");
        p.Tap(155, 490);
        // 3.1 s is 186 frames, after which the machine with its cylinder is shown.
        p.Wait(3.1f);
        Assert.Equal("Room/3E_MACHINE_CYLINDER", Layer(p, 0));
        Assert.Equal(7, Status(p, "SCOOP"));

        // The binoculars show a different view at each of three places. At the landing, with the
        // bird at position 1, they also set lookEzel.
        p = Saved("1N", "WINDOW1N", "BINO=1");
        Select(p, "BINO");
        p.Tap(420, 810);
        Assert.Equal("CloseUp/FLAG1", Layer(p, 0));
        p = Saved("3N", "BLANK", "BINO=1");
        Select(p, "BINO");
        p.Tap(165, 755);
        Assert.Equal("Room/FLAG2", Layer(p, 0));
        p = Saved("2N", "LANDING", "BINO=1", "BIRDPOSITION=1");
        Select(p, "BINO");
        p.Tap(215, 420);
        Assert.Equal("CloseUp/BINO_EZEL_BIRD", Layer(p, 0));
        Assert.True(p.game.lookEzel);
    }

    [Fact]
    public void TheThreeCabinetCodesOpenTheirDrawersAndMoveTheBird()
    {
        // The codes 285, 765 and 291 each open their drawer within 1.6 s and move the bird to 1, 2
        // and 3. The second and third cases start with look and gimmick flags already set.
        Player p = Saved("1W", "CABINETLOCK1");
        Code(p, 2, 8, 5);
        p.Wait(1.6f);
        Assert.False(p.game.lock1);
        Assert.Equal("CloseUp/CABINETOPEN1_BINO", Layer(p, 0));
        Assert.Equal(1, p.game.birdPosition);
        p.Tap(300, 635);
        Assert.Equal(1, Status(p, "BINO"));

        p = Saved("1W", "CABINETLOCK2", "LOOKCOFFEE=True", "LOOKEZEL=True", "REDFLAG=True", "SOFAGIMMICK=True");
        Code(p, 7, 6, 5);
        p.Wait(1.6f);
        Assert.Equal("CABINETOPEN2", p.game.sceneName);
        Assert.Equal(2, p.game.birdPosition);

        p = Saved("1W", "CABINETLOCK3", "LOOKBOAT=True", "LOOKBUTTON=True", "LOOKROCK=True");
        Code(p, 2, 9, 1);
        p.Wait(1.6f);
        Assert.Equal("CABINETOPEN3", p.game.sceneName);
        Assert.Equal(3, p.game.birdPosition);
    }

    [Fact]
    public void TheCushionOrderSolvesTheSofa()
    {
        Player p = Saved("1S", "BLANK");
        // After the sofa tap, the cushion sequence LRRLRLR sets sofaGimmick.
        p.Tap(300, 610);
        Cushions(p, "LRRLRLR");
        Assert.True(p.game.sofaGimmick);
        Assert.Equal("CloseUp/SOFA_R_NUM", Layer(p, 0));
    }

    [Fact]
    public void HookOrderAfterTheColourfulFlagDropsTheRedKey()
    {
        // With the colourful flag and the bird at 2, the items tapped at x 225 and 375 give hooks
        // 2, 3, 4, 1. After the taps at x 75 and 525 and 2.5 s, the gimmick is solved and BINO is
        // used up.
        Player p = Saved("1E", "BLANK", "CASCADE=1", "HUNTING=1", "BINO=1", "COLORFULFLAG=True", "BIRDPOSITION=2");
        p.Tap(250, 655);
        Select(p, "CASCADE");
        p.Tap(225, 715);
        Select(p, "HUNTING");
        p.Tap(375, 715);
        Assert.Equal(new[] { 2, 3, 4, 1 }, new[] { p.game.hook1, p.game.hook2, p.game.hook3, p.game.hook4 });
        p.Tap(75, 715);
        p.Tap(525, 715);
        p.Wait(2.5f);
        Assert.True(p.game.hookGimmick);
        Assert.Equal(7, Status(p, "BINO"));
        p.Click("back");
        // Back out, the chair now shows the red key, and the next tap picks it up.
        p.Tap(250, 570);
        Assert.Equal("CloseUp/CHAIR_KEY", Layer(p, 0));
        p.Tap(300, 475);
        Assert.Equal(1, Status(p, "REDKEY"));
    }

    [Fact]
    public void PouredFuelR2G1B3BootsTheMachineAndUnlocksDoorTwo()
    {
        // With the bolt used and the barrel open, the cylinder shows R1 on overlay 1. Pouring the
        // opened bottle then shows FUEL, R2 and G1 on overlays 0 to 2.
        Player p = Saved("1N", "BARREL", "BOLT=7", "CYLINDER=1", "BOTTLE_OPEN=1");
        p.Tap(300, 605);
        Select(p, "CYLINDER");
        p.Tap(300, 430);
        Assert.Equal("Item/R1", Layer(p, 1));
        Select(p, "BOTTLE_OPEN");
        p.Tap(300, 700);
        Assert.Equal(new[] { "Item/FUEL", "Item/R2", "Item/G1" }, new[] { Layer(p, 0), Layer(p, 1), Layer(p, 2) });

        // From R2 G1 B2, the cylinder at the buckets raises B to 3, the mix in the test's name.
        // The machine then reports machineGimmick within 2.6 s. After the later waits, door 2 is
        // unlocked and MACHINE_CORRECT is shown.
        p = Saved("3S", "BUCKETS", "CYLINDER=1", "LIQUIDR=2", "LIQUIDG=1", "LIQUIDB=2", "DIGMACHINE=True");
        Select(p, "CYLINDER");
        p.Tap(290, 685);
        Assert.Equal(3, p.game.liquidB);
        p.Click("back");
        p.Click("back");
        p.Click("left");
        p.Tap(175, 545);
        Select(p, "CYLINDER");
        p.Tap(300, 815);
        p.Wait(2.6f);
        Assert.True(p.game.machineGimmick);
        p.Wait(5.4f);
        p.Click("info");
        Assert.Equal("CloseUp/DOOR2F", Layer(p, 0));
        p.Wait(2.7f);
        Assert.False(p.game.door2Lock);
        Assert.Equal("CloseUp/MACHINE_CORRECT", Layer(p, 0));
    }

    [Fact]
    public void TheCameraPhotographsTheFrameAndItsViewBrowsesNewestThenOlder()
    {
        // Photos are taken of 1N and then of 1E. The camera view then pages from the newest photo
        // to the older one, and after the oldest it returns to the camera image.
        Player p = Saved("1N", "BLANK", "CAMERA=1");
        Select(p, "CAMERA");
        p.Tap(300, 700);
        p.Wait(0.6f);
        p.Click("right");
        Select(p, "CAMERA");
        p.Tap(300, 700);
        p.Wait(0.6f);
        Select(p, "CAMERA");
        Select(p, "CAMERA");
        p.Tap(300, 700);
        Assert.Equal("Room/1E_BIRD", Layer(p, 0));
        p.Tap(300, 700);
        Assert.Equal("Room/1N", Layer(p, 0));
        p.Tap(300, 700);
        Assert.Equal("Item/CAMERA", Layer(p, 0));
    }

    [Fact]
    public void TheRadioSwitchPlaysTheThemeAndTurnsBackToNoise()
    {
        Player p = Saved("1W", "ART1");
        // The tap at (170, 640) starts the noise. The switch at (300, 500) puts RADIO_ON on
        // overlay 2 and swaps noise for the theme, and a second tap swaps them back.
        p.Tap(170, 640);
        Assert.True(Sound(p, Noise).isPlaying);
        p.Tap(300, 500);
        Assert.Equal("CloseUp/RADIO_ON", Layer(p, 2));
        Assert.True(Sound(p, Theme).isPlaying);
        Assert.False(Sound(p, Noise).isPlaying);
        p.Tap(300, 500);
        Assert.False(Sound(p, Theme).isPlaying);
        Assert.True(Sound(p, Noise).isPlaying);
    }

    [Fact]
    public void ATapInTheOpenDoorFadesToBlackSavesChapterTwoAndLoadsTheEnd()
    {
        // A first tap opens door 2 fully, and a second starts the fade. After 3.1 s the mask is
        // opaque but the scene is still Game. Within one more second End is loaded, with DOOR2OPEN
        // and chapter 2 saved.
        Player p = Saved("2W", "BLANK", "DOOR2LOCK=False", "MACHINEGIMMICK=True");
        p.Tap(300, 650);
        Assert.Equal("Room/2W_FULLOPEN", Layer(p, 0));
        p.Tap(300, 650);
        p.Wait(3.1f);
        Assert.Equal("Game", p.scene);
        Assert.True(p.fade.material.color.a >= 1f);
        p.Wait(1f);
        Assert.Equal("End", p.scene);
        Assert.Equal("True", PlayerPrefs.GetString("DOOR2OPEN"));
        Assert.Equal(2, PlayerPrefs.GetInt("CHAPTERNUM"));
    }

    [Fact]
    public void TheInfoButtonSavesShowsLoadingAndLoadsInfo()
    {
        // Info saves the direction and shows the loading image at once. 0.6 s later Info is
        // requested, which Player records in leftFor instead of loading.
        Player p = NewGame();
        p.Click("right");
        p.Click("info");
        Assert.Equal("ETC/LOADING", Layer(p, 0));
        Assert.Equal("1E", PlayerPrefs.GetString("DIRECTION"));
        p.Wait(0.6f);
        Assert.Equal("Info", p.leftFor);
    }

    [Fact]
    public void TheHintButtonAsksThenYesSavesTheHintNumberAndLoadsTips()
    {
        // A new game's hint button is hidden. In the saved game, the alert appearing proves the
        // button is active, since Player.Click skips inactive buttons.
        Assert.False(NewGame().game.tipsButton.gameObject.activeSelf);
        Player p = Saved("1N", "BLANK", "JAPANMODE=True");
        p.Click("tips");
        Assert.True(p.game.alert.gameObject.activeSelf);
        Assert.True(p.game.disabledUI);
        // No hides the alert at once, and the UI is enabled again after 0.6 s.
        p.Click("no");
        Assert.False(p.game.alert.gameObject.activeSelf);
        p.Wait(0.6f);
        Assert.False(p.game.disabledUI);
        p.Click("tips");
        // Yes shows the loading image, and after 0.6 s Tips is requested with hint number 1 saved.
        p.Click("yes");
        Assert.Equal("ETC/LOADING", p.fade.sprite.name);
        p.Wait(0.6f);
        Assert.Equal("Tips", p.leftFor);
        Assert.Equal(1, PlayerPrefs.GetInt("TIPSNUM"));
    }

    [Fact]
    public void TheEndingFadesInThenCyclesItsPicturesAndBackFromInfoShowsAllAtOnce()
    {
        // A fresh End load saves the cleared flag and chapter 2, starts doorClose (End sound 2)
        // and leaves the title transparent. After 2.1 s vacanceEnd (sound 1) plays while info is
        // still hidden.
        PlayerPrefs.DeleteAll();
        Player p = new Player();
        p.Load("End");
        Assert.Equal("True", PlayerPrefs.GetString("CLEAREDFLAG"));
        Assert.Equal(2, PlayerPrefs.GetInt("CHAPTERNUM"));
        Assert.True(Sound(p, 2).isPlaying);
        Assert.Equal(0f, p.thankYou.material.color.a);
        p.Wait(2.1f);
        Assert.True(Sound(p, 1).isPlaying);
        Assert.False(p.end.informationButton.gameObject.activeSelf);
        // By 12.1 s the titles are opaque, info is shown and the ending is on its second picture.
        // 5 s later it is on its third.
        p.Wait(10f);
        Assert.Equal("ETC/END_MONDAY", p.thankYou.sprite.name);
        Assert.True(p.thankYou.material.color.a >= 1f && p.ending.material.color.a >= 1f);
        Assert.True(p.end.informationButton.gameObject.activeSelf);
        Assert.Equal("ETC/ENDSCENE_LUNDI2", p.ending.sprite.name);
        p.Wait(5f);
        Assert.Equal("ETC/ENDSCENE_LUNDI3", p.ending.sprite.name);

        // Coming back from Info, the LUNDI titles and info appear fully at once, and the FROMINFO
        // flag is reset to False.
        PlayerPrefs.SetString("FROMINFO", "True");
        PlayerPrefs.SetString("JAPANMODE", "True");
        p.Load("End");
        Assert.Equal("ETC/END_LUNDI", p.thankYou.sprite.name);
        Assert.Equal(1f, p.ending.material.color.a);
        Assert.True(p.end.informationButton.gameObject.activeSelf);
        Assert.Equal("False", PlayerPrefs.GetString("FROMINFO"));
        // 50 cycles of four 5-second pictures, then the last one stays.
        p.Wait(1000.5f);
        Assert.Equal("ETC/ENDSCENE_LUNDI", p.ending.sprite.name);
        // 10 more seconds leave the last picture in place.
        p.Wait(10f);
        Assert.Equal("ETC/ENDSCENE_LUNDI", p.ending.sprite.name);
    }

    [Fact]
    public void TheEndingsInfoButtonOnceShownLoadsInfo()
    {
        PlayerPrefs.DeleteAll();
        Player p = new Player();
        p.Load("End");
        // Before the button appears, this click only runs a frame. By about 12 s the button is
        // shown, and its click requests Info 0.6 s later.
        p.Click("info");
        p.Wait(1f);
        Assert.False(p.ended);
        p.Wait(11f);
        p.Click("info");
        p.Wait(0.6f);
        Assert.Equal("Info", p.leftFor);
    }
}
