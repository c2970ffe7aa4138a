using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// The engine stand-in is one shared world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays typed input through the example, as a player would, and reads what it prints.</summary>
static class Play
{
    public static string Run(string input)
    {
        var output = new StringWriter();
        Program.Run(new StringReader(input), output);
        return output.ToString();
    }

    /// <summary>Each expected line starts a printed line, in this order.</summary>
    public static void InOrder(string output, params string[] expected)
    {
        string[] lines = output.Split('\n');
        int at = 0;
        foreach (string line in expected)
        {
            while (at < lines.Length && !lines[at].StartsWith(line)) at++;
            Assert.True(at < lines.Length, "missing, in this order: " + line + "\n" + output);
            at++;
        }
    }

    /// <summary>What each "show NAME" printed, in order.</summary>
    public static string[] Shown(string output, string name) => output.Split('\n').Where(l => l.StartsWith(name + ": ")).ToArray();

    public static int Count(string output, string line) => output.Split('\n').Count(l => l.StartsWith(line));

    public static string Drag(string from, string to, int frames = 10) => $"press {from}\nmove {to} {frames}\nrelease\n";

    /// <summary>From a tray item to via, far enough to spawn a copy, then on to where the copy is let go.</summary>
    public static string Swipe(string from, string via, string to) => $"press {from}\nmove {via} 10\nmove {to} 5\nrelease\n";

    public const string ToScene1 = "wait 2.5\ntap -1.9 3.23\nwait 0.6\n";

    const string Bowl = "-0.2 0.9";

    public static readonly string Pours = Drag("-2.3 0.4", Bowl) + "wait 5\n" + Drag("-1.3 -3", Bowl) + "wait 5\n"
        + Drag("0.6 -3.3", Bowl) + "wait 5\n" + Drag("2.3 -2.8", Bowl) + "wait 5\n" + Drag("2.2 -0.6", Bowl) + "wait 2.6\n"
        + Drag("2.09 -2.21", Bowl) + "wait 4.3\n";

    public static readonly string Eggs = Drag("2.08 -2.6", Bowl) + "wait 1\n" + Drag("1.4 -2.13", Bowl) + "wait 1.6\n";

    /// <summary>Back and forth in the spoon's mixing band.</summary>
    public const string Stir = "move 0.5 -0.5 30\nmove -1 -0.5 30\n";

    /// <summary>The spoon into the band, a still moment, then stirring until the mix is done, and Next.</summary>
    public static readonly string Mix = "press 0.86 1.2\nmove -0.2 -0.5 10\nwait 0.2\n" + Stir + Stir + Stir
        + "release\nwait 1\ntap 2.2 2.91\nwait 0.6\n";

    public static readonly string ToScene2 = ToScene1 + Pours + Eggs + Mix;

    public static readonly string ToScene3 = ToScene2 + "wait 1.4\npress 1.56 1.65\nmove 0 1.6 10\nwait 5\nrelease\nwait 1\ntap 2.2 2.91\nwait 0.6\n";

    public const string BowlIntoOven = "press -0.456 -2.068\nmove -0.3 1.5 20\nrelease\nwait 1\n";

    public static readonly string ToScene4 = ToScene3 + "wait 1.2\ntap -0.34 1.67\nwait 1\n" + BowlIntoOven
        + "tap 1.6 3.3\nwait 10.5\ntap 2.38 1.31\nwait 0.6\n";

    /// <summary>Holds the button down along every row of the 20 x 17 masks over the cake, one mask a frame.</summary>
    public static string Wipe()
    {
        var input = new StringBuilder("press -1.82 -2.84\n");
        for (int row = 0; row < 17; row++)
        {
            string y = (-2.84f + 0.2f * row).ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
            if (row > 0) input.Append($"move {(row % 2 == 0 ? "-1.82" : "1.98")} {y}\n");
            input.Append($"move {(row % 2 == 0 ? "1.98" : "-1.82")} {y} 19\n");
        }
        return input.Append("release\n").ToString();
    }

    /// <summary>Scene 4 wiped, frosting 2 chosen and wiped again, with Next showing.</summary>
    public static readonly string Frosted = ToScene4 + "wait 1.2\n" + Wipe() + "tap -0.5 -4.2\nwait 0.5\n" + Wipe() + "wait 1\n";

    /// <summary>Next to the frock tray, a frock swiped up onto its slot, Next to the category buttons.</summary>
    public static readonly string Categories = Frosted + "tap -2.53 -0.71\nwait 0.5\n"
        + Swipe("-1.2 -4.2", "-1.2 -1.2", "0.19 2") + "wait 1\ntap -2.53 -0.71\nwait 1.5\n";

    /// <summary>Category buttons 2, 3, 4, 6 and 7: hair, crown, belt, bouquet and a flower, each swiped onto its slot.</summary>
    public static readonly string FiveSlots = "tap -2.474 2.865\nwait 0.2\n" + Swipe("-1.2 -4.2", "-1.2 -1.2", "0.3 2.8")
        + "tap -2.474 1.696\nwait 0.2\n" + Swipe("0 -4.2", "0 -1.2", "0.1 3.4")
        + "tap -2.474 0.56\nwait 0.2\n" + Swipe("-1.2 4.4", "-1.2 1.6", "0 0.4")
        + "tap 2.517 1.696\nwait 0.2\n" + Swipe("2.3 -1.3", "0.6 -1.3", "-0.9 0.1")
        + "tap 2.517 0.56\nwait 0.2\n" + Swipe("-1.2 -4.2", "-1.2 -1.5", "-0.5 -1.2");

    /// <summary>Category button 5: a border swiped right from its tray onto its slot.</summary>
    public static readonly string Border = "tap 2.517 2.865\nwait 0.2\n" + Swipe("-2.3 -1.3", "-0.5 -1.3", "0 -1.5");

    public static readonly string Decorated = Categories + FiveSlots + Border + "wait 1\n";
}
