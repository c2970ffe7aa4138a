/*
 * Drives the menu through Play.Run with typed commands. It checks the printed lines in order and
 * the shared engine world after the run. It covers the Play button sliding in, the music starting
 * once, the Play and More buttons, and Escape going back one scene at a time until the menu quits.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PlayLoadsScene1AfterTheClickWithTheMusicStartedOnceAndPlayingOn()
    {
        string output = Play.Run("show Play\nwait 2.5\nshow Play\nshow Doll\ntap -1.9 3.23\nwait 0.4\nshow Milk\nwait 0.2\n"
            + "key Escape\nwait 0.1\n");

        // Play prints at x -5 first and at -1.9 after the 2.5 s wait; 0.4 s after the tap Milk is
        // still not found.
        Play.InOrder(output, "scene 0", "Play: position (-5.00, 3.23", "sound Bg_Sound", "Play: position (-1.90, 3.23",
            "Doll: position (0.12, 0.41", "sound Click_Sound", "Milk: not found", "scene 1", "scene 0");
        Assert.Equal(1, Play.Count(output, "sound Bg_Sound"));
        // Read after the run has ended, so the music object has lasted through scene 1 and back.
        Assert.True(GameObject.Find("Bg_Sound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void MoreOpensTheStoreSearchPage()
    {
        Play.InOrder(Play.Run("wait 2.5\ntap 2.28 1.84\nwait 0.6\n"),
            "sound Click_Sound", "url https://play.google.com/store/search?q=examplepublisher");
    }

    [Fact]
    public void EscapeGoesBackOneSceneAndQuitsAtTheMenuWithoutMusicOrAds()
    {
        string output = Play.Run("key Escape\nshow Doll\n");

        Play.InOrder(output, "scene 0", "quit");
        Assert.Empty(Play.Shown(output, "Doll"));
        Assert.DoesNotContain(Host.Objects, o => o.name == "Bg_Sound" || o.name == "ADsinit");

        // Held for a few frames, Back still goes back only one scene.
        output = Play.Run(Play.ToScene3 + "key Escape 3\nshow Bowl1\nwait 0.1\nkey Escape 3\nwait 0.1\nkey Escape 3\nshow Play\nwait 0.1\nkey Escape 3\n");

        Play.InOrder(output, "scene 3", "scene 2", "Bowl1: position", "scene 1", "scene 0", "Play: position", "quit");
    }
}
