/*
 * Plays scripted input through Play.Run for scene 4 and checks the returned text log with
 * Play.InOrder, Play.Shown and xUnit asserts. Each script starts from a Play preset that has
 * already reached some point in the scene, then sends taps, presses, moves, waits and "show"
 * requests. The tests cover wiping the cake, choosing a frosting, placing decorations by swipe or
 * drag, eating the cake, and the end buttons. The last test's checks look at Host.Objects and
 * AdsHandler.Instance as well as the log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Scene4Tests
{
    /// <summary>
    /// Builds a script of count identical taps at (0, -1.5); for example, Bites(2) yields two "tap
    /// 0 -1.5" lines.
    /// </summary>
    static string Bites(int count) => string.Concat(Enumerable.Repeat("tap 0 -1.5\n", count));

    [Fact]
    public void WipingTheCakeShowsTheFrostingsAndWipingTheChosenOneShowsNext()
    {
        // Frostings is shown after a wait, once after the first wipe, and again after the tap at
        // (0.5, -4.2) and the second wipe. This lets the log show it going from inactive to active
        // and back to inactive.
        string output = Play.Run(Play.ToScene4 + "wait 1.2\nshow Frostings\n" + Play.Wipe() + "wait 0.5\nshow Frostings\nshow Cake2\nshow Next\n"
            + "tap 0.5 -4.2\nwait 0.5\nshow Frostings\n" + Play.Wipe() + "wait 1\nshow Cake2\nshow Next\n");

        // Next is expected first at x -7.53 and, once the chosen frosting is wiped, at (-2.53,
        // -0.71), a shift of 5 units.
        Play.InOrder(output, "scene 4", "Frostings: position (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) rotation 0.0 sprite none order 0 active False",
            "sound Clean_S", "Frostings: position (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) rotation 0.0 sprite none order 0 active True",
            "Cake2: position (0.08, -0.94, 0.00) scale (1.00, 1.00, 1.00) rotation 0.0 sprite White_Frok", "Next: position (-7.53",
            "sound Click_Sound2", "Frostings: position (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) rotation 0.0 sprite none order 0 active False",
            "sound Clean_S", "Cake2: position (0.08, -0.94, 0.00) scale (1.00, 1.00, 1.00) rotation 0.0 sprite Frosting3",
            "Next: position (-2.53, -0.71");
    }

    [Fact]
    public void SwipedDecorationsSnapIntoTheirSlotsOrFallAwayAndEverySlotFilledShowsNext()
    {
        // The two Swipe calls place two items, one upward and one rightward. The manual press and
        // move sequence then drags Flower3 to (2, 2) and releases it, and Flower3 is shown at each
        // stage so its fate is recorded in the log.
        string output = Play.Run(Play.Categories + "show Frokes1(Clone)\n" + Play.FiveSlots + "wait 1\nshow Next\n"
            + "tap -2.474 2.865\nwait 0.2\n" + Play.Swipe("0 -4.2", "0 -1.2", "0.3 2.8")
            + "tap 2.517 0.56\nwait 0.2\n" + Play.Swipe("0 -4.2", "0 -1.5", "0.8 -1")
            + "press 1.2 -4.2\nmove 1.2 -1.5 10\nshow Flower3(Clone)\nmove 2 2 5\nrelease\nwait 0.5\nshow Flower3(Clone)\nwait 0.6\nshow Flower3(Clone)\n"
            + Play.Border + "wait 1\nshow Next\nshow Hairs\nshow Flowers\n");

        // After release, the Flower3 copy is expected to produce "Drop_S" and then, about 1.1
        // seconds later, to be reported as not found.
        Play.InOrder(output, "ad video", "log up swipe", "effect Particle_1", "sound Particle_S",
            "Frokes1(Clone): position (0.19, 2.07, 0.00) scale (1.00, 1.00, 0.00) rotation 0.0 sprite none order 4",
            "Next: position (-7.53", "Flower3(Clone): position (1.20, -1.50, 0.00) scale (0.60, 0.60", "sound Drop_S",
            "Flower3(Clone): position (2.0", "Flower3(Clone): not found", "log right swipe", "sound Particle_S",
            "Next: position (-2.53, -0.71", "Hairs: position (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) rotation 0.0 sprite none order 0 active True children 1",
            "Flowers: position (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) rotation 0.0 sprite none order 0 active True children 2");
        // Index 1 is the show taken 0.5 seconds after release; by then the scale is expected to be
        // 0.50, down from 0.60 during the drag.
        Assert.Contains("scale (0.50, 0.50", Play.Shown(output, "Flower3(Clone)")[1]);
    }

    [Fact]
    public void TapsEatTheCakeUntilTheEndButtonsComeInAndHomeLeavesOneAdsHandler()
    {
        // The tap at (-2.53, -0.71) hits where Next ends up. One bite before it plus 19 after it
        // makes 20 bites, and Eat_Mask is expected to report children 20 before the buttons at y
        // 3.41 are tapped.
        string output = Play.Run(Play.Decorated + Bites(1) + "wait 0.1\nshow Eat_Mask\ntap -2.53 -0.71\nwait 0.5\n" + Bites(19)
            + "wait 1.5\nshow Replay\n" + Bites(1) + "wait 1.5\nshow Replay\nshow Eat_Mask\ntap 0.98 3.41\nwait 0.6\n"
            + "tap 2.38 3.41\nwait 1.5\nshow Eat_Mask\nshow Eat_again\n" + Bites(20) + "wait 1.5\ntap -0.66 3.41\nwait 0.6\n");

        Play.InOrder(output, "Eat_Mask: position (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) rotation 0.0 sprite none order 0 active True children 0",
            "ad interstitial", "sound Eat_S", "Replay: position (-7.00, 3.41", "Replay: position (-2.22, 3.41",
            "Eat_Mask: position (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) rotation 0.0 sprite none order 0 active True children 20",
            "url https://play.google.com/store/apps/details?id=",
            "Eat_Mask: position (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) rotation 0.0 sprite none order 0 active True children 0",
            "Eat_again: position (8.00, 3.41", "sound Click_Sound2", "scene 0");
        // After returning home, Host.Objects must hold exactly one AdsHandler object.
        // AdsHandler.Instance must also pass Unity's implicit bool check.
        Assert.Single(Host.Objects, o => o.GetComponent<AdsHandler>() != null);
        Assert.True(AdsHandler.Instance);

        // A separate run taps Replay at its resting x of -2.22, which is expected to load scene 1.
        Play.InOrder(Play.Run(Play.Decorated + "tap -2.53 -0.71\nwait 0.5\n" + Bites(20) + "wait 1.5\ntap -2.22 3.41\nwait 0.6\n"),
            "sound Click_Sound2", "scene 1");
    }

    [Fact]
    public void ATrayItemSpawnsACopyOnlyOnASwipeLongEnoughInItsDirection()
    {
        // Each tray item is dragged twice. The first drag is short (1.0 to 1.5 units); the second
        // goes further in the item's direction (1.7 to 3 units).
        string output = Play.Run(Play.Frosted + "tap -2.53 -0.71\nwait 0.5\n"
            + Play.Drag("-1.2 -4.2", "-1.2 -2.7") + "show Frokes1(Clone)\n" + Play.Swipe("-1.2 -4.2", "-1.2 -1.2", "0.19 2") + "show Frokes1(Clone)\n"
            + "wait 1\ntap -2.53 -0.71\nwait 1.5\ntap -2.474 0.56\nwait 0.2\n"
            + Play.Drag("-1.2 4.4", "-1.2 2.9") + "show Belt1(Clone)\n" + Play.Drag("-1.2 4.4", "-1.2 1.6") + "show Belt1(Clone)\n"
            + "tap 2.517 2.865\nwait 0.2\n"
            + Play.Drag("-2.3 -1.3", "-1.3 -1.3") + "show Borders1(Clone)\n" + Play.Drag("-2.3 -1.3", "-0.5 -1.3") + "show Borders1(Clone)\n"
            + "tap 2.517 1.696\nwait 0.2\n"
            + Play.Drag("2.3 -1.3", "1.3 -1.3") + "show Buket1(Clone)\n" + Play.Drag("2.3 -1.3", "0.6 -1.3") + "show Buket1(Clone)\n");

        // The first show of each copy must report not found after the short drag. The second must
        // find it after the longer one.
        foreach (string copy in new[] { "Frokes1(Clone)", "Belt1(Clone)", "Borders1(Clone)", "Buket1(Clone)" })
        {
            Assert.Equal(copy + ": not found", Play.Shown(output, copy)[0]);
            Assert.StartsWith(copy + ": position", Play.Shown(output, copy)[1]);
        }
        // The log should name the four swipe directions in the order the items were tried.
        Play.InOrder(output, "log up swipe", "log down swipe", "log right swipe", "log left swipe");
    }
}
