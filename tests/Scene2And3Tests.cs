/*
 * Plays on into scene 2, where Bowl1 is poured into Bowl2, and scene 3, where Bowl2 is baked in
 * the oven, and checks the printed lines in order.
 */
using Xunit;

public class Scene2And3Tests
{
    [Fact]
    public void Bowl1PoursWhileHeldOverBowl2AndTheFinishedMixShowsNext()
    {
        string output = Play.Run(Play.ToScene2 + "wait 1.4\npress 1.56 1.65\nmove 0.1 1.6 10\nwait 1.2\nshow Bowl1\nshow Layer\n"
            + "release\nwait 3\nshow Next\npress 1.56 1.65\nmove 0 1.6 10\nwait 4.5\nrelease\nwait 1\nshow Next\nshow Bowl1\n"
            + "tap 2.2 2.91\nwait 0.6\n");

        // A 1.2 s hold over Bowl2 tips Bowl1 to 60 degrees but leaves Next off at x 5; after a
        // second hold of 4.5 s, Next moves to 2.2 and Bowl1 goes to x 7, level again.
        Play.InOrder(output, "scene 2", "effect Particle_L", "sound Powder_S", "Bowl1: position (0.10, 1.60, 0.00) scale (1.00, 1.00, 1.00) rotation 60.0",
            "Layer: position (-0.96, -1.30, 0.00) scale (1.0", "Next: position (5.00, 2.91", "effect Particle_2", "sound Clapping_S",
            "Next: position (2.20, 2.91", "Bowl1: position (7.00, 1.60, 0.00) scale (1.00, 1.00, 1.00) rotation 0.0", "scene 3");
    }

    [Fact]
    public void TheBowlInTheOvenBakesWhenOnIsTappedAndComesOutWhenTheTimerIsFull()
    {
        string output = Play.Run(Play.ToScene3 + "wait 1.2\ntap 1.6 3.3\nwait 0.1\ntap -0.34 1.67\nwait 1\nshow Door\n"
            + Play.Drag("-0.456 -2.068", "-0.3 -1", 5) + "wait 0.5\nshow Bowl2\n" + Play.BowlIntoOven + "show Bowl2\nshow Door\nshow Cursor\n"
            + "tap 1.6 3.3\nwait 3\nshow Bar\nwait 7.5\nshow Door\nshow Bowl2\nshow Next\ntap 2.38 1.31\nwait 0.6\n");

        // The door opens to x 3.57, Bowl2 let go short of the oven returns to (-0.46, -2.07), and
        // once it is dropped inside the door shows at x -0.34 again.
        Play.InOrder(output, "scene 3", "ad chartboost", "effect Particle_1", "sound Click_Sound", "Door: position (3.57, 1.67",
            "Bowl2: position (-0.46, -2.07", "effect Particle_1", "Bowl2: position (-0.32, 1.59", "Door: position (-0.34, 1.67",
            "sound Timer_S", "Bar: position (-0.4", "effect Particle_2", "sound Clapping_S", "Door: position (-0.34, 1.67",
            "Bowl2: position (-0.46, -2.07", "Next: position (2.38, 1.31", "scene 4");
        // Tapping On before the bowl is in prints no Timer_S, so only the later tap starts the
        // bake.
        Assert.Equal(1, Play.Count(output, "sound Timer_S"));
        Assert.Equal("Cursor: visible True", Play.Shown(output, "Cursor")[0]);
    }
}
