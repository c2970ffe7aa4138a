/*
 * Plays through scene 1, where ingredients go into the bowl in a fixed turn, two eggs are cracked
 * and the spoon stirs, and checks the printed lines. The first test covers ingredients dragged out
 * of turn or let go outside the bowl. The second covers the spoon's still and mixing states and
 * the way on to scene 2.
 */
using Xunit;

public class Scene1Tests
{
    [Fact]
    public void IngredientsPourInTurnAndJumpBackWhenLetGoOutsideTheBowl()
    {
        string output = Play.Run(Play.ToScene1 + Play.Drag("-1.3 -3", "-0.2 0.9") + "show Powder\n"
            + "press -2.3 0.4\nmove -2.5 -2 5\nshow M_Sh\nrelease\nwait 0.3\nshow M_Sh\nshow Milk\n"
            + Play.Pours + "show Milk_L\nshow B1\nshow Slat_L\nshow Salt\nshow Egg1\nshow M_Sh\nshow Cursor\n");

        // Powder dragged into the bowl before the milk is back at its start, (-1.30, -3.00),
        // because it was not its turn.
        Assert.StartsWith("Powder: position (-1.30, -3.00", Play.Shown(output, "Powder")[0]);
        // M_Sh has order 0 while the milk is held, and order 2 again once it is let go away from
        // the bowl and 0.3 s have passed.
        Assert.Contains("order 0", Play.Shown(output, "M_Sh")[0]);
        Assert.Contains("order 2", Play.Shown(output, "M_Sh")[1]);
        Assert.StartsWith("Milk: position (-2.30, 0.40", Play.Shown(output, "Milk")[0]);
        // An ingredient poured into the bowl gives back the cursor and its shadow's order.
        Assert.Contains("order 2", Play.Shown(output, "M_Sh")[2]);
        Assert.Equal("Cursor: visible True", Play.Shown(output, "Cursor")[0]);
        Play.InOrder(output, "effect Particle_Milk", "sound Milk_S", "effect Particle_Powder", "effect Particle_Sugar",
            "effect Particle_Flour", "sound Salt_S", "effect Particle_Salt",
            "Milk_L: position (-0.20, -0.40, 0.00) scale (1.00, 1.00", "B1: position (-0.59, -0.52",
            "Slat_L: position (-0.20, -0.40, 0.00) scale (1.00, 1.00", "Salt: position (6.00, 1.84", "Egg1: position (2.08, -2.60");
    }

    [Fact]
    public void CrackedEggsBringTheSpoonAndAMixThatPausesWhenStillShowsNext()
    {
        string output = Play.Run(Play.ToScene1 + Play.Pours + Play.Eggs + "show Egg1\nshow Spoon\n"
            + "press 0.86 1.2\nmove -0.2 -0.5 10\nshow Spoon\nwait 3\nshow Next\n" + Play.Stir
            + "move 1.5 -0.5 5\nshow Spoon\nmove -0.2 -0.5 5\n" + Play.Stir + Play.Stir
            + "release\nwait 1\nshow Next\ntap 2.2 2.91\nwait 0.6\n");

        Play.InOrder(output, "sound Egg_S", "sound Egg_S", "Egg1: position (7.00, 1.08, 0.00) scale (1.00, 1.00, 1.00) rotation 0.0 sprite Egg_Cracked",
            "Spoon: position (0.86, 1.20", "sound Mix_S", "Spoon: position (-0.20, -0.50, 0.00) scale (1.00, 1.00, 1.00) rotation 0.0 sprite Spoon_Mixing",
            "Next: position (5.00, 2.91", "sound Mix_S", "Spoon: position (1.50, -0.50, 0.00) scale (1.00, 1.00, 1.00) rotation 0.0 sprite Spoon_Still",
            "sound Mix_S", "sound Clapping_S", "Next: position (2.20, 2.91", "sound Click_Sound", "ad interstitial", "scene 2");
        // Mix_S plays when the spoon enters the band, again when stirring resumes after the 3 s
        // still wait, and again when the spoon comes back from x 1.5.
        Assert.Equal(3, Play.Count(output, "sound Mix_S"));
    }
}
